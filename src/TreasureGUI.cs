/*
 * Shows the treasure screen briefly. Activation records whether the landing mission is cleared. A
 * coroutine then hides the screen after 1.5 seconds and, if the mission was cleared, shows the
 * clear GUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宝箱UI クラス
/// </summary>
public class TreasureGUI : MonoBehaviour
{
	//集中線用パーティクル
	[SerializeField]
	[HeaderAttribute("集中線パーティクル")]
	public ParticleSystem m_GUIEffects;	//実行用

	// Use this for initialization
	void Start()
	{
		//解像度の合わせて拡張
		var mainModule = m_GUIEffects.main;
		var startSize = mainModule.startSize;
		// Scales the particle start size by the horizontal resolution scale and sets the constant
		// to the new maximum.
		startSize.constantMax *= Utility.GetResolutionScale().x;
		startSize.constant = startSize.constantMax;
		mainModule.startSize = startSize;
		mainModule.simulationSpeed = 10;
	}
	/// <summary>
	/// GUIを表示時
	/// </summary>
	public void GUIActive()
	{
		//gUIをアクティブにする
		gameObject.SetActive(true);

		// Stored before the wait, so MoveGUI uses the result computed at activation.
		Singleton<InGameGUIManager>.Instance.IsClear = Singleton<InGameGUIManager>.Instance.GetLandingGUI().checkMissionClear(null);

		// Started by name, so the coroutine must stay named MoveGUI.
		StartCoroutine("MoveGUI");
	}

	/// <summary>
	/// 時間待ち
	/// </summary>
	IEnumerator MoveGUI()
	{
		yield return new WaitForSeconds(1.5f);	//演出待ち

		//アクティブを落とす
		gameObject.SetActive(false);

		// ミッションクリア表示
		if (Singleton<InGameGUIManager>.Instance.IsClear)
		{
			Singleton<InGameGUIManager>.Instance.ClearGUI.SetActive(true);
		}


	}
}
