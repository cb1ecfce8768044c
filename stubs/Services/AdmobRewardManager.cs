// Stand-in for the AdMob ad plug-in's reward (video) ad manager: no reward ad is ever loaded.
using UnityEngine;

public class AdmobRewardManager : Singleton<AdmobRewardManager>
{
	/// <summary>
	/// True when a reward ad is loaded and can be offered; never here.
	/// </summary>
	public bool IsLode
	{
		get { return false; }
	}
}
