// Stand-in for the AdMob ad plug-in's interstitial manager: keeps the unit ids and records the
// calls; no interstitial is ever loaded, so none is shown and none closes.
using UnityEngine;

public class AdMobInterstitialManager : Singleton<AdMobInterstitialManager>
{
	private GameObject mActionTarget;
	private string mActionMethod;
	private int mRequestCount;
	private bool mIsNextRequest;

	public string AndroidAdmobID { get; set; }
	public string testAndroidAdmobID { get; set; }

	/// <summary>
	/// The method that would be sent when the interstitial closes.
	/// </summary>
	public string ActionMethod { get { return mActionMethod; } }

	/// <summary>
	/// How many interstitials were requested.
	/// </summary>
	public int RequestCount { get { return mRequestCount; } }

	/// <summary>
	/// Shows a loaded interstitial and tells whether one was shown. None is ever loaded here, so the
	/// caller always takes its rectangle path, whose close sends the callback back.
	/// </summary>
	public bool ShowInterstitial
	{
		get { return false; }
	}

	/// <summary>
	/// Names the method sent to target when the interstitial closes.
	/// </summary>
	public void show_Action(GameObject target, string method, bool show)
	{
		mActionTarget = target;
		mActionMethod = method;
	}

	public void requestInterstitial()
	{
		mRequestCount++;
	}

	public void SetNextRequest()
	{
		mIsNextRequest = true;
	}
}
