/*
 * Stores the inspector-edited mission definitions, one MissionInfo per entry. Each entry bundles
 * target fish, time window, competition and lure conditions, required catch values, environment,
 * start pose and star-rating times, and the getters hand them out unchanged.
 */
using UnityEngine;

/// <summary>
/// ミッション情報処理
/// </summary>
public class MissionInfoTbl : MonoBehaviour
{ 
    [System.Serializable]
	public struct MissionAssistInfo
	{
		public FishManager.FishType fishKind;
		public float AssistNoticedPoint;
		public float AssistAppealPoint;
		public float AssistOverAppealPoint;
	}

	[System.Serializable]
	public struct MissionInfo
	{
		[Header( " Mission番号" )]
		public int missionNumber;
		[Header( " ソロミッションかＶＳミッションか" )]
		public GameManager.MissionType missionType;
		[Header( " ターゲット魚番号" )]
		public FishManager.FishType[] targetFishName;
        [Header(" 魚の条件")]
        public GameManager.FishConditionType fishConditionType;
		[Header( "/*開始時間*/" )]
		[Header( "時" , order = 1 )]
		public int startTimeHour;
		[Header( "分" )]
		public int startTimeMinute;

		/// <summary>
		/// Headers stacked on one field draw in order of their order value, so the closing marker
		/// of one group shows above the title of the next.
		/// </summary>
		[Header( "/*開始時間*/=end" )]
		[Header( "/*終了時間*/" , order = 1 )]
		[Header( "時" , order = 1 )]
		public int endTimeHour;
		[Header( "分" )]
		public int endTimeMinute;

		[Header( "/*終了時間*/=end" )]
		[Header( "競う条件  数釣りや総重量" , order = 1 )]
		public GameManager.ConditionType conditionType;
		[Header( "ルアー制限" )]
		public GameManager.LureConditionType lureTypeRestriction;
		[Header( "キャスティング回数制限 -1で無制限" )]
		public int castingRestriction;

        [Header("NPCの人数とキャラ番号")]
        public GameManager.NPCInformation[] npcDataNum;

        //固形化プレハブフラグ
        [Header("固形プレハブかどうか")]
        public bool isFixationPrefab;

        //武器使用制限フラグ
        [Header("武器が使えないかどうか")]
        public bool isNoWeapon;
        //かまど固定制限フラグ
        [Header("固定位置の場所の番号")]
        public int fixedPositionNo;


		[Header( " 必要総数" )]
		public int necessaryFishNum;
		[Header( " 必要重量" )]
		public int necessaryFishWeight;
		[Header( " 総重量" )]
		public int fishGrossWeight;
		[Header( " 必要長さ" )]
		public int necessaryFishLength;
		//規定
		public float KeeperSize_in;
		/// <summary>
		/// The keeper size is kept in inches (the field above) and in centimetres as two separate
		/// values; this table does not convert one into the other.
		/// </summary>
		public float KeeperSize_cm;
        [Header("必要大きさ(規定)")]
        public SchoolChild.SizeType necessarySizeType;
		[Header( " 季節" )]
		public GameManager.Season season;
		[Header( " 天候" )]
		public GameManager.Weather weather;
		[Header( " 時間帯" )]
		public GameManager.TimeZone time;
		[Header( " 水温" )]
		public GameManager.WaterTemperatureType waterTemperature;
		/// <summary>
		/// Only X and Z of the start position are stored, so height is not part of the mission
		/// entry.
		/// </summary>
		[Header( " プレイヤー初期位置のX" )]
		public float postionX;
		[Header( " プレイヤー初期位置のZ" )]
		public float postionZ;
		[Header( " プレイヤー初期向き" )]
		public float rotationY;

		[Header( " ミッション評価星3つ用時間:単位　秒" )]
		public int checkStarTime0;
		[Header( " ミッション評価星2つ用時間:単位　秒" )]
		public int checkStarTime1;

		[Header( "イベント(VSミッションチャレンジ)の時に使用するVSポイント" )]
		public int vsPoint;
		[Header( "イベント(ミッション評価チャレンジ)の時に使用するポイント" )]
		public int evaluationPoint;

		public int CoinNum;
        public bool AssistFlag;
	}

	[SerializeField]
	MissionInfo[] m_MissionInfo;
	
	/// <summary>
	/// Returns the array itself, so element writes through it change the table. The indexed
	/// overload returns a copy of the struct whose arrays are still shared, and it throws for an
	/// index outside the array.
	/// </summary>
	public MissionInfo[] getFishInfo()
	{
		return m_MissionInfo;
	}
	
	public MissionInfo getFishInfo(int index)
	{
		return m_MissionInfo[index];
	}
}
