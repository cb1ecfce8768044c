using UnityEngine;

/// <summary>
/// One fish: its kind, size, weight, length and life, and what happens when it is hit or caught.
/// </summary>
public class Fish : MonoBehaviour
{
	public enum Phase
	{
		Swim,           //泳いでいる
		GameAttack,     //プレイヤーを襲っている
		GameAttackEnd,  //襲うのをやめた
		Escape,         //逃げている
		FishOn,         //釣られた
	}

	[SerializeField, Header("魚の種類")]
	private FishManager.FishType m_FishType = FishManager.FishType.BlackBass;

	[SerializeField, Header("サイズ(群れから設定されない時)")]
	private SchoolChild.SizeType m_SizeType = SchoolChild.SizeType.Middle;

	[SerializeField, Header("レーダーに映らない")]
	private bool m_IsNonRadar = false;

	[SerializeField, Header("水中での見た目")]
	private UnderWaterFish m_UnderWaterFish;

	[SerializeField, Header("探索機のアイコン")]
	private GameObject m_SearcherIcon;

	[SerializeField, Header("逃げる時間(秒)")]
	private float m_EscapeTime = 2.0f;

	private bool mIsBoss = false;
	private bool mIsFished = false;
	private Phase mPhase = Phase.Swim;
	private float mEscapeTimer;

	private bool mIsSizeSet = false;
	private float mWeight;
	private float mCentimeterSize;

	private float mMaxLife;
	private float mCurrentLife;
	private float mForwardLife;

	private bool mIsBaseScale = false;
	private Vector3 mBaseScale = Vector3.one;
	private float mScale = 1.0f;
	private float mScaleLanding = 1.0f;
	private float mScaleFight = 1.0f;

	public FishManager.FishType getFishType()
	{
		return m_FishType;
	}

	/// <summary>
	/// The kind as a number (icons, names and tables).
	/// </summary>
	public int getFishTypeNum()
	{
		return (int)m_FishType;
	}

	public SchoolChild.SizeType SizeType
	{
		get { return m_SizeType; }
	}

	public float Weight
	{
		get { return mWeight; }
	}

	public float CentimeterSize
	{
		get { return mCentimeterSize; }
	}

	public bool IsBoss
	{
		get { return mIsBoss; }
	}

	public bool IsNonRadar
	{
		get { return m_IsNonRadar; }
	}

	public bool IsFished
	{
		get { return mIsFished; }
	}

	public bool GameAttackActive
	{
		get { return mPhase == Phase.GameAttack; }
	}

	/// <summary>
	/// True while the fish swims by itself (not caught, not attacking).
	/// </summary>
	public bool IsSwimming
	{
		get { return !mIsFished && (mPhase == Phase.Swim || mPhase == Phase.Escape); }
	}

	public Phase FishPhase
	{
		get { return mPhase; }
		set { mPhase = value; }
	}

	public UnderWaterFish UnderWaterFish
	{
		get
		{
			if (!m_UnderWaterFish)
			{
				m_UnderWaterFish = GetComponentInChildren<UnderWaterFish>();
			}
			return m_UnderWaterFish;
		}
	}

	/// <summary>
	/// Life left: full life until the fish is hit. Kept within 0..max life.
	/// </summary>
	public float FishCurrentLife
	{
		get { return mCurrentLife; }
		set
		{
			mForwardLife = mCurrentLife;
			mCurrentLife = Mathf.Clamp(value, 0.0f, mMaxLife);
		}
	}

	/// <summary>
	/// Life left over max life.
	/// </summary>
	public float FishCurrentLifeRate
	{
		get { return mMaxLife <= 0.0f ? 0.0f : mCurrentLife / mMaxLife; }
	}

	/// <summary>
	/// Life rate before the last change of life.
	/// </summary>
	public float ForwardFishCurrentLifeRate
	{
		get { return mMaxLife <= 0.0f ? 0.0f : mForwardLife / mMaxLife; }
	}

	/// <summary>
	/// Gives the fish its kind (the school's) and whether it is a boss; call before the size.
	/// </summary>
	public void SetFishType(FishManager.FishType type, bool isBoss)
	{
		m_FishType = type;
		mIsBoss = isBoss;
	}

	/// <summary>
	/// Sets the size class and draws length, weight, life and scales from the kind's data
	/// (FishExcelData.BassFishData: Average ± Range per size), one draw for all of them, so a
	/// longer fish is also heavier. A boss is scaled by FishParame.BossSizeCorrection.
	/// </summary>
	public void SetSizeType(SchoolChild.SizeType size)
	{
		InitBaseScale();

		m_SizeType = size > SchoolChild.SizeType.Small ? SchoolChild.SizeType.Middle : size;
		mIsSizeSet = true;

		int index = (int)m_SizeType;
		float rate = Utility.Random(0.0f, 1.0f);

		BassFishData data = null;
		FishExcelData excel = Singleton<FishManager>.Instance.FishExcelData;
		if (excel != null && excel.BassFishData != null && (int)m_FishType < excel.BassFishData.Length)
		{
			data = excel.BassFishData[(int)m_FishType];
		}

		FishSettingParameter param = Singleton<DefineTable>.Instance.FishParame;
		float defaultLife = param != null ? param.DefaultLife : 0.0f;

		mCentimeterSize = GetRangeValue(data != null ? data.SizeRange : null, index, rate, 0.0f);
		mWeight = GetRangeValue(data != null ? data.WeightRange : null, index, rate, 0.0f);
		mMaxLife = GetRangeValue(data != null ? data.SizeLife : null, index, rate, defaultLife);
		mScale = GetRangeValue(data != null ? data.ScaleRange : null, index, rate, 1.0f);
		mScaleLanding = GetRangeValue(data != null ? data.ScaleRange_Landing : null, index, rate, mScale);
		mScaleFight = GetRangeValue(data != null ? data.ScaleRange_Fight : null, index, rate, mScale);

		if (mIsBoss && param != null && param.BossSizeCorrection > 0.0f)
		{
			mCentimeterSize *= param.BossSizeCorrection;
			mWeight *= param.BossSizeCorrection;
			mScale *= param.BossSizeCorrection;
			mScaleLanding *= param.BossSizeCorrection;
			mScaleFight *= param.BossSizeCorrection;
		}

		mCurrentLife = mMaxLife;
		mForwardLife = mMaxLife;

		transform.localScale = mBaseScale * mScale;
	}

	/// <summary>
	/// Scale for the camera: landing cameras show the landing scale, fight cameras the fight
	/// scale, the others the swimming scale.
	/// </summary>
	public void ChangeScale(StageCameraManager.CameraType cameraType)
	{
		InitBaseScale();

		float scale = mScale;
		switch (cameraType)
		{
			case StageCameraManager.CameraType.LandingCamera:
			case StageCameraManager.CameraType.FishViewCamera:
				scale = mScaleLanding;
				break;

			case StageCameraManager.CameraType.FishHitCamera:
			case StageCameraManager.CameraType.FightCamera:
			case StageCameraManager.CameraType.UnderwaterFightCamera:
			case StageCameraManager.CameraType.AquaticCamera:
			case StageCameraManager.CameraType.FightPlayerCamera:
			case StageCameraManager.CameraType.FishJumpCamera:
				scale = mScaleFight;
				break;
		}
		transform.localScale = mBaseScale * scale;
	}

	/// <summary>
	/// When its life is gone the fish is caught: it leaves the stage's fish, becomes the fish
	/// the landing shows, and the landing screen shows it.
	/// </summary>
	public void CheckFishOn()
	{
		if (mIsFished || mCurrentLife > 0.0f)
		{
			return;
		}

		mIsFished = true;
		mPhase = Phase.FishOn;

		Singleton<FishManager>.Instance.FishOn(this);

		if (Singleton<StageFishGeneration>.IsAlive)
		{
			Singleton<StageFishGeneration>.Instance.FishOnCheck(this);
		}

		if (Singleton<InGameGUIManager>.IsAlive)
		{
			LandingGUI landing = Singleton<InGameGUIManager>.Instance.GetLandingGUI();
			if (landing)
			{
				landing.SettingText(this);
			}
		}
	}

	/// <summary>
	/// The fish flees from the player for a while, then swims again.
	/// </summary>
	public void ActiveEscape()
	{
		if (mIsFished)
		{
			return;
		}

		mPhase = Phase.Escape;
		mEscapeTimer = m_EscapeTime;

		SchoolChild child = GetComponent<SchoolChild>();
		if (child)
		{
			child.SetEscapeWaypoint();
		}
	}

	/// <summary>
	/// Shows the searcher icon on a big fish whose kind the fish searcher item looks for.
	/// </summary>
	public void SetSearcherIcon(bool isShow)
	{
		if (m_SearcherIcon)
		{
			m_SearcherIcon.SetActive(isShow);
		}
	}

	void Awake()
	{
		InitBaseScale();
	}

	void Start()
	{
		// 群れから大きさを貰っていない魚(水槽)は自分の設定で
		if (!mIsSizeSet)
		{
			SetSizeType(m_SizeType);
		}

		bool isSearcherTarget = Singleton<ItemManager>.IsAlive
			&& (Singleton<ItemManager>.Instance.FishSearcherTargetMask & (1 << (int)m_FishType)) != 0
			&& m_SizeType <= SchoolChild.SizeType.Big;
		SetSearcherIcon(isSearcherTarget);
	}

	void Update()
	{
		switch (mPhase)
		{
			case Phase.GameAttackEnd:
				mPhase = Phase.Swim;
				break;

			case Phase.Escape:
				mEscapeTimer -= Time.deltaTime;
				if (mEscapeTimer <= 0.0f)
				{
					mPhase = Phase.Swim;
					SchoolChild child = GetComponent<SchoolChild>();
					if (child)
					{
						child.SetRandomWaypointMulti();
					}
				}
				break;
		}
	}

	void OnDestroy()
	{
		if (Singleton<FishManager>.IsAlive)
		{
			Singleton<FishManager>.Instance.RemoveFish(this);
		}
	}

	private void InitBaseScale()
	{
		if (!mIsBaseScale)
		{
			mBaseScale = transform.localScale;
			mIsBaseScale = true;
		}
	}

	// 基準値±幅の中のrateの位置の値
	private static float GetRangeValue(BassFishData.FishSizeAverageRange[] ranges, int index, float rate, float defaultValue)
	{
		if (ranges == null || index < 0 || index >= ranges.Length || ranges[index] == null)
		{
			return defaultValue;
		}
		BassFishData.FishSizeAverageRange range = ranges[index];
		return Mathf.Max(0.0f, Mathf.Lerp(range.Average - range.Range, range.Average + range.Range, rate));
	}
}
