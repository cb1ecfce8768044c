/*
 * Holds an inspector-edited table of mission release conditions, one entry per mission up to
 * Bass3Define.MissionMaxNum. Each entry keeps types, thresholds and five ID slots in MissionData,
 * where -1 marks an empty slot. Unity calls OnValidate in the editor, which pins the table length
 * and each entry's slot count; other code reads entries through getMissionInfoRelease.
 */
using UnityEngine;

public class MissionInfoReleaseTbl : MonoBehaviour {

	/// <summary>
	/// Slot count for every entry's MissionData; OnValidate resizes entries back to it.
	/// </summary>
	private static readonly int missionDataNum = 5;

	[System.Serializable]
	public class MissionInfoRelease {
		public GameManager.MissionReleaseType missionType;
		public GameManager.CourseType courseType;			//コース単位のミッションタイプの場合のみ
		public int courseTypeMission;						//コース単位のミッションタイプの場合のみ

		public int Lv_MissionStarNo;
		public int playerLv;					// 自在丸Lvが必要な場合
		public int MissionPointStarNo;
		public int MissionStarNo;
		public int StarNum;						// 0or5or10or15
		public int MissionPointCrearNo;
		public int MissionCrearNo;
		public int CrearNum;					// 0or5or10or15
		public int S_MissionPointCrearNo;
		public int S_MissionCrearNo;
		public int S_CrearNum;					// 0or5or10or15
		public int MissionReleaseNum;

		public bool isAndOr;					// ANDorOR	True:AND, False:OR

		public int PointNo;						// ポイント単位の場合(ミッションがポイント取得の場合)

		public int[] MissionData = new int[missionDataNum];
				
		/// <summary>
		/// A new entry starts with every slot empty, so getMissionDataNum reports 0 for it.
		/// </summary>
		public MissionInfoRelease() {
			// 初期化(全て-1で初期化しておく)
			if( MissionData != null && MissionData.Length != 0 ) {
				for(int i=0 ; i<MissionData.Length ; i++) {
					MissionData[i] = -1;
				}
			}
		}

		// ID番号が入っている個数を取得(-1以外の個数を返す)
		public int getMissionDataNum() {
			// Counts non-empty slots wherever they sit, e.g. {3, -1, 7, -1, -1} gives 2.
			int tmpMissionNum = 0;

			if( MissionData != null && MissionData.Length != 0 ) {
				for(int i=0 ; i<MissionData.Length ; i++) {
					if(MissionData[i] != -1) {
						tmpMissionNum++;
					}
				}
			}
			
			return tmpMissionNum;
		}

	}

	[SerializeField]
	private MissionInfoRelease[] m_MissionInfo = new MissionInfoRelease[Bass3Define.MissionMaxNum];
	
	public MissionInfoRelease[] getMissionInfoRelease() {
		return m_MissionInfo;
	}

	public MissionInfoRelease getMissionInfoRelease(int index) {
		// No bounds check, so an index outside 0 to MissionMaxNum-1 throws
		// IndexOutOfRangeException.
		return m_MissionInfo[index];
	}

	void OnValidate()
	{
		// 設定数を固定
		if( m_MissionInfo != null && m_MissionInfo.Length != Bass3Define.MissionMaxNum) {
			// Resize drops surplus entries when shrinking and appends null ones when growing.
			System.Array.Resize( ref m_MissionInfo, Bass3Define.MissionMaxNum );
		}

		if( m_MissionInfo != null ) {
			for(int i=0 ; i<m_MissionInfo.Length ; i++) {
				// Entries appended by the resize above start empty, with all slots -1.
				if( m_MissionInfo[i] == null ) {
					m_MissionInfo[i] = new MissionInfoRelease();
				}
				// Keeps every entry at five slots. Growing pads the new slots with -1 (empty).
				int oldLength = m_MissionInfo[i].MissionData.Length;
				System.Array.Resize( ref m_MissionInfo[i].MissionData, missionDataNum );
				// When the old length is five or more the loop does nothing, since the resize only
				// cuts trailing slots.
				for(int j=oldLength ; j<missionDataNum ; j++) {
					m_MissionInfo[i].MissionData[j] = -1;
				}
			}
		}
	}
}
