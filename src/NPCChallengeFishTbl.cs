/*
 * Holds per-fish NPC challenge settings, a fish type with an on-rate and size rates. Entries are
 * read as the whole array or by an unchecked index.
 */
using UnityEngine;

/// <summary>
/// Challenge魚情報処理
/// </summary>
public class NPCChallengeFishTbl : MonoBehaviour
{ 
	[System.Serializable]
	public struct NpcFishInfo
	{
		public FishManager.FishType fishName;
		public int fishOnEstablishment;
		public int[] fishSizeEstablishment;
	}
	
	[SerializeField]
	NpcFishInfo[] m_NpcFishInfo;
	
	public NpcFishInfo[] getFishInfo()
	{
		return m_NpcFishInfo;
	}

	public NpcFishInfo getFishInfo(int index)
	{
		return m_NpcFishInfo[index];
	}
}
