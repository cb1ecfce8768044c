// Stand-in for the game's cloud server (NCMB): no network. It answers as a server reachable on this
// machine: every request finishes inside its call, and the event data comes from the settings file
// Resources "Data/NCMBEventData".
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NCMBEventManager : Singleton<NCMBEventManager>
{
	private NCMBEventData mData;
	private System.DateTime mNiftyBonusTime;
	private TournamentReplayData mProfileData;

	private NCMBEventData Data
	{
		get
		{
			if (mData == null)
			{
				mData = Resources.Load<NCMBEventData>("Data/NCMBEventData");
			}
			return mData;
		}
	}

	/// <summary>
	/// Today's event day; the tournament of a day is day / Bass3Define.TournamentNum.
	/// </summary>
	public int EventCourseDay
	{
		get { return Data.EventCourseDay; }
	}

	/// <summary>
	/// Requests still waiting for the server: none, since each finishes inside its call.
	/// </summary>
	public int GetSyncConnectingCount()
	{
		return 0;
	}

	public bool IsSyncConnecting()
	{
		return GetSyncConnectingCount() > 0;
	}

	/// <summary>
	/// The server is reachable on this machine.
	/// </summary>
	public bool IsPreparedNetwork()
	{
		return true;
	}

	/// <summary>
	/// Asks the server for the time the daily bonus counts from.
	/// </summary>
	public void GetNiftyBonusTime()
	{
		mNiftyBonusTime = System.DateTime.Now;
	}

	/// <summary>
	/// Whole days from the last bonus day to day, e.g. 1 for the day after.
	/// </summary>
	public int BonusPassTime(System.DateTime day)
	{
		return (day.Date - GameManager.Instance.BonusDayTime.Date).Days;
	}

	/// <summary>
	/// Hands GameManager the rankers of the tournament of that day, heaviest first.
	/// </summary>
	public void GetTournamentRankingData(int day)
	{
		TournamentReplayData[] ranking = TournamentRankers(day).OrderByDescending(r => r.m_Weight).Select(r => ToReplayData(r)).ToArray();
		GameManager.Instance.SetTournamentRanking(ranking, ranking.Length);
	}

	/// <summary>
	/// Sets the player's rank in the tournament of that day: 1 plus the rankers with a better
	/// result, or 0 when the player has no result there. Only the weight ranking is kept here.
	/// </summary>
	public void GetTournamentRankingDataOwnRank(int day, Bass3Define.TOURNAMENT_RANK_TYPE type)
	{
		long weight = GameManager.Instance.getTournamentRankingScore(day) % Bass3Define.FishNumIndexSort;
		int rank = 0;
		if (type == Bass3Define.TOURNAMENT_RANK_TYPE.TOURNAMENT_RANK_TYPE_WEIGHT && weight > 0)
		{
			rank = 1 + TournamentRankers(day).Count(r => r.m_Weight > weight);
		}
		GameManager.Instance.TournamentPlayerRank = rank;
	}

	/// <summary>
	/// Looks up the ranker with that profile id.
	/// </summary>
	public void GetOwnProfileData(string profileId)
	{
		NCMBEventData.Ranker ranker = Data.Rankers.FirstOrDefault(r => r.m_ProfileId == profileId);
		mProfileData = ranker == null ? null : ToReplayData(ranker);
	}

	private IEnumerable<NCMBEventData.Ranker> TournamentRankers(int day)
	{
		return Data.Rankers.Where(r => r.m_Day / Bass3Define.TournamentNum == day / Bass3Define.TournamentNum);
	}

	/// <summary>
	/// The ranker as the server sends it: RankingData packs the tournament number times
	/// Bass3Define.FishNumIndexSort plus the weight.
	/// </summary>
	private static TournamentReplayData ToReplayData(NCMBEventData.Ranker ranker)
	{
		TournamentReplayData data = new TournamentReplayData();
		data.Initialize();
		data.PlayerName = ranker.m_PlayerName;
		data.AvatarFace = ranker.m_AvatarFace;
		data.AvatarBody = ranker.m_AvatarBody;
		data.ProfileId = ranker.m_ProfileId;
		data.RankingData = (ranker.m_Day / Bass3Define.TournamentNum) * Bass3Define.FishNumIndexSort + ranker.m_Weight;
		return data;
	}
}
