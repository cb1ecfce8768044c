/*
 * Holds per-stage NPC tables for regular missions and for the speed-fishing mode, and looks
 * entries up by stage index plus name or level. Every lookup logs an error and falls back instead
 * of returning null: the regular lookup returns the stage's first NPC, and the speed lookups
 * return the first level entry, or a zero-filled struct when the stage has none. Stage indices are
 * not range-checked, so an unknown stage throws.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

//	ステージ別のNPCのデータ
[Serializable]
public class StageNpcInfoTable {

	[SerializeField]
	[Header("ステージ名")]
	private string m_Name = null;

	[SerializeField]
	[Header("NPCの釣果データ")]
	private NPCInfoTbl.NpcFishingData[] m_NpcFishingData = null;

	public NPCInfoTbl.NpcFishingData[] NpcFishingData { get { return m_NpcFishingData; } }
}

//	早釣り用
[Serializable]
public class SpeedFishNpcData {
	
	// 時間別パラメーターの数（これ以上の経過時間は最後のパラメーターを使用する）
	public const int AfterTimeNum = 7;

	// 時間帯の短い早釣りで使用するレベル別のパラメーター
	[Serializable]
	public struct LevelNpcTable {
		[SerializeField]
		[Header("NPC名")]
		public string Name;

		[SerializeField]
		[Header("NPCレベル")]
		public int NpcLevel;

		/// <summary>
		/// Read with an elapsed-time index clamped to AfterTimeNum - 1, so each table needs
		/// AfterTimeNum entries to serve every clamped index.
		/// </summary>
		[SerializeField]
		[Header("時間別NPCパラメーター")]
		public TimeNpcTable[] TimeNpcTable;

	}

	[Serializable]
	public struct TimeNpcTable {

		[SerializeField]
		[Header("フィッシュオンする確立")]
		public int fishCatchEstablishment;

		[SerializeField]
		[Header("移動する確率")]
		public int moveEstablishment;

		[SerializeField]
		[Header("リトリーブスピード")]
		public float retrieveSpeed;

		[SerializeField]
		[Header("ファイトスピード")]
		public float fightSpeed;

		[SerializeField]
		[Header("サイズ別の確率(上からモンスター、ビッグ、ミドル、スモール)")]
		public int[] sizeEstablishment;

	}


	[SerializeField]
	[Header("レベル別NPCパラメーター")]
	private LevelNpcTable[] m_LevelNpcTable = null;

	public LevelNpcTable[] LevelNpcParameter { get { return m_LevelNpcTable; } }

}

public class MissionNPCExcelData : BaseExcelData {

	// ステージ別のNPCのデータ（NPCの数分ある）
	// Excelから取得したデータ
	[SerializeField]
	[Header("ステージ別 参加NPCデータ")]
	private StageNpcInfoTable[] m_StageNpcInfoTable = null;

	// ステージ別の早釣り用データ
	// Excelから取得したデータ
	[SerializeField]
	[Header("ステージ別 早釣り用参加NPCデータ")]
	private SpeedFishNpcData[] m_SpeedFishNpcData = null;
	
	public StageNpcInfoTable[] StageNpcInfoTable { get { return m_StageNpcInfoTable; } }
	public SpeedFishNpcData[] SpeedFishNpcParameter { get { return m_SpeedFishNpcData; } }



	// その他関数群
	// 名前を指定することで指定したステージのNPCのパラメーターを抜いてくる
	public NPCInfoTbl.NpcFishingData FindParameter ( int stageNum , string findName ) {

		// The name comparison is exact and ordinal, and the first matching NPC wins.
		for ( int i = 0; i < m_StageNpcInfoTable[stageNum].NpcFishingData.Length; i++ ) {
			if ( m_StageNpcInfoTable[stageNum].NpcFishingData[i].Name == findName ) {
				return m_StageNpcInfoTable[stageNum].NpcFishingData[i];
			}
		}

		Debug.LogError ( "MissionNPCExcelData：パラメーターが存在しません。" );
		// Falls back to the first NPC; an empty table throws here instead of returning.
		return m_StageNpcInfoTable[stageNum].NpcFishingData[0];

	}

	// 早釣り用
	// レベルで検索
	public SpeedFishNpcData.TimeNpcTable FindSpeedFishParameter ( int stageNum, int Level, int AfterTime ) {

		// Clamps late times to the last slot: AfterTime 10 becomes 6. Negative values are not
		// clamped and throw on indexing.
		if ( AfterTime >= SpeedFishNpcData.AfterTimeNum ) { AfterTime = SpeedFishNpcData.AfterTimeNum - 1; }

		for ( int i = 0; i < m_SpeedFishNpcData[stageNum].LevelNpcParameter.Length; i++ ) {
			// Level is zero-based against the one-based NpcLevel column: Level 0 matches NpcLevel
			// 1.
			if ( m_SpeedFishNpcData[stageNum].LevelNpcParameter[i].NpcLevel == Level + 1 ) {
				return m_SpeedFishNpcData[stageNum].LevelNpcParameter[i].TimeNpcTable[ AfterTime ];
			}
		}

		if ( m_SpeedFishNpcData[ stageNum ].LevelNpcParameter.Length == 0 ) {
			Debug.LogError ( "MissionNPCExcelData：このステージにはパラメーターが存在しません。" );
			// A default struct has zero rates and speeds and a null sizeEstablishment array, so
			// callers reading sizes must handle null.
			return new SpeedFishNpcData.TimeNpcTable ();
		}
		Debug.LogError ( "MissionNPCExcelData：パラメーターが存在しません。" );
		return m_SpeedFishNpcData[stageNum].LevelNpcParameter[0].TimeNpcTable[ AfterTime ];

	}

	// 早釣り用
	// 名前で検索
	public SpeedFishNpcData.TimeNpcTable FindSpeedFishParameter ( int stageNum , string findName , int AfterTime ) {

		if ( AfterTime >= SpeedFishNpcData.AfterTimeNum ) { AfterTime = SpeedFishNpcData.AfterTimeNum - 1; }

		for ( int i = 0; i < m_SpeedFishNpcData[stageNum].LevelNpcParameter.Length; i++ ) {
			// Same flow as the level overload, keyed by exact Name instead of level.
			if ( m_SpeedFishNpcData[stageNum].LevelNpcParameter[i].Name == findName ) {
				return m_SpeedFishNpcData[stageNum].LevelNpcParameter[i].TimeNpcTable[ AfterTime ];
			}
		}

		if ( m_SpeedFishNpcData[ stageNum ].LevelNpcParameter.Length == 0 ) {
			Debug.LogError ( "MissionNPCExcelData：このステージにはパラメーターが存在しません。" );
			return new SpeedFishNpcData.TimeNpcTable ();
		}
		Debug.LogError ( "MissionNPCExcelData：パラメーターが存在しません。" );
		return m_SpeedFishNpcData[stageNum].LevelNpcParameter[0].TimeNpcTable[ AfterTime ];

	}
}
