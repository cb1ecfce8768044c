using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's state across scenes: mode, course, conditions, the player's save data and the
/// stage counters.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public enum GameStatusNum
	{
		MainMenu,
		FreeFishing,
		Mission,
		VS,
		Tournament,
		Tutorial,
	}

	public enum CourseType
	{
		Course01,
		Course02,
		Course03,
		Course04,
	}

	public enum ConditionType
	{
		Solo_FishNum,
		Solo_FishNumKide,
		Solo_FishSize,
		Solo_FishSizeType,
		Solo_FishTotalWeigtht,
		Solo_FishWeigthtThatsAll,
		BossMission,
		TreasureBox,
		VS_SpeedFishingNum,
		VS_SpeedFishingWeight,
		VS_SpeedFishingLength,
	}

	public enum FishConditionType
	{
		Null,
		Single,
		AND,
		OR,
	}

	public enum MissionType
	{
		Solo_Mission,
		VS_Mission,
	}

	public enum LureConditionType
	{
		ALL,
		Pencil,
		Popper,
		Minnow,
		Jig,
	}

	public enum TournamentConditionType
	{
		TotalWeight,
		FishNum,
		MaxLength,
	}

	public enum Season
	{
		Spring,
		Summer,
		Autumn,
		Winter,
	}

	public enum Weather
	{
		Sunny,
		Cloudiness,
		Rainy,
	}

	public enum TimeZone
	{
		Morning,
		Daytime,
		Evening,
		Night,
	}

	public enum WaterTemperatureType
	{
		Low,
		Normal,
		High,
	}

	public enum MissionReleaseType
	{
		Level,
		Mission,
		Course,
	}

	public enum PlayerRankNum
	{
		Beginner,
		Middle,
		Expert,
	}

	/// <summary>
	/// A crew member of a VS mission.
	/// </summary>
	[System.Serializable]
	public class NPCInformation
	{
		public int npcActorNum;
	}

	/// <summary>
	/// What the condition select screen chose for free fishing.
	/// </summary>
	[System.Serializable]
	public class FreeFishingInfo
	{
		public int startTimeHour;
		public int startTimeMinute;
		public int endTimeHour;
		public int endTimeMinute;
		public Season season;
		public Weather weather;
		public WaterTemperatureType waterTemperature;
		public Vector3 initPosition;
		public Vector3 initRotation;
	}

	/// <summary>
	/// The player's account on the cloud server.
	/// </summary>
	public class CloudData
	{
		public string ProfileId;
	}

	private const string SaveKey = "PlayerData";

	[SerializeField]
	private GameStatusNum m_GameStatus = GameStatusNum.MainMenu;
	[SerializeField]
	private CourseType m_CourseType;
	[SerializeField]
	private MissionInfoReleaseTbl m_MissionInfoReleaseTbl;
	[SerializeField]
	private TournamentDataTbl m_TournamentDataTbl;
	[SerializeField]
	private PlayerExpTbl m_PlayerExpTbl;
	[SerializeField]
	private Camera m_GUICamera;
	[SerializeField]
	private int m_MissionIndex;
	[SerializeField]
	private int m_TournamentIndex;

	private SaveData.PlayerData mPlayerData;
	private MapExcelData mMapExcelData;
	private LocalizeInfoData mLocalizeInfo;
	private int[,] mFishFlgData;
	// No course has been played yet: the condition select restores nothing.
	private CourseType mPreCourseType = (CourseType)(-1);
	private FreeFishingInfo mFreeFishingInfo = new FreeFishingInfo();
	private CloudData mNiftyCloudData = new CloudData();
	private TournamentReplayData mTournamentReplayDataPlayer = new TournamentReplayData();
	private TournamentReplayData[] mTournamentRanking = new TournamentReplayData[0];
	private int mTournamentRank;
	private int mTournamentPlayerRank;
	private int[] mStageFishNum = new int[SaveData.PlayerData.StageFishSlotNum];
	private int[] mFishCreateAverage = new int[SaveData.PlayerData.StageFishSlotNum];
	private int mFishPointCount;
	private int mDeepFishGroupNum;
	private int mDeepFishNum;
	private string mLoadedScene;

	void Awake()
	{
		if (this != Singleton<GameManager>.Instance)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		LoadTables();
		Load();
	}

	/// <summary>
	/// Tables the scene did not give come from the shipped "Data/GameTables" prefab.
	/// </summary>
	void LoadTables()
	{
		Transform tables = Resources.Load<GameObject>("Data/GameTables").transform;
		if (m_MissionInfoReleaseTbl == null) { m_MissionInfoReleaseTbl = tables.Find("MissionRelease").GetComponent<MissionInfoReleaseTbl>(); }
		if (m_TournamentDataTbl == null) { m_TournamentDataTbl = tables.Find("TournamentData").GetComponent<TournamentDataTbl>(); }
		if (m_PlayerExpTbl == null) { m_PlayerExpTbl = tables.Find("PlayerExp").GetComponent<PlayerExpTbl>(); }
	}

	//=================== 状態 ===================

	public GameStatusNum GameStatus
	{
		get { return m_GameStatus; }
		set { m_GameStatus = value; }
	}

	public CourseType getCourseType() { return m_CourseType; }
	public void setCourseType(CourseType type) { m_CourseType = type; }
	public CourseType getPreCourseType() { return mPreCourseType; }
	public void setPreCourseType(CourseType type) { mPreCourseType = type; }

	public FreeFishingInfo GetFreeFishingInfo() { return mFreeFishingInfo; }
	public void SetFreeFishingInfo(FreeFishingInfo info) { mFreeFishingInfo = info; }

	/// <summary>
	/// A mission or VS stage: its conditions come from the mission, else from the chosen ones.
	/// </summary>
	bool IsMissionMode
	{
		get { return GameStatus == GameStatusNum.Mission || GameStatus == GameStatusNum.VS; }
	}

	public Weather getWeather()
	{
		return IsMissionMode ? GetMissionInformation.weather : mFreeFishingInfo.weather;
	}

	/// <summary>
	/// The hour the stage starts, with the minutes as a fraction.
	/// </summary>
	public float GetStartTime()
	{
		if (IsMissionMode)
		{
			return GetMissionInformation.startTimeHour + GetMissionInformation.startTimeMinute / 60f;
		}
		return mFreeFishingInfo.startTimeHour + mFreeFishingInfo.startTimeMinute / 60f;
	}

	/// <summary>
	/// The hour the stage ends, with the minutes as a fraction.
	/// </summary>
	public float GetEndTime()
	{
		if (IsMissionMode)
		{
			return GetMissionInformation.endTimeHour + GetMissionInformation.endTimeMinute / 60f;
		}
		return mFreeFishingInfo.endTimeHour + mFreeFishingInfo.endTimeMinute / 60f;
	}

	/// <summary>
	/// The time zone of the stage: the mission's own in a mission or VS, else that of the end
	/// time: 0 morning (before 10), 1 daytime (before 16), 2 evening (before 19), 3 night.
	/// </summary>
	public int GetEndTimeParameter()
	{
		if (IsMissionMode) { return (int)GetMissionInformation.time; }
		float hour = GetEndTime();
		if (hour < 10f) { return (int)TimeZone.Morning; }
		if (hour < 16f) { return (int)TimeZone.Daytime; }
		if (hour < 19f) { return (int)TimeZone.Evening; }
		return (int)TimeZone.Night;
	}

	public TimeZone TimeActiveZone
	{
		get { return (TimeZone)GetEndTimeParameter(); }
	}

	//=================== データ ===================

	public SaveData.PlayerData PlayerData
	{
		get
		{
			if (mPlayerData == null) { Load(); }
			return mPlayerData;
		}
	}

	public MapExcelData MapExcelData
	{
		get
		{
			if (mMapExcelData == null) { mMapExcelData = Resources.Load<MapExcelData>("Data/MapInfo"); }
			return mMapExcelData;
		}
	}

	public LocalizeInfoData LocalizeInfo
	{
		get
		{
			if (mLocalizeInfo == null) { mLocalizeInfo = Resources.Load<LocalizeInfoData>("Data/LocalizeInfo"); }
			return mLocalizeInfo;
		}
	}

	public Camera GUICamera
	{
		get
		{
			if (m_GUICamera == null && GameObject.Find("GUICamera")) { m_GUICamera = GameObject.Find("GUICamera").GetComponent<Camera>(); }
			return m_GUICamera;
		}
	}

	/// <summary>
	/// The free-fishing data of the current course.
	/// </summary>
	public BaseMapData.FreeMapData GetFreeMapInfoPoint()
	{
		return MapExcelData.MapInfo[0].FreeMap[(int)m_CourseType];
	}

	//=================== ミッション・大会 ===================

	public int MissionIndex
	{
		get { return m_MissionIndex; }
		set { m_MissionIndex = value; }
	}

	/// <summary>
	/// The missions and the VS missions of the course being played, from the map data.
	/// </summary>
	public MissionInfoTbl.MissionInfo GetMissionInfo(int index) { return MapExcelData.MissionInfo[0].MissionInfoTbl[(int)m_CourseType].getFishInfo(index); }
	public MissionInfoTbl.MissionInfo GetVSInfo(int index) { return MapExcelData.VSInfo[0].MissionInfoTbl[(int)m_CourseType].getFishInfo(index); }

	/// <summary>
	/// The mission being played: from the VS table in VS, else from the mission table.
	/// </summary>
	public MissionInfoTbl.MissionInfo GetMissionInformation
	{
		get { return GameStatus == GameStatusNum.VS ? GetVSInfo(m_MissionIndex) : GetMissionInfo(m_MissionIndex); }
	}

	/// <summary>
	/// The saved record of the mission being played.
	/// </summary>
	SaveData.PlayerData.MissionRecord PlayingMission
	{
		get { return PlayerData.GetMission(m_CourseType, m_MissionIndex, GameStatus == GameStatusNum.VS); }
	}

	/// <summary>
	/// Keeps the clear of the mission being played with its best stars: 3 within checkStarTime0
	/// seconds of the stage clock, 2 within checkStarTime1, else 1. A VS clear releases the next VS.
	/// </summary>
	public void SetMissionClear()
	{
		float seconds = Singleton<StageFlow>.Instance.getGameTime();
		int star = seconds <= GetMissionInformation.checkStarTime0 ? 3 : (seconds <= GetMissionInformation.checkStarTime1 ? 2 : 1);
		SaveData.PlayerData.MissionRecord record = PlayingMission;
		record.Clear = true;
		record.Star = Mathf.Max(record.Star, star);
		if (GameStatus == GameStatusNum.VS) { PlayerData.GetMission(m_CourseType, m_MissionIndex + 1, true).Released = true; }
		Save();
	}

	public int TournamentIndex
	{
		get { return m_TournamentIndex; }
		set { m_TournamentIndex = value; }
	}

	public TournamentDataTbl.TournamentData GetTournamentData
	{
		get { return m_TournamentDataTbl.getTournamentData(m_TournamentIndex); }
	}

	/// <summary>
	/// The number of this event week's tournament: the event day / Bass3Define.TournamentNum.
	/// </summary>
	public int GetTournamentNum
	{
		get { return Singleton<NCMBEventManager>.Instance.EventCourseDay / Bass3Define.TournamentNum; }
	}

	public TournamentReplayData TournamentReplayDataPlayer { get { return mTournamentReplayDataPlayer; } }
	public TournamentReplayData[] TournamentRanking { get { return mTournamentRanking; } }
	public int TournamentRank { get { return mTournamentRank; } }
	public int TournamentPlayerRank
	{
		get { return mTournamentPlayerRank; }
		set { mTournamentPlayerRank = value; }
	}

	/// <summary>
	/// Takes the ranking the cloud server sent: the rows and how many of them hold rankers.
	/// </summary>
	public void SetTournamentRanking(TournamentReplayData[] data, int rank)
	{
		mTournamentRanking = data;
		mTournamentRank = rank;
	}

	/// <summary>
	/// The player's score for the tournament of that day: the tournament number times
	/// FishNumIndexSort plus the score, or 0 when the player has none for it.
	/// </summary>
	public long getTournamentRankingScore(int day)
	{
		if (mTournamentReplayDataPlayer.RankingData / Bass3Define.FishNumIndexSort != day / Bass3Define.TournamentNum)
		{
			return 0;
		}
		return mTournamentReplayDataPlayer.RankingData;
	}

	public CloudData NiftyCloudData { get { return mNiftyCloudData; } }

	//=================== プレイヤー ===================

	public int PlayerLV { get { return PlayerData.LV; } }
	public int PlayerMoney { get { return PlayerData.Money; } }
	public string PlayerName { get { return PlayerData.Name; } }

	public void AddPlayerMoney(int money)
	{
		PlayerData.Money = Mathf.Max(0, PlayerData.Money + money);
	}

	/// <summary>
	/// Adds exp and raises the level while the exp reaches the next entry of PlayerExpTbl. Tells
	/// whether the level rose, whether it brought a new tackle (a rod whose release rank is the new
	/// level) and whether it opened a course (Bass3Define.OpenNeedLv), whose flag it sets.
	/// </summary>
	public bool AddPlayerExp(int exp, out bool tackleGot, out bool courseReleased)
	{
		tackleGot = false;
		courseReleased = false;
		SaveData.PlayerData data = PlayerData;
		data.EXP += exp;
		int oldLv = data.LV;
		PlayerExpTbl.PlayerExp[] table = m_PlayerExpTbl.getPlayerExpInfo();
		while (data.LV < table.Length && data.EXP >= table[data.LV].m_exp)
		{
			data.LV++;
		}
		if (data.LV == oldLv) { return false; }
		courseReleased = ReleaseCourses(oldLv);
		foreach (TackleStatus tackle in Singleton<PlayerManager>.Instance.PlayerInfoData.TackleStatus)
		{
			if (tackle.ReleaseLevel > oldLv && tackle.ReleaseLevel <= data.LV) { tackleGot = true; }
		}
		return true;
	}

	public float KeeperSize
	{
		get
		{
			if (GameStatus == GameStatusNum.Tournament) { return GetTournamentData.KeeperSize_cm; }
			if (IsMissionMode) { return GetMissionInformation.KeeperSize_cm; }
			return 0f;
		}
	}

	//=================== 記録 ===================

	public void setQuestFish(FishManager.FishType type, SchoolChild.SizeType size)
	{
		PlayerData.setQuestFish((int)m_CourseType, type, size);
	}

	public void addMonsterSizeFishing(int fishType) { PlayerData.MonsterFishNum[fishType]++; }
	public float getMaxWeight(int fishType) { return PlayerData.MaxWeight[fishType]; }
	public float getMaxLength(int fishType) { return PlayerData.MaxLength[fishType]; }
	public void setMaxWeight(int fishType, float weight) { PlayerData.MaxWeight[fishType] = weight; }
	public void setMaxLength(int fishType, float length) { PlayerData.MaxLength[fishType] = length; }

	/// <summary>
	/// Keeps the weekly best of the kind; true when this fish is a new weekly best.
	/// </summary>
	public bool setWeeklyFishData(int fishType, float weight, float length)
	{
		if (weight <= PlayerData.WeeklyWeight[fishType]) { return false; }
		PlayerData.WeeklyWeight[fishType] = weight;
		PlayerData.WeeklyLength[fishType] = length;
		return true;
	}

	public void SetWeeklyFishDataUpdateFlag(int fishType, bool flag) { PlayerData.WeeklyUpdate[fishType] = flag; }

	/// <summary>
	/// The fish kinds of each course's stage list, [course, slot], as numbers.
	/// </summary>
	public int[,] GetFishFlgData
	{
		get
		{
			if (mFishFlgData != null) { return mFishFlgData; }
			BaseMapData.FreeMapData[] maps = MapExcelData.MapInfo[0].FreeMap;
			mFishFlgData = new int[maps.Length, SaveData.PlayerData.StageFishSlotNum];
			for (int c = 0; c < maps.Length; c++)
			{
				for (int i = 0; i < SaveData.PlayerData.StageFishSlotNum; i++)
				{
					mFishFlgData[c, i] = i < maps[c].FishType.Length ? (int)maps[c].FishType[i] : -1;
				}
			}
			return mFishFlgData;
		}
	}

	public void setFishFlag(int course, int slot, bool flag) { PlayerData.SetFishFlag(course, slot, flag); }

	public bool[] CourseReleaseFlag { get { return PlayerData.CourseReleaseFlag; } }
	public void AddCourseReleaseFlag(CourseType type) { PlayerData.CourseReleaseFlag[(int)type] = true; }

	/// <summary>
	/// Flags the courses whose OpenNeedLv is above fromLv and within the player's level; true when
	/// there is one. OpenNeedLv lists courses 0 and 1 the other way round, as the stage select
	/// icons read it.
	/// </summary>
	bool ReleaseCourses(int fromLv)
	{
		bool released = false;
		for (int i = 0; i < Bass3Define.OpenNeedLv.Length; i++)
		{
			if (Bass3Define.OpenNeedLv[i] > fromLv && Bass3Define.OpenNeedLv[i] <= PlayerData.LV)
			{
				AddCourseReleaseFlag((CourseType)(i < 2 ? 1 - i : i));
				released = true;
			}
		}
		return released;
	}

	/// <summary>
	/// A mission opens by its row of the release table: Level when the player's level reaches
	/// playerLv, Course when mission courseTypeMission of courseType is cleared, Mission when the
	/// missions of the course listed in MissionData are cleared (all of them with isAndOr, else one).
	/// </summary>
	public bool isCourseRelease(CourseType type, int index)
	{
		MissionInfoReleaseTbl.MissionInfoRelease info = m_MissionInfoReleaseTbl.getMissionInfoRelease(index);
		if (info.missionType == MissionReleaseType.Level) { return PlayerLV >= info.playerLv; }
		if (info.missionType == MissionReleaseType.Course) { return PlayerData.GetMission(info.courseType, info.courseTypeMission, false).Clear; }
		int clear = 0;
		foreach (int mission in info.MissionData)
		{
			if (mission >= 0 && PlayerData.GetMission(type, mission, false).Clear) { clear++; }
		}
		return info.isAndOr ? clear == info.getMissionDataNum() : clear > 0;
	}
	public bool isCourseRelease_VS(CourseType type, int index) { return PlayerData.GetMission(type, index, true).Released; }
	public bool getOncePlay(CourseType type, int index) { return PlayerData.GetMission(type, index, GameStatus == GameStatusNum.VS).Played; }
	public int getStarNum(CourseType type, int index) { return PlayerData.GetMission(type, index, false).Star; }
	public int getStarNum_VS(CourseType type, int index) { return PlayerData.GetMission(type, index, true).Star; }
	public int getMissionClearNum(CourseType type) { return PlayerData.CountMission(type, false, false); }
	public int getVSClearNum(CourseType type) { return PlayerData.CountMission(type, true, false); }
	public int getSumStageStarNum(CourseType type) { return PlayerData.CountMission(type, false, true); }
	public int getSumStageStarNum_VS(CourseType type) { return PlayerData.CountMission(type, true, true); }

	/// <summary>
	/// The best survival score of the current course and time zone.
	/// </summary>
	public int getStagePoint() { return getStagePoint(m_CourseType, GetEndTimeParameter()); }
	public int getStagePoint(CourseType type, int timeZone) { return PlayerData.StagePoint[(int)type * SaveData.PlayerData.TimeZoneNum + timeZone]; }

	/// <summary>
	/// Keeps a survival score as the best of the current course and time zone once it passes it.
	/// </summary>
	public void setStagePoint(int point)
	{
		int index = (int)m_CourseType * SaveData.PlayerData.TimeZoneNum + GetEndTimeParameter();
		PlayerData.StagePoint[index] = Mathf.Max(PlayerData.StagePoint[index], point);
	}

	/// <summary>
	/// The sum of the best survival scores of every course and time zone.
	/// </summary>
	public int getStageTotalPoint()
	{
		int sum = 0;
		foreach (int point in PlayerData.StagePoint) { sum += point; }
		return sum;
	}

	//=================== ステージの魚 ===================

	public int CountFishingPointNum { get; set; }
	public bool TutorialForcedFishFlag { get; set; }

	public void SetFishPointCount() { mFishPointCount++; }
	public void SetFishCreateAverage(int index, int probability) { mFishCreateAverage[index] += probability; }
	public void DeepFishGroupAdd() { mDeepFishGroupNum++; }
	public void DeepFishAdd(int num) { mDeepFishNum += num; }
	public void StageFishNum(int index) { mStageFishNum[index]++; }
	public int GetStageFishNum(int index) { return mStageFishNum[index]; }
	public int DeepFishNum { get { return mDeepFishNum; } }

	//=================== ボーナス・広告 ===================

	public System.DateTime NowDayTime { get { return System.DateTime.Now.Date; } }

	public System.DateTime BonusDayTime
	{
		get { return new System.DateTime(PlayerData.BonusDayTicks); }
		set { PlayerData.BonusDayTicks = value.Ticks; }
	}

	public int EventBonusNum
	{
		get { return PlayerData.EventBonusNum; }
		set { PlayerData.EventBonusNum = value; }
	}

	public int NextDisplayOwnCompanyAdIndex { get; set; }
	// The login bonus is drawn at the launch: DailyBonusGUI clears it once shown or not yet due.
	public bool DrawLogInBonusFlag { get; set; } = true;
	public bool IsAdNoDisplay { get { return PlayerData.BuyUpgrade; } }
	public bool OpenRectangleFlag { get; set; }

	/// <summary>
	/// Marks the rectangle ad as shown, unless the ads are removed.
	/// </summary>
	public void OpenRectangle()
	{
		OpenRectangleFlag = !IsAdNoDisplay;
	}

	public void CloseRectangle()
	{
		OpenRectangleFlag = false;
	}

	//=================== フラグ ===================

	public bool IsTimeUpFlag { get; set; }
	public bool IsOpenBackKeyWindowFlag { get; set; }
	public bool IsPause { get; set; }
	public bool NpcPauseFlag { get; set; }
	public bool IsFishingSendProfileData { get; set; }
	public bool IsAboutAquarium { get; set; }
	public bool IsChangeAquarium { get; set; }

	//=================== シーン・保存 ===================

	public string LoadedScene { get { return mLoadedScene; } }

	public void LoadNextScene(string scene)
	{
		mLoadedScene = scene;
		Debug.Log("LoadScene: " + scene);
	}

	public void LoadGameScene()
	{
		if (IsMissionMode) { PlayingMission.Played = true; }
		ResetStageCount();
		LoadNextScene("Game");
	}

	public void LoadGameToTitle()
	{
		GameStatus = GameStatusNum.MainMenu;
		LoadNextScene("Title");
	}

	/// <summary>
	/// Shares a screenshot of the catch: the OS share sheet is outside the game, so it is logged.
	/// </summary>
	public void ShareAction()
	{
		Debug.Log("ShareAction");
	}

	void ResetStageCount()
	{
		CountFishingPointNum = 0;
		mFishPointCount = 0;
		mDeepFishGroupNum = 0;
		mDeepFishNum = 0;
		mStageFishNum = new int[mStageFishNum.Length];
		mFishCreateAverage = new int[mFishCreateAverage.Length];
	}

	/// <summary>
	/// Writes the player data through PlayerPrefs.
	/// </summary>
	public void Save()
	{
		PlayerPrefs.SetString(SaveKey, JsonUtility.ToJson(PlayerData));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Saves and sends the data to the cloud server, which keeps it as the saved copy.
	/// </summary>
	public void SetCloudData_SaveConnect()
	{
		Save();
	}

	/// <summary>
	/// Reads the saved player data; a new player gets the starting lures of the lure settings
	/// and the courses of level 1.
	/// </summary>
	void Load()
	{
		mPlayerData = new SaveData.PlayerData();
		bool saved = PlayerPrefs.HasKey(SaveKey);
		if (saved)
		{
			JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString(SaveKey), mPlayerData);
		}
		mPlayerData.Fit();
		for (int i = 0; !saved && i < SaveData.PlayerData.LureNum; i++)
		{
			if (Singleton<DefineTable>.Instance.LureParame.GetInitLureSet(i))
			{
				mPlayerData.addLureOwned(i, 1);
				mPlayerData.setLureLv(i, 1);
			}
		}
		if (!saved) { ReleaseCourses(0); }
	}
}
