/*
 * Opens and closes the retry and retire windows by setting their assigned GameObjects active or
 * inactive, keeping no other state.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	[SerializeField]
	GameObject retryWindow;
	
	[SerializeField]
	GameObject retireWindow;
	
	public void OpenRetryWindow(){
		retryWindow.SetActive(true);
	}
	
	public void CloseRetryWindow(){
		retryWindow.SetActive(false);
	}

	public void OpenRetireWindow(){
		retireWindow.SetActive(true);
	}

	public void CloseRetireWindow(){
		retireWindow.SetActive(false);
	}
}
