/*
 * Holds serialized fall- and scale-bouncing animations and drives the game-start one:
 * GameStartAnimation shows and plays it, and EndGameStartAnimation hides it a second later and
 * clears the flag that GameStartExist exposes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProductionManager : Singleton<ProductionManager> {
	[SerializeField]
	private FallBouncingAnimation OBAnimation;
	[SerializeField]
	private FallBouncingAnimation OBAnimationGirl;

	[SerializeField]
	private FallBouncingAnimation FailedAnimation;
	[SerializeField]
	private FallBouncingAnimation FailedAnimationGirl;

	[SerializeField]
	private FallBouncingAnimation timeOverAnimation;
	[SerializeField]
	private FallBouncingAnimation timeOverAnimationGirl;

	[SerializeField]
	private ScaleBouncingAnimation courceClearedAnimation;

	[SerializeField]
	private ScaleBouncingAnimation holeInOneAnimation;

	[SerializeField]
	private FallBouncingAnimation retryAnimation;

	[SerializeField]
	private FallBouncingAnimation TutorialAnimation;
	
	[SerializeField]
	private ScaleBouncingAnimation TutorialCompleted;

	[SerializeField]
	private ScaleBouncingAnimation gameStart;

	[SerializeField]
	private bool isGameStartExist;
	
	/// <summary>
	/// Waits 1.25 seconds, then lifts the GameManager pause and hides the retry animation.
	/// </summary>
	private IEnumerator EndRetryStopTime(){
		yield return new WaitForSeconds(1.25f);

		Singleton<GameManager>.Instance.IsPause = false;
		retryAnimation.gameObject.SetActive(false);
	}
	public void GameStartAnimation(){
		gameStart.gameObject.SetActive(true);
		gameStart.StartAnimation();
	}

	public void EndGameStartAnimation(){
		// Starts the coroutine by its string name, so renaming EndGameStartStopTime would make
		// this call start nothing.
		StartCoroutine("EndGameStartStopTime");
	}

	private IEnumerator EndGameStartStopTime(){
		yield return new WaitForSeconds(1f);
		gameStart.gameObject.SetActive(false);
		isGameStartExist = false;
	}

	/// <summary>
	/// Lets other code read or set the flag that EndGameStartStopTime clears.
	/// </summary>
	public bool GameStartExist{
		get{return isGameStartExist;}
		set{isGameStartExist = value;}
	}
}
