/*
 * Holds tournament conditions per entry: start and end times as separate hour and minute fields,
 * plus season, weather, time zone and water temperature. The getters named getFishInfo return
 * these condition entries.
 */
using UnityEngine;

public class TournamentConditionInfoTbl : MonoBehaviour
{ 

	[System.Serializable]
	public struct TournamentConditionInfo
	{ 
		public int startTimeHour;
		public int startTimeMinute;

		public int endTimeHour;
		public int endTimeMinute;

		public GameManager.Season season;
		public GameManager.Weather weather;
		public GameManager.TimeZone time;
		public GameManager.WaterTemperatureType waterTemperature;
	}

	[SerializeField]
	TournamentConditionInfo[] m_TournamentConditionInfo;
	
	public TournamentConditionInfo[] getFishInfo()
	{
		return m_TournamentConditionInfo;
	}
	
	public TournamentConditionInfo getFishInfo(int index)
	{
		return m_TournamentConditionInfo[index];
	}
}
