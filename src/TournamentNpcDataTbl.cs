/*
 * Holds tournament NPC entries: a name, avatar face, body and boat indices, a level, and a list of
 * catch records. Each record gives a time, fish kind, weight and length with allowed error ranges.
 */
using UnityEngine;

public class TournamentNpcDataTbl : MonoBehaviour
{
	[System.Serializable]
	public struct TournamentNpcData{
		public string mPlayerName;
		public int mAvatarFace;
		public int mAvatarBody;
		public int mAvatarBoat;
		public int mPlayerLv;
		public bool mSubFishNumFlag;
		public TournamentNpcFishData[] mTournamentNpcFishData;
	}
	
	[System.Serializable]
	public struct TournamentNpcFishData
	{
		public int playDataTime;
		public FishManager.FishType playDataFishKind;
		public int playDataWeight;
		public int playDataLength;
		public int weightRange;	//重さの誤差
		public int lengthRange;	//大きさの誤差
	}
	
	/// <summary>
	/// The array is public as well as serialized, so callers can read or replace it directly
	/// without the getters.
	/// </summary>
	[SerializeField]
	public TournamentNpcData[] m_TournamentNpcData;
	
	public TournamentNpcData[] getTournamentNpcData()
	{
		return m_TournamentNpcData;
	}
	
	public TournamentNpcData getTournamentNpcData(int index)
	{
		return m_TournamentNpcData[index];
	}
}
