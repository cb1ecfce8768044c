/*
 * Holds the persistent player record as plain serializable fields, with most tables kept as flat
 * arrays that start empty and only reach their working length when PlayerData.Fit runs. Fit must
 * therefore run on a new or loaded record before any accessor that indexes an array, or that
 * accessor throws. Per-course tables are laid out course-major, with each course owning a
 * fixed-width block. FishRanking keeps a list of RankingNum records ordered longest first, and
 * PlayerData reuses it to update its own overall size ranking.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What the game keeps between starts. GameManager writes PlayerData through PlayerPrefs.
/// </summary>
public class SaveData
{
	[System.Serializable]
	public class PlayerData
	{
		public const int FishKindNum = 35;
		public const int CourseNum = 4;
		public const int TimeZoneNum = 4;
		public const int StageFishSlotNum = 8;
		public const int RankingNum = 5;
		public const int LureNum = 20;
		public const int ItemNum = 10;

		/// <summary>
		/// One record of the size ranking. An empty record holds FishType.None.
		/// </summary>
		[System.Serializable]
		public class FishSizeRanking
		{
			public FishManager.FishType Fish = FishManager.FishType.None;
			public float FishLength;
			public float FishWeight;
			public float USAFishLength;
			public float USAFishWeight;
		}

		/// <summary>
		/// The longest fish, longest first.
		/// </summary>
		[System.Serializable]
		public class FishRanking
		{
			public List<FishSizeRanking> FishSizeRankingList = new List<FishSizeRanking>();

			public void SetFishRankingData(FishManager.FishType type, float length, float weight)
			{
				Fit();
				// Finds the first empty slot or the first record strictly shorter than the new
				// fish, so a tie goes after the existing record. Example with lengths 50, 40, 30
				// and two empty slots: a 35 fish lands at index 2. If all five slots hold fish at
				// least that long, nothing changes.
				int index = FishSizeRankingList.FindIndex(r => r.Fish == FishManager.FishType.None || r.FishLength < length);
				if (index < 0) { return; }
				FishSizeRanking rank = new FishSizeRanking();
				rank.Fish = type;
				rank.FishLength = length;
				rank.FishWeight = weight;
				rank.USAFishLength = length / Bass3Define.OneInch;
				rank.USAFishWeight = weight * Bass3Define.OneLbs;
				FishSizeRankingList.Insert(index, rank);
				// The insert made the list one longer, so dropping the record at RankingNum trims
				// the shortest or empty tail and keeps the count at RankingNum, given the list
				// held exactly that many records.
				FishSizeRankingList.RemoveAt(RankingNum);
			}

			public void Fit()
			{
				while (FishSizeRankingList.Count < RankingNum) { FishSizeRankingList.Add(new FishSizeRanking()); }
			}
		}

		/// <summary>
		/// How far the player got in one mission.
		/// </summary>
		[System.Serializable]
		public class MissionRecord
		{
			public bool Released;
			public bool Played;
			public bool Clear;
			public int Star;
		}

		public string Name = "Player";
		public int LV = 1;
		public int EXP;
		public int Money;
		public bool BuyUpgrade;
		public bool IsMyWaterTank;
		public long BonusDayTicks;
		public int EventBonusNum;
		public int WeeklyExp;
		public int EquipTackle;
		public int EquipFace;
		public int EquipClothes;

		public List<FishSizeRanking> FishSizeRankingList = new List<FishSizeRanking>();
		public FishRanking[] StageFishRanks = new FishRanking[0];
		public int[] LureOwned = new int[0];
		public int[] LureLv = new int[0];
		public int[] ItemPossession = new int[0];
		public int[] TournamentParticipation = new int[0];
		public int[] MonsterFishNum = new int[0];
		public float[] MaxWeight = new float[0];
		public float[] MaxLength = new float[0];
		public float[] WeeklyWeight = new float[0];
		public float[] WeeklyLength = new float[0];
		public bool[] WeeklyUpdate = new bool[0];
		public bool[] CourseReleaseFlag = new bool[0];
		public bool[] FishFlag = new bool[0];
		public int[] QuestFish = new int[0];
		public int[] StagePoint = new int[0];
		public MissionRecord[] Missions = new MissionRecord[0];
		public MissionRecord[] VSMissions = new MissionRecord[0];

		/// <summary>
		/// Gives every table its full length, keeping what a loaded save holds.
		/// </summary>
		public void Fit()
		{
			// Counts every declared FishType value, so the per-kind tables below get one slot per
			// enum member. Array.Resize keeps existing entries, pads with defaults and cuts any
			// surplus.
			int kinds = System.Enum.GetValues(typeof(FishManager.FishType)).Length;
			System.Array.Resize(ref LureOwned, LureNum);
			System.Array.Resize(ref LureLv, LureNum);
			System.Array.Resize(ref ItemPossession, ItemNum);
			System.Array.Resize(ref TournamentParticipation, Bass3Define.TournamentNum);
			System.Array.Resize(ref MonsterFishNum, kinds);
			System.Array.Resize(ref MaxWeight, kinds);
			System.Array.Resize(ref MaxLength, kinds);
			System.Array.Resize(ref WeeklyWeight, kinds);
			System.Array.Resize(ref WeeklyLength, kinds);
			System.Array.Resize(ref WeeklyUpdate, kinds);
			System.Array.Resize(ref CourseReleaseFlag, CourseNum);
			// Course-major blocks of StageFishSlotNum flags, matching SetFishFlag: course 2, slot
			// 3 is index 19.
			System.Array.Resize(ref FishFlag, CourseNum * StageFishSlotNum);
			System.Array.Resize(ref QuestFish, CourseNum * FishKindNum);
			System.Array.Resize(ref StagePoint, CourseNum * TimeZoneNum);
			System.Array.Resize(ref StageFishRanks, CourseNum);
			Missions = FitRecords(Missions);
			VSMissions = FitRecords(VSMissions);
			// Resizing an array of references pads it with nulls, so each course's ranking is
			// created here and then padded to RankingNum records.
			for (int i = 0; i < CourseNum; i++)
			{
				if (StageFishRanks[i] == null) { StageFishRanks[i] = new FishRanking(); }
				StageFishRanks[i].Fit();
			}
			while (FishSizeRankingList.Count < RankingNum) { FishSizeRankingList.Add(new FishSizeRanking()); }
		}

		static MissionRecord[] FitRecords(MissionRecord[] records)
		{
			// Resize works on the local copy and may allocate a new array, which is why the result
			// is returned and assigned back. Nulls are replaced so GetMission never yields null
			// for an in-range index.
			System.Array.Resize(ref records, CourseNum * Bass3Define.MissionMaxNum);
			for (int i = 0; i < records.Length; i++)
			{
				if (records[i] == null) { records[i] = new MissionRecord(); }
			}
			return records;
		}

		//=================== ルアー ===================

		public int getLureOwned(int lure) { return LureOwned[lure]; }
		public string getLureOwned_String(int lure) { return LureOwned[lure].ToString(); }
		public int getLureLv(int lure) { return LureLv[lure]; }
		/// <summary>
		/// num may be negative; Player.ShotSpear passes -1 for each limited spear fired.
		/// </summary>
		public void addLureOwned(int lure, int num) { LureOwned[lure] += num; }
		public void setLureLv(int lure, int lv) { LureLv[lure] = lv; }

		//=================== 装備・アイテム ===================

		public int getEquipTackle() { return EquipTackle; }
		public int getEquipFace() { return EquipFace; }
		public int getEquipClothes() { return EquipClothes; }
		public void addItemPossessionNum(int itemType, int num) { ItemPossession[itemType] += num; }
		public int getTournamentParticipationIndex(int tournamentNum) { return TournamentParticipation[tournamentNum]; }
		public void setWeeklyExp(int exp) { WeeklyExp += exp; }

		//=================== 記録 ===================

		public void SetFishRankingData(FishManager.FishType type, float length, float weight)
		{
			FishRanking all = new FishRanking();
			// The temporary FishRanking shares this list rather than a copy, so its padding and
			// insertion change PlayerData's own overall ranking.
			all.FishSizeRankingList = FishSizeRankingList;
			all.SetFishRankingData(type, length, weight);
		}

		/// <summary>
		/// How many records the size ranking holds.
		/// </summary>
		public int GetFishNum()
		{
			return FishSizeRankingList.FindAll(r => (int)r.Fish < FishKindNum).Count;
		}

		public void setQuestFish(int course, FishManager.FishType type, SchoolChild.SizeType size)
		{
			// Each size sets its own bit: course 1, type 4 and size 2 set the value 4 in slot 39,
			// leaving sizes recorded earlier intact.
			QuestFish[course * FishKindNum + (int)type] |= 1 << (int)size;
		}

		public void SetFishFlag(int course, int slot, bool flag) { FishFlag[course * StageFishSlotNum + slot] = flag; }

		public MissionRecord GetMission(GameManager.CourseType course, int index, bool vs)
		{
			// index must stay below MissionMaxNum, otherwise it reads a record of the next course.
			return (vs ? VSMissions : Missions)[(int)course * Bass3Define.MissionMaxNum + index];
		}

		/// <summary>
		/// The cleared missions of a course, or their stars.
		/// </summary>
		public int CountMission(GameManager.CourseType course, bool vs, bool stars)
		{
			int sum = 0;
			for (int i = 0; i < Bass3Define.MissionMaxNum; i++)
			{
				MissionRecord record = GetMission(course, i, vs);
				sum += stars ? record.Star : (record.Clear ? 1 : 0);
			}
			return sum;
		}
	}
}
