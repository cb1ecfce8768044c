using UnityEngine;

/// <summary>
/// ミッション選択画面
/// Tile i shows mission i of the current course.
/// </summary>
public class MissionGUI : MonoBehaviour
{
	/// <summary>
	/// ミッションのタイル (ミッション番号の順)
	/// </summary>
	[SerializeField]
	private MissionInfoSetting[] m_MissionInfo;

	/// <summary>
	/// 一緒に開いているローテーションGUI
	/// </summary>
	private GameObject mCurrentRotationGUI;

	public GameObject CurrentRotationGUI
	{
		get { return mCurrentRotationGUI; }
		set { mCurrentRotationGUI = value; }
	}

	/// <summary>
	/// The tiles are drawn when the screen opens: the tile of a closed screen only turns itself on.
	/// </summary>
	void OnEnable()
	{
		MissionInfoUpdate();
	}

	/// <summary>
	/// ミッション情報を更新する
	/// </summary>
	public void MissionInfoUpdate()
	{
		if (m_MissionInfo == null)
		{
			return;
		}
		for (int i = 0; i < m_MissionInfo.Length; i++)
		{
			if (m_MissionInfo[i])
			{
				m_MissionInfo[i].ChangeMission(i);
			}
		}
	}
}
