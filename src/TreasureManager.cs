/*
 * Places the treasure boxes at scene start: it hides every TreasureBox child, then shows as many
 * as the mission's necessaryFishNum at indices from Utility.MultipleRandom. It also holds the
 * pickup count that TreasureBox raises.
 */
using UnityEngine;

public class TreasureManager : Singleton<TreasureManager> {
	/// <summary>
	/// NonSerialized keeps the count out of scene data, so it starts at 0 in each play.
	/// </summary>
	[System.NonSerialized]
	public int TreasureGetCount = 0;

	void Start () {
		var missionInfo = Singleton<GameManager>.Instance.GetMissionInformation;
		// Where the boxes hide themselves (free fishing, a mission of another condition), none is placed.
		if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing || (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission && missionInfo.conditionType != GameManager.ConditionType.TreasureBox)) {
			return;
		}

		//宝箱を取得する
		TreasureBox[] treasureBox = GetComponentsInChildren<TreasureBox>();
		int[] randomIndex = Utility.MultipleRandom(treasureBox.Length, 0, treasureBox.Length);
		for (int i=0; i<treasureBox.Length; i++) {
			treasureBox[i].gameObject.SetActive(false);
		}

		//宝箱をランダムに配置する
		for (int i=0; i<missionInfo.necessaryFishNum; i++) {
			treasureBox[randomIndex[i]].gameObject.SetActive(true);
			// Unparented boxes sit at the scene root, so they no longer move or deactivate with
			// this object.
			treasureBox[randomIndex[i]].transform.parent = null;
		}
	}
}
