/*
 * Acts only in Mission or VS status when the current mission is a Solo_Mission; otherwise it
 * leaves the texts and visibility alone. UpdateScore picks the score source by the mission's
 * condition type, using PlayerManager catch counts or TreasureManager's box count. It writes the
 * score and goal texts, then calls HideSoloMissionUi(false) to show the root.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ソロミッションの達成状況の表示
/// UpdateScore shows how far the player is toward the mission's goal, counted as the clear check
/// of LandingGUI counts it; HideSoloMissionUi hides the display again.
/// </summary>
public class SoloMissionGUI : Singleton<SoloMissionGUI>
{
	/// <summary>
	/// 表示のルート
	/// </summary>
	[SerializeField]
	private GameObject m_Root;

	/// <summary>
	/// 現在の達成値
	/// </summary>
	[SerializeField]
	private Text m_ScoreText;

	/// <summary>
	/// 目標値
	/// </summary>
	[SerializeField]
	private Text m_GoalText;

	/// <summary>
	/// 表示を隠す (false で表示する)
	/// </summary>
	public void HideSoloMissionUi(bool hide)
	{
		if (m_Root)
		{
			m_Root.SetActive(!hide);
		}
	}

	/// <summary>
	/// ソロミッションの現在達成状況を更新して表示する
	/// Other game modes have no solo mission, and nothing changes.
	/// </summary>
	public void UpdateScore()
	{
		// Stops only when all three display references are unset; if just one is set, the others
		// are skipped one by one below.
		if (!m_ScoreText && !m_GoalText && !m_Root)
		{
			return;
		}
		GameManager.GameStatusNum status = Singleton<GameManager>.Instance.GameStatus;
		if (status != GameManager.GameStatusNum.Mission && status != GameManager.GameStatusNum.VS)
		{
			return;
		}
		MissionInfoTbl.MissionInfo missionInfo = Singleton<GameManager>.Instance.GetMissionInformation;
		if (missionInfo.missionType != GameManager.MissionType.Solo_Mission)
		{
			return;
		}

		PlayerManager player = Singleton<PlayerManager>.Instance;
		LocalizeInfoData localize = Singleton<GameManager>.Instance.LocalizeInfo;
		// A null or empty target list, or one whose first entry is Any, counts as any kind of
		// fish.
		bool isAny = missionInfo.targetFishName == null || missionInfo.targetFishName.Length == 0
			|| missionInfo.targetFishName[0] == FishManager.FishType.Any;
		// null counts every kind of fish.
		FishManager.FishType[] targets = isAny ? null : missionInfo.targetFishName;

		float score;
		// Goal defaults to the needed fish count; only the total-weight condition replaces it,
		// with the gross weight converted by GetLbsToGlamb.
		float goal = missionInfo.necessaryFishNum;
		bool isWeight = false;
		switch (missionInfo.conditionType)
		{
			case GameManager.ConditionType.TreasureBox:
				score = Singleton<TreasureManager>.Instance.TreasureGetCount;
				break;
			case GameManager.ConditionType.Solo_FishTotalWeigtht:
				score = player.getTotalWeight(targets);
				goal = localize.GetLbsToGlamb(missionInfo.fishGrossWeight);
				isWeight = true;
				break;
			case GameManager.ConditionType.Solo_FishNumKide:
				// With any kind allowed, this counts the kinds caught rather than the fish caught.
				score = isAny ? player.getFishKindNum() : player.getFishNum(targets, 0.0f);
				break;
			case GameManager.ConditionType.Solo_FishSizeType:
				score = CountSizeType(targets, missionInfo.necessarySizeType);
				break;
			case GameManager.ConditionType.BossMission:
				score = player.getFishNum_SizeType(SchoolChild.SizeType.Monster);
				break;
			case GameManager.ConditionType.Solo_FishSize:
				score = player.getFishNum_Length(localize.GetFtToLength(missionInfo.necessaryFishLength, !isAny));
				break;
			case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
				score = player.getFishNum(targets, localize.GetLbsToGlamb(missionInfo.necessaryFishWeight));
				break;
			default:
				score = player.getFishNum(targets, 0.0f);
				break;
		}

		if (m_ScoreText)
		{
			// Weights show two decimals (3.456 becomes "3.46"); other values are truncated by the
			// int cast (4.9 becomes "4").
			m_ScoreText.text = isWeight ? score.ToString("F2") : ((int)score).ToString();
		}
		if (m_GoalText)
		{
			m_GoalText.text = isWeight ? goal.ToString("F2") : ((int)goal).ToString();
		}
		// The display is shown only after both texts are set, so an early return never reveals
		// stale values.
		HideSoloMissionUi(false);
	}

	private int CountSizeType(FishManager.FishType[] targets, SchoolChild.SizeType size)
	{
		// Null targets means every kind, counted in one call; otherwise the counts are summed per
		// kind, so a kind listed twice is counted twice.
		if (targets == null)
		{
			return Singleton<PlayerManager>.Instance.getFishNum_SizeType(size);
		}
		int num = 0;
		for (int i = 0; i < targets.Length; i++)
		{
			num += Singleton<PlayerManager>.Instance.getFishNum_SizeType(targets[i], size);
		}
		return num;
	}
}
