/*
 * Drives a restore-purchases dialog: Open shows the confirm state with OK and Cancel, OK asks
 * PurchaseManager to start a restore, and Complete switches to the finished state with a tap-next
 * prompt.
 */
using UnityEngine;

public class RestorePurchasesWindow : MonoBehaviour {
	[SerializeField]
	private tk2dTextMesh textMesh;
	[SerializeField]
	private GameObject okButton;
	[SerializeField]
	private GameObject cancelButton;
	[SerializeField]
	private GameObject tapNextButton;
	[SerializeField]
	private GameObject confirmText;
	[SerializeField]
	private GameObject completeText;

	/// <summary>
	/// Every child toggle is reset on each call, so a window reopened after Complete shows the
	/// confirm state again.
	/// </summary>
	public void Open () {
		this.gameObject.SetActive(true);
		okButton.SetActive(true);
		cancelButton.SetActive(true);
		tapNextButton.SetActive(false);
		confirmText.SetActive(true);
		completeText.SetActive(false);
	}

	public void Close () {
		this.gameObject.SetActive(false);
	}

    /// <summary>
    /// This leaves the buttons and texts unchanged; they switch only when Complete runs.
    /// </summary>
    public void OK()
    {
        PurchaseManager.Instance.StartRestore();
    }

	public void Complete() {
        Singleton<DebugManager>.Instance.DebugLog("Complete Display");
		okButton.SetActive(false);
		cancelButton.SetActive(false);
		tapNextButton.SetActive(true);
		confirmText.SetActive(false);
		completeText.SetActive(true);
        
    }

	public void Cancel() {
        
	}
}
