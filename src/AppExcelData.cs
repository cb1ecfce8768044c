/*
 * Holds app-wide settings as a serialized asset derived from BaseExcelData: the base resolution,
 * AdMob banner and interstitial unit IDs for iPhone, iPad and Android, matching test IDs, and one
 * coin count. Each private serialized field is paired with a public property that reads and writes
 * it with no checks. AppInfo loads this asset from Resources at "Data/AppInfo" and reads the
 * resolution, the coin count and the Android IDs.
 */
using UnityEngine;

public class AppExcelData : BaseExcelData
{
	/// <summary>
	/// AppInfo divides the GUICamera target resolution by this value per axis, so neither component
	/// may be zero; float division would give infinity or NaN rather than throw.
	/// </summary>
	[SerializeField]
	private Vector2 _BaseResolution;				// アプリのベース解像度

    //   ↓↓↓↓↓ アドモブ ↓↓↓↓↓

    [SerializeField]
    private string _iPhoneAdmobID;
    [SerializeField]
    private string _iPadAdmobID;
    [SerializeField]
    private string _AndroidAdmobID;

    /// <summary>
    /// Interstitial IDs are kept apart from the banner IDs above; AppInfo sends the Android
    /// interstitial ID to AdMobInterstitialManager and the Android banner ID to
    /// AdmobRectangleManager.
    /// </summary>
    [SerializeField]
    private string _iPhoneAdmobInterstitialID;
    [SerializeField]
    private string _iPadAdmobInterstitialID;
    [SerializeField]
    private string _AndroidAdmobInterstitialID;


    //  ねこったー を見終わると魚がもらえる数

    [SerializeField]
    private int _UpgradeGetCoin;

    //   ↓↓↓↓↓   テスト用IDいろいろ
    [SerializeField]
    private string test_iPhoneAdmobID;
    /// <summary>
    /// Each test field mirrors the production field for the same platform and ad type; AppInfo
    /// passes the Android test values alongside the production ones, leaving the choice between
    /// them to the ad managers.
    /// </summary>
    [SerializeField]
    private string test_iPadAdmobID;
    [SerializeField]
    private string test_AndroidAdmobID;

    [SerializeField]
    private string test_iPhoneAdmobInterstitialID;
    [SerializeField]
    private string test_iPadAdmobInterstitialID;
    [SerializeField]
    private string test_AndroidAdmobInterstitialID;

	#region properties
	public Vector2 BaseResolution
	{
		get { return _BaseResolution; } set { _BaseResolution = value; }
	}

    public string iPhoneAdmobID
    {
        get { return _iPhoneAdmobID; } set { _iPhoneAdmobID = value; }
    }
    public string iPadAdmobID
    {
        get { return _iPadAdmobID; } set { _iPadAdmobID = value; }
    }
    public string AndroidAdmobID
    {
        get { return _AndroidAdmobID; } set { _AndroidAdmobID = value; }
    }

    public string iPhoneAdmobInterstitialID
    {
        get { return _iPhoneAdmobInterstitialID; } set { _iPhoneAdmobInterstitialID = value; }
    }
    public string iPadAdmobInterstitialID
    {
        get { return _iPadAdmobInterstitialID; } set { _iPadAdmobInterstitialID = value; }
    }
    public string AndroidAdmobInterstitialID
    {
        get { return _AndroidAdmobInterstitialID; } set { _AndroidAdmobInterstitialID = value; }
    }

    public int UpgradeGetCoin
    {
        get { return _UpgradeGetCoin; } set { _UpgradeGetCoin = value; }
    }

    //   テスト用
    public string testiPhoneAdmobID
    {
        get { return test_iPhoneAdmobID; } set { test_iPhoneAdmobID = value; }
    }
    public string testiPadAdmobID
    {
        get { return test_iPadAdmobID; } set { test_iPadAdmobID = value; }
    }
    public string testAndroidAdmobID
    {
        get { return test_AndroidAdmobID; } set { test_AndroidAdmobID = value; }
    }

    public string testiPhoneAdmobInterstitialID
    {
        get { return test_iPhoneAdmobInterstitialID; } set { test_iPhoneAdmobInterstitialID = value; }
    }
    public string testiPadAdmobInterstitialID
    {
        get { return test_iPadAdmobInterstitialID; } set { test_iPadAdmobInterstitialID = value; }
    }
    public string testAndroidAdmobInterstitialID
    {
        get { return test_AndroidAdmobInterstitialID; } set { test_AndroidAdmobInterstitialID = value; }
    }
	#endregion
};
