/*
 * Close plays the button sound, then hides this panel by deactivating it.
 */
using UnityEngine;

public class PrivacyPolicyGUI : MonoBehaviour {
	void Start () {
	}
	
	private void Close() {
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		gameObject.SetActive(false);
	}
}
