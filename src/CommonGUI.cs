using UnityEngine;

/// <summary>
/// ゲーム中の共通部分のGUI
/// The operation buttons of each play state, the switch between the main GUI and the lure equip
/// GUI, and the camera icon.
/// </summary>
public class CommonGUI : MonoBehaviour
{
	/// <summary>
	/// 操作ボタンの種類 (m_ButtonSet の番号)
	/// </summary>
	public enum ButtonType
	{
		VirtualPad,		// キャスト中：バーチャルパッド
		Fight,			// ファイト中
		Shooting,		// 手動で狙う時
		Num
	}

	/// <summary>
	/// 操作ボタンのまとまり (ButtonType の順)
	/// </summary>
	[SerializeField]
	private GameObject[] m_ButtonSet;

	/// <summary>
	/// メインGUI
	/// </summary>
	[SerializeField]
	private GameObject m_MainGUI;

	/// <summary>
	/// ルアー装備GUI
	/// </summary>
	[SerializeField]
	private GameObject m_LureEquipGUI;

	/// <summary>
	/// カメラアイコン
	/// </summary>
	[SerializeField]
	private GameObject m_CameraIcon;

	private bool mIsLureEquipGUI = false;
	private bool mIsCameraIconDisplay = true;

	/// <summary>
	/// ルアー装備GUIを出しているか。true でルアー装備GUI、false でメインGUIを表示する
	/// </summary>
	public bool IsLureEquipGUI
	{
		get { return mIsLureEquipGUI; }
		set
		{
			mIsLureEquipGUI = value;
			if (m_MainGUI)
			{
				m_MainGUI.SetActive(!value);
			}
			if (m_LureEquipGUI)
			{
				m_LureEquipGUI.SetActive(value);
			}
		}
	}

	/// <summary>
	/// カメラアイコンの表示
	/// </summary>
	public bool IsCameraIconDisplay
	{
		get { return mIsCameraIconDisplay; }
		set
		{
			mIsCameraIconDisplay = value;
			if (m_CameraIcon)
			{
				m_CameraIcon.SetActive(value);
			}
		}
	}

	/// <summary>
	/// 操作ボタンを切り替える：指定した種類のボタンだけを表示する
	/// </summary>
	public void ChangeButton(ButtonType type)
	{
		if (m_ButtonSet == null)
		{
			return;
		}
		for (int i = 0; i < m_ButtonSet.Length; i++)
		{
			if (m_ButtonSet[i])
			{
				m_ButtonSet[i].SetActive(i == (int)type);
			}
		}
	}
}
