/*
 * Runs the confirm-and-pay window for unlocking a course. Open sets the price from the level gap,
 * fills in the title, fish names and map, and remembers the course. PushBuy then either unlocks,
 * charges, saves and shows the complete window, or hides itself and shows the coin error window.
 * PushClose hides the windows and picks its sound from isBuy.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// コースを開放する際のGUIの処理を行う
/// 購入確認画面の他に、ボタンが押された際の購入処理も行う
/// </summary>
public class CourseReleaseGUI : MonoBehaviour
{

    [Header("確認画面")]
    [SerializeField]
    GameObject m_ComfirmWindow;
    [Header("コンプリート画面")]
    [SerializeField]
    GameObject m_CompleteWindow;

    [Header("コインが足りない時の画面")]
    [SerializeField]
    GameObject m_CoinErrorWindow;

    [Header("セレクト全体のGUI")]
    [SerializeField]
    GameObject m_StageSelectGUI;
    [Header("買えるコインの数")]
    [SerializeField]
    Text m_CoinNum;
    [SerializeField]
    [Header("コインの総数")]
    Text m_CoinTotalNum;
    [SerializeField]
    [Header("コース名表示")]
    tk2dSprite m_CourseTitle;
    [SerializeField]
    [Header("魚名表示")]
    AutoTextSetter[] m_FishName;
    [SerializeField]
    [Header("コースマップ画像")]
    tk2dSprite m_Map;
    readonly string[] CourseTitleName = new string[]
    { "thunder", "circle", "north", "lake", "south", "red", "red", "red", "red", "red" };

    // 1プレイで買える限界のコインの数
    public const int MaxBuyCoin = 3000;
    // 規定の値段
    public const int DefaultBuyCoin = 500;

    // 購入の為に必要なコインの数
    int mReleaseCoin;
    // 購入ステージ番号
    int mStageNum;
    /// <summary>
    /// This is set only by a successful PushBuy and reset by Open; PushClose uses it to choose
    /// between the button and cancel sounds.
    /// </summary>
    bool isBuy;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The total is refreshed every frame, so it drops as soon as PushBuy charges.
        m_CoinTotalNum.text = Singleton<GameManager>.Instance.PlayerMoney.ToString();
    }
    /// <summary>
    /// 閉じるボタンが押された
    /// </summary>
    void PushClose()
    {
        m_ComfirmWindow.SetActive(false);
        m_CompleteWindow.SetActive(false);
        this.gameObject.SetActive(false);

        if (isBuy)
        {
            Singleton<SoundManager>.Instance.PlaySE("seButton");
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySE("seCancel");
        }

    }
    /// <summary>
    /// 購入ボタンが押された際にコインが足りるかを判別、
    /// </summary>
    void PushBuy()
    {
        //所持コインが規定のコインを超えている場合
        if (mReleaseCoin <= Singleton<GameManager>.Instance.PlayerMoney)
        {
            // A price of 0 always passes. The course flag is added and the stage select is told to
            // refresh its locks before the coins are taken, and Save runs after both so both
            // changes are written.
            Singleton<SoundManager>.Instance.PlaySE("seButton");
            Singleton<GameManager>.Instance.AddCourseReleaseFlag((GameManager.CourseType)mStageNum);
            m_StageSelectGUI.SendMessage("SettingLockGUI");
            Singleton<GameManager>.Instance.AddPlayerMoney(-mReleaseCoin);
            Singleton<GameManager>.Instance.Save();
            m_ComfirmWindow.SetActive(false);
            m_CompleteWindow.SetActive(true);
            isBuy = true;
            GoogleAnalyticsV3.instance.LogEvent("BuyItem", "ReleaseField_" + ((GameManager.CourseType)mStageNum).ToString(), "Label", 0);
            //クラウド送信;
			Singleton<GameManager>.Instance.SetCloudData_SaveConnect();
            return;
        }
        //規定のコインを所持していない場合
        this.gameObject.SetActive(false);
        // On failure this window is hidden and the coin error window is shown instead; no flag or
        // money changes.
        Singleton<SoundManager>.Instance.PlaySE("seCancel");
        m_CoinErrorWindow.SetActive(true);
    }

    /// <summary>
    /// public メソッド
    /// ステージセレクトの方から呼び出され、GUIを開きます
    /// </summary>
    /// <param name="num">ステージの番号</param>
    public void Open(int num)
    {
        //値を初期化
        this.gameObject.SetActive(true);
        m_ComfirmWindow.SetActive(true);
        m_CompleteWindow.SetActive(false);
        m_CoinTotalNum.text = Singleton<GameManager>.Instance.PlayerMoney.ToString();

		// Course 0 is priced using entry 1 of OpenNeedLv, and a later line maps it back to 0 for the
		// title, fish names and map.
		num = num == 0 ? 1 : num;
        //コインの値段を決める
        mReleaseCoin = Mathf.Clamp((Bass3Define.OpenNeedLv[num] - Singleton<GameManager>.Instance.PlayerLV) * DefaultBuyCoin,0, MaxBuyCoin);

        // The price is 500 coins per missing level, clamped to 0–3000. For example, needed level
        // 10 with player level 6 costs 2000, a gap of 8 would be 4000 and is capped at 3000, and a
        // player at or above the level pays 0.
        m_CoinNum.text = mReleaseCoin.ToString();

		num = num == 1 ? 0 : num;
		mStageNum = num;

		isBuy = false;

		// When no course title sprite is assigned, the title, fish names and map are all left
		// unchanged.
		if (m_CourseTitle)
		{
			// Japanese selects the _jp sprite and any other language selects _en. Course 0 in
			// Japanese gives moji_fieldopen_thunder_jp, and its map is g_map00.
			string lang = LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? "_jp" : "_en";
			m_CourseTitle.SetSprite("moji_fieldopen_" + CourseTitleName[num] + lang);

			for (int i =0;i < m_FishName.Length;i++)
			{
				// Each fish name label reads entry i of the course's row in GetFishFlgData.
				m_FishName[i].LoadText(Singleton<GameManager>.Instance.GetFishFlgData[num,i]);
			}
			m_Map.SetSprite("g_map" + num.ToString ("D2"));
		}
    }

}
