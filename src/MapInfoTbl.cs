/*
 * Scene component that maps each course to its map layout and keeps a small table of water flow
 * speeds. GetMapInfo casts the course enum to an array index, so the enum's integer values must
 * fall within m_MapInfo, which starts with 10 entries.
 */
using UnityEngine;

using InspectorGadgets.Attributes;

/// <summary>
/// ワールドマップ上の釣り場
/// </summary>
public class MapInfoTbl : MonoBehaviour {

	// マップの情報
	[System.Serializable]
	public struct MapInfo {
		[SerializeField]
		public bool isBoat;

		[SerializeField]
		public PointInfo[] point;
	}

	[System.Serializable]
	public struct PointInfo {
		[SerializeField]
		[Header("湖かどうかを判定するフラグ")]
		public bool isRake;

		[Header("シーンの名前")]
		[SerializeField]
		public string mapName;

		[Header("マップのセグメント")]
		[SerializeField]
		public int mapSegment;
	}

	[SerializeField]
	MapInfo[] m_MapInfo = new MapInfo[10];

	/// <summary>
	/// The tooltip gives indices 0 to 5; getWaterSpeed does not clamp, so any other index throws.
	/// </summary>
	[SerializeField]
	[Tooltip ( "水の流れる速度(0:最小 / 5:最大)" )]
	public float[] m_WaterSpeed = { 0, 0.1f, 0.125f, 0.15f, 0.175f, 0.2f };

	// Use this for initialization
	void Start () {
	
	}

	// 値が変更された時に呼ばれるコールバック
	void OnValidate () {
	}

	// 一つの情報を返す
	// コース番号から行き先を取得
	// int相当の情報が書かれたenumを使っているので配列の添字から呼んでも同じ表示になる
	public MapInfo GetMapInfo ( GameManager.CourseType courseType  ) {
		return m_MapInfo[ ( int ) courseType ];
	}
	public float getWaterSpeed ( int index ) { return m_WaterSpeed[ index ]; }
}
