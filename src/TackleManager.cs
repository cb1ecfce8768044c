/*
 * Keeps the stats of the equipped rod (power, reel speed, cast and line length, tolerated fish
 * size) and a gauge that fills and drains over time. Awake sets the gauge maximum from the game
 * settings. Start reads the player's tackle status table, sets the equipped rod from saved player
 * data, and copies that rod's stats through ChangeRod. The copied values do not follow a later rod
 * change until ChangeRod runs again. Until then, the public fields hold their inspector defaults.
 */
using UnityEngine;

public class TackleManager : Singleton<TackleManager> {

	//========================

	public enum TackleStyle
	{
		Beginner,
		Amateur,
		SemiPro,
		Pro,
		Master,
		Champion,
	}

	public enum TackleType
	{
		Tackle_00,
		Tackle_01,
		Tackle_02,
		Tackle_03,
		Tackle_04,
		Tackle_05,
		Tackle_06,
		Tackle_07,
		Tackle_08,
		Tackle_09,

		/// <summary>
		/// Num is not a tackle; its value, 10, is the count used to size m_RodTexture.
		/// </summary>
		Num
	}

	[SerializeField]
	[Header("ロッドテクスチャ")]
	private Texture[] m_RodTexture = new Texture[(int)TackleType.Num];

	//ステータス テスト用

	[Header("※確認用-------------")]
	[NoPlayConstField]
	public float RodPower = 10.0f;
    [NoPlayConstField]
    public float ReelSpeed = 1.0f;
    [NoPlayConstField]
    public float CastLength = 40.0f;
    [NoPlayConstField]
    public float LineLength = 150.0f;
    [NoPlayConstField]
	public float TolerantFishSize = 130.0f;
    [NoPlayConstField]
    public float MaxElektelVolume = 100.0f;

	private TackleStatus[] mTackleStatus;	//タックルのステータス

	private float mFtCorrection;		//フィートからメートルに変換する補正値(1 ft = 〜 メートル)



	public float MaxLineLength
	{
		// Divides the stored length by a game-settings factor; for example, 150 with a factor of
		// 1.5 gives 100. MaxLineLength_Localize returns the raw value.
		get{ return (LineLength / Singleton<DefineTable>.Instance.GameParame.Line_CastLineLengthCorrection);}
	}

	public float MaxLineLength_Localize
	{
		get{ return (LineLength); }
	}

	public float MaxCastLength
	{
		get{ return (CastLength / Singleton<DefineTable>.Instance.GameParame.Line_CastLineLengthCorrection);}
	}


	[NoPlayConstField]
	public float NowElektelVolume	//エレクテルボルテージの現在値.
    = 0.0f;

	public float ElektelVolumeRate {
		// The gauge is clamped to 0..Max, so this ranges from 0 to 1; for example, 25 of 100 gives
		// 0.25.
		get { return NowElektelVolume/MaxElektelVolume; }
	}

    void Awake(){
		MaxElektelVolume = Singleton<DefineTable>.Instance.GameParame.FightControl_MaxLockGauge;
    }


    void Start () {
		mTackleStatus = Singleton<PlayerManager>.Instance.PlayerInfoData.TackleStatus;
		Singleton<PlayerManager>.Instance.Player.CurrentEquipRod = Singleton<GameManager>.Instance.PlayerData.getEquipTackle();
		ChangeRod();
    }

	public void ChangeRod()
	{
		// All five stats come from the same table entry, indexed by the player's current rod.
		RodPower = mTackleStatus[Singleton<PlayerManager>.Instance.Player.CurrentEquipRod].Power;
		ReelSpeed = mTackleStatus[Singleton<PlayerManager>.Instance.Player.CurrentEquipRod].ReelSpeed;
		CastLength = mTackleStatus[Singleton<PlayerManager>.Instance.Player.CurrentEquipRod].CastLength;
		LineLength = mTackleStatus[Singleton<PlayerManager>.Instance.Player.CurrentEquipRod].LineLength;
		TolerantFishSize = mTackleStatus[Singleton<PlayerManager>.Instance.Player.CurrentEquipRod].TolerantFishSize;
	}

	public void AddElektelVolume()
	{
		// The correction is a per-second rate scaled by deltaTime, so this is meant to be called
		// every frame. A rate of 20 fills 0 to 100 in 5 seconds whatever the frame rate, and the
		// clamp stops it at the maximum.
		NowElektelVolume = Mathf.Clamp(	NowElektelVolume + Singleton<DefineTable>.Instance.GameParame.FightControl_LockGaugeCorrection*Time.deltaTime
			,0.0f, MaxElektelVolume );
	}
	


	public void SubElektelVolume()
	{
		// Drains at its own per-second rate and is clamped so it never goes below 0.
		NowElektelVolume = Mathf.Clamp(	NowElektelVolume - Singleton<DefineTable>.Instance.GameParame.FightControl_SubLockGaugeCorrection*Time.deltaTime
			,0.0f, MaxElektelVolume );
	}


}
