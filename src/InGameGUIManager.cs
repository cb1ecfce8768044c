using UnityEngine;

/// <summary>
/// ゲーム中のGUIの管理クラス
/// Holds the stage's screens set in the scene and switches between them.
/// </summary>
public class InGameGUIManager : Singleton<InGameGUIManager>
{
	/// <summary>
	/// 着水GUI
	/// </summary>
	[SerializeField]
	private LandingGUI m_LandingGUI;

	/// <summary>
	/// 手動で狙う時のGUI
	/// </summary>
	[SerializeField]
	private ShootingGUI m_ShootingGUI;

	/// <summary>
	/// キャスト中のGUI
	/// </summary>
	[SerializeField]
	private CastGUI m_CastGUI;

	/// <summary>
	/// ミッションクリアGUI
	/// </summary>
	[SerializeField]
	private GameObject m_ClearGUI;

	/// <summary>
	/// 宝箱GUI
	/// </summary>
	[SerializeField]
	private TreasureGUI m_TreasureGUI;

	/// <summary>
	/// 共通部分のGUI
	/// </summary>
	public CommonGUI m_CommonGUI;

	/// <summary>
	/// ターゲット表示のGUI
	/// </summary>
	[SerializeField]
	private GameObject m_TargetGUI;

	/// <summary>
	/// ポーズボタン
	/// </summary>
	[SerializeField]
	private GameObject m_PauseButton;

	/// <summary>
	/// ルアー装備画面
	/// </summary>
	[SerializeField]
	private EquipWindow m_EquipWindow;

	private bool mIsClear = false;
	private bool mTutorialLanding = false;
	private bool mFightEndTouchFlag = false;

	/// <summary>
	/// ミッションをクリアしたか
	/// A clear is kept in the save at once.
	/// </summary>
	public bool IsClear
	{
		get { return mIsClear; }
		set
		{
			mIsClear = value;
			if (value) { Singleton<GameManager>.Instance.SetMissionClear(); }
		}
	}

	/// <summary>
	/// チュートリアルで着水まで進んだか
	/// </summary>
	public bool TutorialLanding
	{
		get { return mTutorialLanding; }
		set { mTutorialLanding = value; }
	}

	/// <summary>
	/// ファイト終了後の画面がタッチされたか
	/// </summary>
	public bool FightEndTouchFlag
	{
		get { return mFightEndTouchFlag; }
		set { mFightEndTouchFlag = value; }
	}

	public GameObject ClearGUI
	{
		get { return m_ClearGUI; }
	}

	public ShootingGUI ShootingGUI
	{
		get { return m_ShootingGUI; }
	}

	public CastGUI CastGUI
	{
		get { return m_CastGUI; }
	}

	public LandingGUI GetLandingGUI()
	{
		return m_LandingGUI;
	}

	/// <summary>
	/// 開いている画面を全て閉じる
	/// </summary>
	public void CloseGUI()
	{
		CloseGUI(m_LandingGUI);
		CloseGUI(m_ShootingGUI);
		CloseGUI(m_CastGUI);
	}

	private void CloseGUI(GUIBase gui)
	{
		if (!gui || !gui.GUI.activeSelf)
		{
			return;
		}
		// CloseStart may be overridden without hiding, so the root is hidden here as well.
		gui.CloseStart();
		gui.GUI.SetActive(false);
	}

	/// <summary>
	/// キャスト中のGUIを開く
	/// </summary>
	public void ChangeCastingGUI()
	{
		if (m_CastGUI)
		{
			m_CastGUI.OpenStart();
		}
	}

	/// <summary>
	/// 操作ボタンを切り替える
	/// </summary>
	public void changeButton(CommonGUI.ButtonType type)
	{
		if (m_CommonGUI)
		{
			m_CommonGUI.ChangeButton(type);
		}
	}

	public void setPauseButtonActive(bool active)
	{
		if (m_PauseButton)
		{
			m_PauseButton.SetActive(active);
		}
	}

	public void TargetGUIActive(bool active)
	{
		if (m_TargetGUI)
		{
			m_TargetGUI.SetActive(active);
		}
	}

	/// <summary>
	/// 装備中のルアーを使い切っていたら、ルアー装備画面を開く
	/// Infinite lures never run out.
	/// </summary>
	public void ConditionsLureEquipOpen()
	{
		if (!m_EquipWindow)
		{
			return;
		}
		if (Singleton<PlayerManager>.Instance.Player.IsEquipLureUsedUp)
		{
			m_EquipWindow.gameObject.SetActive(true);
			m_EquipWindow.startButtonAnimation();
		}
	}

	/// <summary>
	/// 宝箱GUIを表示する
	/// </summary>
	public void TreasureGUIActive()
	{
		if (m_TreasureGUI)
		{
			m_TreasureGUI.GUIActive();
		}
	}
}
