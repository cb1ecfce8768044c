using System.Collections.Generic;

/// <summary>
/// Sound effects by name. There is no sound device: it keeps which effects are playing, from
/// PlaySE until StopSE.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	private HashSet<string> mPlayingSE = new HashSet<string>();

	public void PlaySE(string name)
	{
		mPlayingSE.Add(name);
	}

	public void StopSE(string name)
	{
		mPlayingSE.Remove(name);
	}

	/// <summary>
	/// True from PlaySE until StopSE of that name.
	/// </summary>
	public bool IsPlayingSE(string name)
	{
		return mPlayingSE.Contains(name);
	}
}
