using UnityEngine;

/// <summary>
/// NPCが魚を釣った時のアイコン
/// </summary>
public class NpcGetFishIconGUI : Singleton<NpcGetFishIconGUI>
{
	/// <summary>
	/// NPCごとのアイコン
	/// </summary>
	[SerializeField]
	private tk2dSprite[] m_Icon;

	/// <summary>
	/// アイコンを隠す (false で表示する)
	/// </summary>
	public void HideSprite(bool hide)
	{
		if (m_Icon == null)
		{
			return;
		}
		for (int i = 0; i < m_Icon.Length; i++)
		{
			if (m_Icon[i])
			{
				m_Icon[i].gameObject.SetActive(!hide);
			}
		}
	}
}
