// Stand-in for the event data kept on the game's cloud server (NCMB): the current event day and
// the tournament rankers. Loaded from Resources "Data/NCMBEventData".
using System;
using UnityEngine;

public class NCMBEventData : ScriptableObject
{
	/// <summary>
	/// One player's result in a tournament.
	/// </summary>
	[Serializable]
	public class Ranker
	{
		public string m_PlayerName;
		public int m_AvatarFace;
		public int m_AvatarBody;
		public string m_ProfileId;
		public int m_Day;			// event day the result was made on
		public long m_Weight;		// total weight in hundredths, e.g. 1234 is 12.34
	}

	[SerializeField]
	private int m_EventCourseDay;
	[SerializeField]
	private Ranker[] m_Rankers;

	public int EventCourseDay
	{
		get { return m_EventCourseDay; }
	}

	public Ranker[] Rankers
	{
		get { return m_Rankers; }
	}
}
