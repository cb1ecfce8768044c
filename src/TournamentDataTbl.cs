/*
 * Holds per-tournament course, condition type, target fish, lure restriction and keeper sizes in
 * centimetres and inches. DrawKeeperSize_in is an inch value kept separate from KeeperSize_in.
 */
using UnityEngine;

public class TournamentDataTbl : MonoBehaviour
{
	[System.Serializable]
	public struct TournamentData{
		public GameManager.CourseType course;
		public GameManager.TournamentConditionType condition;
		public FishManager.FishType[] target;
		public GameManager.LureConditionType lureCondition;
		public float KeeperSize_cm;
		public float KeeperSize_in;
		public float DrawKeeperSize_in;
	}
	
	[SerializeField]
	TournamentData[] m_TournamentData;
	
	public TournamentData[] getTournamentData()
	{
		return m_TournamentData;
	}
	
	public TournamentData getTournamentData(int index)
	{
		return m_TournamentData[index];
	}
}
