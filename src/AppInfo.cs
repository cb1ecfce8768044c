/*
 * Persistent singleton that, on Awake, loads AppExcelData and derives per-axis, minimum and
 * maximum scale factors from the GUICamera's target resolution against the configured base
 * resolution. Its other methods copy the Android AdMob IDs into the ad manager singletons and
 * expose the loaded values.
 */
using UnityEngine;

// アプリ情報 - Scene間で共通のデータを扱うためのクラス
public class AppInfo : Singleton<AppInfo>
{
	private AppExcelData mData;
	private Vector2 mNativeResolution;
	private Vector2 mResolutionScale;
	private float mResolutionScaleMin;
	private float mResolutionScaleMax;

    void Awake()
    {
        //  他に誰かいるなら（Instanceが自分でないなら）自分を破棄。
        //  自分自身が破棄するのでDestoryにはgameObject
        if (this != Singleton<AppInfo>.Instance)
        {
            Destroy(this.gameObject);
            return;
        }

        DontDestroyOnLoad(this.gameObject);

        // 解像度を取得
		tk2dCamera mCamera;
		// Awake needs a GameObject named GUICamera with a tk2dCamera component in the scene where
		// this object first wakes.
		GameObject ob = GameObject.Find ("GUICamera");
		mCamera = ob.GetComponent<tk2dCamera>();

        mData = Resources.Load<AppExcelData>("Data/AppInfo");

		// Example: a 1080x2400 target over a 720x1280 base gives a scale of (1.5, 1.875).
		mResolutionScale.x = mCamera.TargetResolution.x / mData.BaseResolution.x;
		mResolutionScale.y = mCamera.TargetResolution.y / mData.BaseResolution.y;
		mNativeResolution = mCamera.TargetResolution;

        // With a scale of (1.5, 1.875), the minimum is 1.5 and the maximum 1.875; scaling by the
        // minimum keeps content inside both axes.
        mResolutionScaleMin = Mathf.Min(mResolutionScale.x, mResolutionScale.y);
        mResolutionScaleMax = Mathf.Max(mResolutionScale.x, mResolutionScale.y);
    }

    /// <summary>
    /// Reads mData, so call this only after Awake has run; only the Android banner IDs are pushed.
    /// </summary>
    public void getRectangleID()
    {
        AdmobRectangleManager.Instance.setAndroidBannerUnitId = mData.AndroidAdmobID;
        AdmobRectangleManager.Instance.setTestAndroidAdmobID = mData.testAndroidAdmobID;
    }
    public void getInterstitialID()
    {
        AdMobInterstitialManager.Instance.AndroidAdmobID = mData.AndroidAdmobInterstitialID;
        AdMobInterstitialManager.Instance.testAndroidAdmobID = mData.testAndroidAdmobInterstitialID;
    }


    public Vector2 NativeResolution
	{
		get { return mNativeResolution; }
	}

	public Vector2 BaseResolution
	{
		get { return mData.BaseResolution; }
	}

	public Vector2 ResolutionScale
	{
		get { return mResolutionScale; }
	}

	public float ResolutionScaleMin
	{
		get { return mResolutionScaleMin; }
	}
	public float ResolutionScaleMax
	{
		get { return mResolutionScaleMax; }
	}

    public int UpgradeGetCoin
    {
        get { return mData.UpgradeGetCoin; }
    }
}
