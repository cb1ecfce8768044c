// Stand-in for the store's billing: nothing is ever paid, so a restore finds nothing.
using UnityEngine;

public class PurchaseManager : Singleton<PurchaseManager>
{
	private bool mIsPurchased;
	private bool mIsRestoreRun;
	private bool mIsRestored;

	/// <summary>
	/// True once a restore ran.
	/// </summary>
	public bool IsRestoreRun
	{
		get { return mIsRestoreRun; }
	}

	/// <summary>
	/// The result of the last restore: true when it found a purchase.
	/// </summary>
	public bool IsRestored
	{
		get { return mIsRestored; }
	}

	/// <summary>
	/// Asks the store for the purchases made before; it answers at once and hands the end of
	/// the restore back to the open restore window, as the store's callback does.
	/// </summary>
	public void StartRestore()
	{
		mIsRestoreRun = true;
		mIsRestored = mIsPurchased;
		RestorePurchasesWindow window = FindObjectOfType<RestorePurchasesWindow>();
		if (window) { window.Complete(); }
	}
}
