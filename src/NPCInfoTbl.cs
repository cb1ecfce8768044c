/*
 * A plain serializable class rather than a component, holding one group of NPC definitions. Each
 * NPCInfo carries names, appearance paths and numbers, and catch tuning, plus a nested
 * NpcFishingData with its own copy of the catch fields. Lookup by index clamps into range instead
 * of throwing.
 */
using UnityEngine;

[System.Serializable]
public class NPCInfoTbl
{
	[System.Serializable]
	public struct NPCInfo
	{
		[Header("名前")]
		[SerializeField]
		public string Name;

		[SerializeField]
		[Tooltip( "NPC名前のテキストファイルのパス" )]
		public string NpcNamePass;

		[Header("釣果データ")]
		[SerializeField]
		public NpcFishingData npcFishingData;

		[SerializeField]
		[Tooltip( "フィッシュオンする確立" )]
		public int fishCatchEstablishment;
		
		[SerializeField]
		[Tooltip( "移動する確率" )]
		public int moveEstablishment;

		[SerializeField]
		[Tooltip( "リトリーブスピード" )]
		public float retrieveSpeed;
		
		[SerializeField]
		[Tooltip( "ファイトスピード" )]
		public float fightSpeed;

		[SerializeField]
		[Tooltip( "顔テクスチャパス" )]
		public string faceTexturePath;

		[SerializeField]
		[Tooltip( "顔使用モデル" )]
		public string faceUseModel;

		[SerializeField]
		[Tooltip( "体テクスチャパス" )]
		public string bodyTexturePath;
		
		/// <summary>
		/// NPCInfo.fishInfo and npcFishingData.fishInfo are separate arrays of the same type, each
		/// set on its own.
		/// </summary>
		[SerializeField]
		public NpcFishInfo[] fishInfo;

		[SerializeField]
		[Tooltip( "NPCの順位表示 顔番号 0~19" )]
		public int npcFaceNumber;

		[SerializeField]
		[Tooltip( "NPCの順位表示 服番号 0~19" )]
		public int npcClothesNumber;

		[SerializeField]
		[Tooltip( "ボートのテクスチャ番号 0~5" )]
		public int npcBoatNumber;
	}
	[System.Serializable]
	public struct NpcFishingData
	{
		[SerializeField]
        [Header("NPC名")]
        public string Name;

        [SerializeField]
		[Header("釣れる魚の判定用")]
		public NpcFishInfo[] fishInfo;

		[SerializeField]
		[Header("フィッシュオンする確立")]
		public int fishCatchEstablishment;
		
		[SerializeField]
		[Header("移動する確率")]
		public int moveEstablishment;
		
		[Header("リトリーブスピード")]
		[SerializeField]
		public float retrieveSpeed;

		[SerializeField]
		[Header("ファイトスピード")]
		public float fightSpeed;

		[SerializeField]
		[Header("制限時間")]
		public float limitTime;
	}

	/// <summary>
	/// Has the same layout as NPCChallengeFishTbl.NpcFishInfo but is a distinct nested type, so a
	/// value of one cannot be assigned to the other.
	/// </summary>
	[System.Serializable]
	public struct NpcFishInfo
	{
		public FishManager.FishType fishName;
		public int fishOnEstablishment;
		public int[] fishSizeEstablishment;
	}

	[SerializeField]
	NPCInfo[] m_NPCInfo;

	public NPCInfo[] getFishInfo()
	{
		return m_NPCInfo;
	}

	public NPCInfo getFishInfo(int index)
	{
		// Clamping maps index 7 with 5 entries to entry 4 and index -1 to entry 0; an empty array
		// still throws.
		return m_NPCInfo[Mathf.Clamp(index, 0, m_NPCInfo.Length - 1)];
	}
}
