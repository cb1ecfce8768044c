using UnityEngine;

/// <summary>
/// フリーフィッシング開始位置テーブル
/// </summary>
public class FreeFishingInitTransTbl : MonoBehaviour
{
	/// <summary>
	/// Start points of one course; ConditionSelectGUI draws one of the first nine, so position and
	/// rotation need nine entries each, at the same index.
	/// </summary>
	[System.Serializable]
	public struct FreeFishingTrans
	{
		public Vector3[] initPosition;
		public Vector3[] initRotation;
	}

	/// <summary>
	/// One entry per course, in CourseType order.
	/// </summary>
	[SerializeField]
	FreeFishingTrans[] m_FreeFishingTransTbl;

	public FreeFishingTrans getFreeFishingTransInfo(int course)
	{
		return m_FreeFishingTransTbl[course];
	}
}
