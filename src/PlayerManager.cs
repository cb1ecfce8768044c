using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player of the stage, the equipped lure and the fish caught in this stage.
/// </summary>
public class PlayerManager : Singleton<PlayerManager>
{
	/// <summary>
	/// One fish caught in this stage.
	/// </summary>
	public class PlayerGetFishList
	{
		public FishManager.FishType fishType;
		public int scale;
		public float weight;
		public float length;
		public int hourTime;
		public int minuteTime;
		public float gameTime;
		public bool smallOrMore;
		public bool designationKind;
	}

	/// <summary>
	/// The kind caught last and how many of it in a row.
	/// </summary>
	public class BingoStatus
	{
		public FishManager.FishType Status = FishManager.FishType.None;
		public int Num;
	}

	[SerializeField]
	private Player m_Player;
	[SerializeField]
	private LureAction m_LureAction;
	[SerializeField, Header("ルアーをまとめるオブジェクト")]
	private GameObject m_SummaryLure;
	[SerializeField, Header("装備中ルアーの親")]
	private GameObject m_CurrentEquipLureRoot;

	private PlayerInfoData mPlayerInfoData;
	private LureExcelData mLureInfoData;
	private GameObject mCurrentEquipLure;
	private BingoStatus mBingoFishStatus = new BingoStatus();
	private List<PlayerGetFishList> mGetFishList = new List<PlayerGetFishList>();
	private long mFishKind;

	public Player Player
	{
		get
		{
			if (m_Player == null) { m_Player = FindObjectOfType<Player>(); }
			return m_Player;
		}
	}

	public PlayerInfoData PlayerInfoData
	{
		get
		{
			if (mPlayerInfoData == null) { mPlayerInfoData = Resources.Load<PlayerInfoData>("Data/PlayerInfo"); }
			return mPlayerInfoData;
		}
	}

	public LureExcelData LureInfoData
	{
		get
		{
			if (mLureInfoData == null) { mLureInfoData = Resources.Load<LureExcelData>("Data/LureInfo"); }
			return mLureInfoData;
		}
	}

	public LureAction getLureAction { get { return m_LureAction; } }
	public GameObject SummaryLure { get { return m_SummaryLure; } }
	/// <summary>
	/// The root of the equipped lure's model once one is equipped (its parts, such as
	/// "body/swisher_0", are found below it); before that the scene's lure root.
	/// </summary>
	public GameObject CurrentEquipLureRoot { get { return mCurrentEquipLure ? mCurrentEquipLure : m_CurrentEquipLureRoot; } }

	public GameObject CurrentEquipLure
	{
		get { return mCurrentEquipLure; }
		set { mCurrentEquipLure = value; }
	}

	public BingoStatus BingoFishStatus { get { return mBingoFishStatus; } }

	/// <summary>
	/// How far the equipped spear flies.
	/// </summary>
	public float GetSpearDistance()
	{
		return PlayerInfoData.Spear.SpearIndividual[(int)Player.CurrentEquipBassLure].SpearDistance;
	}

	//=================== 釣果 ===================

	public void SetGetFish(PlayerGetFishList fish)
	{
		mGetFishList.Add(fish);
	}

	public bool getFishKind(FishManager.FishType type)
	{
		return (mFishKind & (1L << (int)type)) != 0;
	}

	public void setFishKind(FishManager.FishType type)
	{
		mFishKind |= 1L << (int)type;
	}

	public void setFishKindType(FishManager.FishType type)
	{
		setFishKind(type);
	}

	public int getFishKindNum()
	{
		int num = 0;
		for (int i = 0; i < SaveData.PlayerData.FishKindNum; i++)
		{
			if ((mFishKind & (1L << i)) != 0) { num++; }
		}
		return num;
	}

	/// <summary>
	/// The fish of the stage that count: kept ones of the given kinds (null for the ones
	/// LandingGUI marked as the mission's target) at least minWeight heavy. Weights and lengths
	/// are read in the player's units (lb and in for US English), the units of the mission
	/// thresholds they are compared with.
	/// </summary>
	List<PlayerGetFishList> FindFish(FishManager.FishType[] types, float minWeight)
	{
		return mGetFishList.FindAll(f => f.smallOrMore && Weight(f) >= minWeight
			&& (types == null ? f.designationKind : System.Array.IndexOf(types, f.fishType) >= 0 || System.Array.IndexOf(types, FishManager.FishType.Any) >= 0));
	}

	public int getFishNum() { return FindFish(null, 0f).Count; }
	public int getFishNum(FishManager.FishType type) { return FindFish(new[] { type }, 0f).Count; }
	public int getFishNum(float minWeight) { return FindFish(null, minWeight).Count; }
	public int getFishNum(FishManager.FishType type, float minWeight) { return FindFish(new[] { type }, minWeight).Count; }
	public int getFishNum(FishManager.FishType[] types, float minWeight) { return FindFish(types, minWeight).Count; }
	public int getFishNum_Length(float minLength) { return FindFish(null, 0f).FindAll(f => Length(f) >= minLength).Count; }

	static float Weight(PlayerGetFishList f) { return LanguageManager.Instance.CheckUSAEnglish() ? f.weight * Bass3Define.OneLbs : f.weight; }
	static float Length(PlayerGetFishList f) { return LanguageManager.Instance.CheckUSAEnglish() ? f.length / Bass3Define.OneInch : f.length; }

	/// <summary>
	/// The fish of the size type or a bigger one (Monster is 0).
	/// </summary>
	public int getFishNum_SizeType(SchoolChild.SizeType size)
	{
		return FindFish(null, 0f).FindAll(f => f.scale <= (int)size).Count;
	}

	public int getFishNum_SizeType(FishManager.FishType type, SchoolChild.SizeType size)
	{
		return FindFish(new[] { type }, 0f).FindAll(f => f.scale <= (int)size).Count;
	}

	public float getTotalWeight() { return getTotalWeight((FishManager.FishType[])null); }
	public float getTotalWeight(FishManager.FishType type) { return getTotalWeight(new[] { type }); }

	public float getTotalWeight(FishManager.FishType[] types)
	{
		float sum = 0f;
		foreach (PlayerGetFishList fish in FindFish(types, 0f)) { sum += Weight(fish); }
		return sum;
	}

	public float getMaxLength(FishManager.FishType[] types)
	{
		float max = 0f;
		foreach (PlayerGetFishList fish in FindFish(types, 0f)) { max = Mathf.Max(max, Length(fish)); }
		return max;
	}
}
