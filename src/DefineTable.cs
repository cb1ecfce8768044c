/*
 * Gathers the game's settings assets (network, fish, game, map, camera, lure, player, map color
 * and menu) in one singleton component, so any code can reach them through
 * Singleton<DefineTable>.Instance, as TackleManager does for its line and gauge values. Each
 * reference is assigned in the inspector. A getter returns whatever was assigned, including null
 * if a slot was left empty.
 */
using UnityEngine;

public class DefineTable : Singleton<DefineTable> {

	/// <summary>
	/// Button state, as its number in the sprite names.
	/// </summary>
	public enum UpDownStatus {
		Up,
		Down,
	}

	/// <summary>
	/// Headers with order=0 draw above the field's own header, so the stacked section titles only
	/// group the inspector and add no data.
	/// </summary>
	[Header("/*システムのアセットデータ*/", order=0)]

	[SerializeField]
	[Header("ネットワーク", order=1)]
	private NetworkSettingParameter m_NetworkParame;


	[Header("/*個別のオブジェクト毎のアセットデータ*/", order=0)]

	[Header("/*シーン毎のアセットデータ*/", order=0)]

	[Header("魚")]
	[SerializeField]
	private FishSettingParameter m_FishParame;
	
	[Header("ゲーム内")]
	[SerializeField]
	private GameSettingParameter m_GameParame;

	[SerializeField]
	[Header("マップ")]
	private MapSettingParameter m_MapSettingParameter;

	
	[SerializeField]
	[Header("カメラ")]
	private CameraSettingParameter m_CameraParame;
	
	[Header("ルアー")]
	[SerializeField]
	private LureSettingParameter m_LureParame;
	
	[Header("プレイヤー")]
	[SerializeField]
	private PlayerSettingParameter m_PlayerParameter;

	[SerializeField]
	[Header("マップカラー")]
	private MapColorSettingParameter m_MapColorParameter;

	//========================

	[Header("メニュー")]
	[SerializeField]
	private MenuSettingParameter m_MenuParameter;


	//========================

	public NetworkSettingParameter NetworkParame{
		// The getters return the shared asset itself, not a copy, so a change made through one
		// reader is seen by every other reader.
		get { return m_NetworkParame; }
	}

	public FishSettingParameter FishParame{
		get { return m_FishParame; }
	}

	public GameSettingParameter GameParame{
		get { return m_GameParame; }
	}
	
	public MapSettingParameter MapParameter{
		get { return m_MapSettingParameter; }
	}
	
	public CameraSettingParameter CameraParame{
		get { return m_CameraParame; }
	}
	
	public LureSettingParameter LureParame{
		get { return m_LureParame; }
	}
	
	public PlayerSettingParameter PlayerParame{
		get { return m_PlayerParameter; }
	}
	
	public MapColorSettingParameter MapColorParame{
		get { return m_MapColorParameter; }
	}

	public MenuSettingParameter MenuParameter{
		get { return m_MenuParameter; }
	}

} //end class
