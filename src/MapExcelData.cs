/*
 * Defines the serializable shapes that map spreadsheet rows are loaded into, and the asset that
 * holds them. BaseMapData, MapMissionInfo and MissionReleaseData are filled through Set methods,
 * each swapping in a new array built from a list, while CommonMapStatus and SurvivalCourseOrder
 * expose no setters and receive values through their serialized fields. MapExcelData gathers
 * arrays of all these records and adds one lookup, GetSurvivalInfoNum, which turns a course and
 * time slot into an index into its survival course list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

using MapInfo = MapInfoTbl.PointInfo;

//	マップのパラメーターのExcel読み込みデータ（釣果データのステージ毎）
[Serializable]
public class BaseMapData {

	[SerializeField]
	[Header("マップの名前")]
	private string m_MapName = null;

	/// <summary>
	/// MapInfo here is the alias for MapInfoTbl.PointInfo, so each entry is a point record, not a
	/// MapInfoTbl.MapInfo.
	/// </summary>
	[Header("マップの情報")]
	[SerializeField]
	private MapInfo[] m_MapInfoTbl = null;

	//	フリーの時の魚の数
	[Serializable]
	public class FreeMapData : DefaultMap {
		/// <summary>
		/// As a DefaultMap subclass, each free-mode entry also carries ReleaseLv, so free and
		/// mission entries share that field.
		/// </summary>
		[SerializeField]
		[Header("魚の数")]
		private int m_FishNum = 0;

		[SerializeField]
		[Header("魚の種類")]
		private FishManager.FishType[] m_FishType = null;

		public int FishNum { get { return m_FishNum; } }
		public FishManager.FishType[] FishType { get { return m_FishType; } }

		//	書き込み用
		public void SetFishNum(int Volume) {
			this.m_FishNum = Volume;
		}
		public void SetFishType(List<FishManager.FishType> list) {
			m_FishType = list.ToArray();
		}
	};

	//	データタイプ
	[Serializable]
	public class DefaultMap {
		[SerializeField]
		[Header("解放レベル")]
		private int m_ReleaseLv = 0;

		public int ReleaseLv { get { return m_ReleaseLv; } }
		//	書き込み用
		public void SetReleaseLv(int Volume) { m_ReleaseLv = Volume; }
	};

	//	フリーで使用するデータ
	[SerializeField]
	[Header("フリーの時のマップデータ")]
	private FreeMapData[] m_FreeMapData = null;


	//	ミッションで使用するデータ
	[SerializeField]
	[Header("ミッションの時のマップデータ")]
	private DefaultMap[] m_MissionMapData = null;

	// アクセサー
	public string MapName { get { return m_MapName; } }

	public MapInfo[] MapInfoTbl { get { return m_MapInfoTbl; } }

	public FreeMapData[] FreeMap { get { return m_FreeMapData; } }

	public DefaultMap[] MissionMap { get { return m_MissionMapData; } }


	// 書き込み用
	public void SetName(string name) { m_MapName = name; }
	/// <summary>
	/// Each setter replaces the whole array; a null list throws rather than clearing the field.
	/// </summary>
	public void SetMapInfoTbl(List<MapInfo> list) { m_MapInfoTbl = list.ToArray(); }
	public void SetFreeMapData(List<FreeMapData> list) { m_FreeMapData = list.ToArray(); }
	public void SetMissionMapData(List<DefaultMap> list) { m_MissionMapData = list.ToArray(); }

}

//	マップのミッション情報Excel読み込みデータ（ミッションの数分ある）
[Serializable]
public class MapMissionInfo {

	/// <summary>
	/// Protected so that MapVSInfo, which adds no members, reuses this layout unchanged.
	/// </summary>
	[SerializeField]
	[Header("マップの名前")]
	protected string m_MapName = null;

	[SerializeField]
	[Header ("ミッションの情報")]
	protected MissionInfoExcelTbl[] m_MissionInfoTbl = null;	//	ミッションの情報（ファイルから参照する元となるクラス）


	//	ミッションの情報クラス
	[Serializable]
	public class MissionInfoExcelTbl {
		[SerializeField]
		private MissionInfoTbl.MissionInfo[] m_MissionInfo = null;


		//	ミッション情報配列の取得（Excel用）
		public MissionInfoTbl.MissionInfo[] getFishInfo() {
			return m_MissionInfo;
		}

		//	指定した番号のミッション情報を取得（Excel用）
		public MissionInfoTbl.MissionInfo getFishInfo(int index) {
			// An out-of-range index throws; there is no fallback entry, unlike the NPC lookups.
			return m_MissionInfo[index];
		}

		public void SetFishInfo(List<MissionInfoTbl.MissionInfo> list) {
			m_MissionInfo = list.ToArray();
		}
		
		public MissionInfoTbl.MissionInfo[] MissionInfo { get { return m_MissionInfo; } }
	};


	//	アクセサー
	public string MapName { get { return m_MapName; } }
	public MissionInfoExcelTbl[] MissionInfoTbl { get { return m_MissionInfoTbl; } }


	// 書き込み用
	public void SetName(string name) { m_MapName = name; }
	public void SetMissionInfoTbl(List<MissionInfoExcelTbl> list) { m_MissionInfoTbl = list.ToArray(); }
	

}
//	マップのVS情報Excel読み込みデータ
[Serializable]
public class MapVSInfo : MapMissionInfo {

}


//	マップのミッション開放情報
[Serializable]
public class MissionReleaseData {

	[Header("マップの名前")]
	[SerializeField]
	private string m_MapName = null;

	// マップの開放情報用の構造体
	[Serializable]
	public struct MapReleaseTable {
		/// <summary>
		/// MapReleaseTable is a struct, so calling its setters on a copy, such as a local taken
		/// from MapReleaseTbl[i], leaves the stored element unchanged; build each one fully before
		/// passing the list to SetInfoReleaseTbl.
		/// </summary>
		[SerializeField]
		[Header("ポイントのナンバー")]
		private int m_PointNumber;

		[SerializeField]
		[Header("マップの開放用テーブル")]
		private MissionInfoReleaseTbl.MissionInfoRelease[] m_ReleaseInfoTbl;

		public int PointNumber { get { return m_PointNumber; } }
		public MissionInfoReleaseTbl.MissionInfoRelease[] ReleaseInfoTbl { get { return m_ReleaseInfoTbl; } }

		// 書き込み用
		public void SetPointNumber(int Volume) { m_PointNumber = Volume; }
		public void SetInfoReleaseTbl(List<MissionInfoReleaseTbl.MissionInfoRelease> Volume) { m_ReleaseInfoTbl = Volume.ToArray(); }
	};

	[SerializeField]
	[Header("開放情報")]
	private MapReleaseTable[] m_MapReleaseTable = null;

	// アクセサー
	public MapReleaseTable[] MapReleaseTbl { get { return m_MapReleaseTable; } }

	// 書き込み用
	public void SetName(string name) { m_MapName = name; }
	public void SetInfoReleaseTbl(List<MapReleaseTable> Volume){ m_MapReleaseTable = Volume.ToArray(); }

}

//	マップ共通情報
[Serializable]
public class CommonMapStatus {
	[Header("レベル")]
	[SerializeField] private int m_Level;
	[SerializeField]
	[Header("ポイント")]
	private int[] m_Point = null;
	
	public int Level { get { return m_Level; } }
	public int[] Point { get { return m_Point; } }
}

//	サバイバルモードのコース順
[Serializable]
public class SurvivalCourseOrder {
	/// <summary>
	/// A course and time slot pair identifies one entry; GetSurvivalInfoNum matches on both fields
	/// together.
	/// </summary>
	[Header("コース")]
	[SerializeField] private GameManager.CourseType m_Course;
	[Header("時間帯番号")]
	[SerializeField] private int m_TimeNum;
	[Header("解放レベル")]
	[SerializeField] private int m_ReleaseLevel;
	
	public GameManager.CourseType Course { get { return m_Course; } }
	public int TimeNum { get { return m_TimeNum; } }
	public int ReleaseLevel { get { return m_ReleaseLevel; } }
}


public class MapExcelData : BaseExcelData {

	// Excelから取得したデータ
	[SerializeField]
	[Header("マップの基本情報")]
	private BaseMapData[] m_MapInfo = null;

	// ミッション情報
	[SerializeField]
	[Header("マップのミッション情報")]
	private MapMissionInfo[] m_MissionInfo = null;

	// VSの情報
	[SerializeField]
	[Header("マップのVS情報")]
	private MapVSInfo[] m_MapVSInfo = null;

	// ミッション開放情報
	[SerializeField]
	[Header("マップのミッション開放情報")]
	private MissionReleaseData[] m_MissionReleaseData = null;
	
	[SerializeField]
	[Header("マップのその他情報クラス")]
	private CommonMapStatus[] m_CommonMapStatus = null;

	[SerializeField]
	[Header("サバイバルモードのコースセレクトのクラス")]
	private SurvivalCourseOrder[] m_SurvivalCourseOrder = null;

	//　Accessor [ここから]
	public BaseMapData[] MapInfo { get { return m_MapInfo; } }
	public MapMissionInfo[] MissionInfo { get { return m_MissionInfo; } }
	public MapVSInfo[] VSInfo { get { return m_MapVSInfo; } }
	public MissionReleaseData[] MissionReleaseData { get { return m_MissionReleaseData; } }
	public CommonMapStatus[] CommonMapStatus { get { return m_CommonMapStatus; } }
	public SurvivalCourseOrder[] SurvivalCourseOrder { get { return m_SurvivalCourseOrder; } }
	//  [ここまで]
	//	関数　[ここから]

	// サバイバルモードのコースを指定してSurvivalCourseOrder[]の番号を取得
	public int GetSurvivalInfoNum(GameManager.CourseType stageNum , int timeZone)
	{
		// Linear scan returning the first entry whose course and time slot both match; with
		// entries (A,0), (A,1), (B,0), a query for (A,1) returns 1. A null array throws at Length.
		for (int i = 0; i < m_SurvivalCourseOrder.Length; i++) {
			if(m_SurvivalCourseOrder[i].Course == stageNum && m_SurvivalCourseOrder[i].TimeNum == timeZone) { return i; }
		}

		// -1 signals no match, so callers must check it before indexing SurvivalCourseOrder.
		return -1;
	}
	//	関数　[ここまで]
}
