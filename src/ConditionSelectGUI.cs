/*
 * Lets the player pick season, time slot, weather and water temperature for a free-fishing run,
 * then publishes that choice to GameManager. The four index fields are the shared state. The arrow
 * and random buttons change them, TextUpdate renders them, and FreeFishingInfoUpdate turns them
 * into a FreeFishingInfo with a random start spot from the course's table. Update runs both of
 * these every frame, so GameManager tracks the selection as it changes, and GoFishingPress sends
 * it once more before loading the game scene. OnEnable resets the indices and fills the best-catch
 * panel; Start, which Unity runs after the first OnEnable, restores saved conditions when the
 * course is unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/*--------------------------------------------------------------------------------*/
// フリー釣り条件説定画面
/*--------------------------------------------------------------------------------*/
public class ConditionSelectGUI : MonoBehaviour
{
    // この順番で時間を列挙する
    public static string[] TimeTbl = {
		"5:00 ～ 8:00","10:00 ～ 13:00",
			"15:00 ～ 18:00","18:00 ～ 21:00"
	};

    // この順番で上の時間データを定義する
    public static int[,] TimeSettingTbl = {
		{5,8},{10,13},
			{15,18},{18,21}
	};
    /// <summary>
    /// Each index wraps between 0 and its Max. Weather and water temperature take 0–2, and time
    /// takes 0–3, one value per row of TimeSettingTbl and TimeTbl.
    /// </summary>
    const int WeatherIndexMax = 2;
    const int WaterTempIndexMax = 2;
    const int TimeIndexMax = 3;
    /// <summary>
    /// The season arrows wrap between SeasonMinTypeA and SeasonMaxTypeA, giving seasons 0–3.
    /// </summary>
    const int SeasonMaxTypeA = 3;    // paraiso
    const int SeasonMinTypeA = 0;
    const int SeasonMaxTypeB = 2;    // tundera
    const int SeasonMinTypeB = 0;
    const int SeasonMaxTypeC = 3;    // swamu
    const int SeasonMinTypeC = 2;

    private int mWeatherIndex;
    private int mSeasonIndex;
    private int mWaterTempIndex;
    private int mTimeIndex;

    /// <summary>
    /// This property only has a setter, and the value is used unchecked as a row of TimeSettingTbl
    /// and TimeTbl, so it must be 0–3 before the next Update.
    /// </summary>
    public int TimeIndex
    {
        set { mTimeIndex = value; }
    }

    [SerializeField]
    GameObject m_StageSelectGUI;
    [SerializeField]
    AutoTextSetter m_SeasonText;
    [SerializeField]
    AutoTextSetter m_WeatherText;
    [SerializeField]
    AutoTextSetter m_WaterTempText;
    [SerializeField]
    Text m_TimeText;
    [SerializeField]
    FreeFishingInitTransTbl m_FreeFishingTransInfoTbl;
    [SerializeField]
    GameObject m_SettingGUI;
    [SerializeField]
    GameObject m_ItemPurchaseGUI;
    [SerializeField]
    GameObject m_SelectFishKindGUI;

    [SerializeField]
    tk2dSprite mSelectStageName = null;

    [Header("魚情報")]
    [SerializeField]
    private TargetFishDisplay[] m_FishInfo;

    [Header("天気アイコン")]
    [SerializeField]
    tk2dSprite m_WeatherIcon;

    [Header("リワードアイコン")]
    [SerializeField]
    GameObject[] m_RewardIcon;

    // fish_icon_l_05.png
    private const string FishSpriteName = "fish_icon_l_";

    private string[] mSelectStageFileName = new string[] {
        "menu_field_thunder_",      // 雷神牙
        "menu_field_circle_",       // 環状貯水池
        "menu_field_north_",        // 北海
        "menu_field_lake_",         // 砂漠C
        "menu_field_south_",        // 南海
        "menu_field_red_",
        "menu_field_red_",
        "menu_field_red_",
        "menu_field_red_",
        "menu_field_red_",
    };

    /// <summary>
    /// One best-catch slot set up in the Inspector; UpdateQuestUI fills slot i from entry i of the
    /// current course's size ranking.
    /// </summary>
    [Serializable]
    class TargetFishDisplay
    {
        [SerializeField]
        [Header("魚の画像")]
        public tk2dSprite m_FishSprite;

        [Header("魚の名前")]
        [SerializeField]
        public AutoTextSetter m_FishName;

        [SerializeField]
        [Header("重さ")]
        public Text m_Weight;

        [SerializeField]
        [Header("長さ")]
        public Text m_Length;

        [SerializeField]
        [Header("データがない時のテキスト")]
        public Text m_NoData;

        [SerializeField]
        [Header("ユニット,その他")]
        public GameObject[] m_Common;

        /// <summary>
        /// Null entries in m_Common are skipped, so empty Inspector slots are tolerated.
        /// </summary>
        public void CommonSetActive(bool Active)
        {
            for (int i = 0; i < m_Common.Length; i++)
                if (m_Common[i])
                    m_Common[i].SetActive(Active);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Saved conditions are restored only when the course equals the one stored by
        // GoFishingPress; otherwise the defaults set by OnEnable, which runs before Start, stay.
        if (Singleton<GameManager>.Instance.getCourseType() ==
            Singleton<GameManager>.Instance.getPreCourseType())
        {
            GameManager.FreeFishingInfo freeFishingInfo = Singleton<GameManager>.Instance.GetFreeFishingInfo();

            // This finds the slot whose start hour matches the saved one; if none matches,
            // mTimeIndex keeps the 0 from OnEnable. Slot 2 ends at 18 and slot 3 starts at 18, so
            // a saved start of 18 maps to slot 3.
            for (int i = 0; i < 4; i++)
            {
                if (TimeSettingTbl[i, 0] == freeFishingInfo.startTimeHour)
                {
                    mTimeIndex = i;
                    break;
                }
            }

            // The enum values become indices unchanged, the reverse of the casts in
            // FreeFishingInfoUpdate.
            mSeasonIndex = (int)freeFishingInfo.season;
            mWeatherIndex = (int)freeFishingInfo.weather;
            mWaterTempIndex = (int)freeFishingInfo.waterTemperature;

            FreeFishingInfoUpdate();
        }
    }

    void OnEnable()
    {
        // Every re-enable starts from season 0, the first time slot, weather 0 and water
        // temperature 1. Start does not run again, so later visits don't restore saved conditions.
        mSeasonIndex = 0;
        mTimeIndex = 0;
        mWeatherIndex = 0;
        mWaterTempIndex = 1;
        TextUpdate();
        // The best-catch panel is refreshed only here, on enable.
        UpdateQuestUI();
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, so the text and GameManager follow any button change without the
        // button handlers calling these methods themselves.
        TextUpdate();
        FreeFishingInfoUpdate();

        // 動画広告
        if (AdmobRewardManager.Instance.IsLode)
        {
            // The reward icons mirror AdmobRewardManager.Instance.IsLode each frame.
            for (int i = 0; i < m_RewardIcon.Length; i++)
                m_RewardIcon[i].SetActive(true);
        }
        else
        {
            for (int i = 0; i < m_RewardIcon.Length; i++)
                m_RewardIcon[i].SetActive(false);
        }
    }


    /// <summary>
    /// フリー釣りゲームの情報をアップデートする
    /// </summary>
    private void FreeFishingInfoUpdate()
    {
        // A new FreeFishingInfo is built on each call, so the minutes are zero and nothing from
        // the previous one is kept.
        GameManager.FreeFishingInfo freeFishingInfo = new GameManager.FreeFishingInfo();

        freeFishingInfo.startTimeHour = TimeSettingTbl[mTimeIndex, 0];
        freeFishingInfo.endTimeHour = TimeSettingTbl[mTimeIndex, 1];
        freeFishingInfo.startTimeMinute = 0;
        freeFishingInfo.endTimeMinute = 0;

        freeFishingInfo.season = (GameManager.Season)mSeasonIndex;
        freeFishingInfo.weather = (GameManager.Weather)mWeatherIndex;
        freeFishingInfo.waterTemperature = (GameManager.WaterTemperatureType)mWaterTempIndex;

        int Course = (int)Singleton<GameManager>.Instance.getCourseType();
        // Integer Random.Range excludes its upper bound, giving 0–8, so the course's initPosition
        // and initRotation arrays need at least nine entries; sharing the index keeps position and
        // rotation paired. Because Update calls this every frame, the spot is re-rolled each
        // frame, and the final call in GoFishingPress decides it.
        int rand = UnityEngine.Random.Range(0, 9);
        freeFishingInfo.initPosition = m_FreeFishingTransInfoTbl.getFreeFishingTransInfo(Course).initPosition[rand];
        freeFishingInfo.initRotation = m_FreeFishingTransInfoTbl.getFreeFishingTransInfo(Course).initRotation[rand];


        Singleton<GameManager>.Instance.SetFreeFishingInfo(freeFishingInfo);
    }

    private void TextUpdate()
    {
        // D2 pads to two digits, so weather 1 gives mission/weather_01 and icon_wether_l_01.
        m_WeatherText.setTextFileName("mission/weather_" + mWeatherIndex.ToString("D2"));
        m_WeatherIcon.SetSprite("icon_wether_l_" + mWeatherIndex.ToString("D2"));
        // Season and water temperature show the line of their index in their own file.
        m_SeasonText.setTextFileName("mission/season", mSeasonIndex);
        m_WaterTempText.setTextFileName("mission/water_temperature", mWaterTempIndex);

        m_TimeText.text = TimeTbl[mTimeIndex];
    }

    private void RandomButtonPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        // Integer Random.Range excludes its maximum, so season and time get 0–3 and weather and
        // water temperature get 0–2, matching the arrow ranges.
        mSeasonIndex = UnityEngine.Random.Range(0, 4);
        mTimeIndex = UnityEngine.Random.Range(0, 4);
        mWeatherIndex = UnityEngine.Random.Range(0, 3);
        mWaterTempIndex = UnityEngine.Random.Range(0, 3);
    }



    public void GoFishingPress()
    {
        FreeFishingInfoUpdate();

        // Storing the course here is what lets Start restore these conditions the next time this
        // screen opens for the same course.
        Singleton<GameManager>.Instance.setPreCourseType(Singleton<GameManager>.Instance.getCourseType());
        GoogleAnalyticsV3.instance.LogEvent("SURVIVAL", Singleton<GameManager>.Instance.getCourseType().ToString() + " Time:" + Singleton<GameManager>.Instance.TimeActiveZone, "Label", 0);
        Singleton<GameManager>.Instance.LoadGameScene();
    }

    private void OpenSettingGUI()
    {
        Singleton<GameGUIManager>.Instance.PressFishingGo();
    }

    private void SeasonLeftPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        // This wraps around, so going below 0 jumps to 3; the right arrow takes 3 back to 0.
        mSeasonIndex--;
        if (mSeasonIndex < 0)
        { mSeasonIndex = SeasonMaxTypeA; }
    }
    private void SeasonRightPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mSeasonIndex++;
        if (mSeasonIndex > SeasonMaxTypeA)
        { mSeasonIndex = SeasonMinTypeA; }
    }

    private void WeatherLeftPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mWeatherIndex--;
        if (mWeatherIndex < 0)
        {
            mWeatherIndex = WeatherIndexMax;
        }
    }

    private void WeatherRightPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mWeatherIndex++;
        if (mWeatherIndex > WeatherIndexMax)
        {
            mWeatherIndex = 0;
        }
    }

    private void TimeLeftPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mTimeIndex--;
        if (mTimeIndex < 0)
        {
            mTimeIndex = TimeIndexMax;
        }
    }

    private void TimeRightPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mTimeIndex++;
        if (mTimeIndex > TimeIndexMax)
        {
            mTimeIndex = 0;
        }
    }

    private void WaterTempRightPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mWaterTempIndex--;
        if (mWaterTempIndex < 0)
        {
            mWaterTempIndex = WaterTempIndexMax;
        }
    }

    private void WaterTempLeftPress()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        mWaterTempIndex++;
        if (mWaterTempIndex > WaterTempIndexMax)
        {
            mWaterTempIndex = 0;
        }
    }

    private void ClosseConditionSelectGUI()
    {

        Singleton<SoundManager>.Instance.PlaySE("seCancel");
        // Deactivating this object means the next opening goes through OnEnable, which resets the
        // selection.
        this.gameObject.SetActive(false);
        m_StageSelectGUI.SetActive(true);
    }

    private void UpdateQuestUI()
    {
        for (int i = 0; i < m_FishInfo.Length; i++)
        {
            // Ranking entry i is read for each fish slot i, so FishSizeRankingList needs at least
            // m_FishInfo.Length entries.
            int Course = (int)Singleton<GameManager>.Instance.getCourseType();
            int FishNum = (int)Singleton<GameManager>.Instance.PlayerData.StageFishRanks[Course].FishSizeRankingList[i].Fish;

            // データがない時はその項目は非表示に
            bool HasRecord = (FishNum < SaveData.PlayerData.FishKindNum);

            // A fish number at or above FishKindNum counts as no record. The same flag hides the
            // record widgets and shows m_NoData, so only one of the two is visible.
            m_FishInfo[i].m_FishName.gameObject.SetActive(HasRecord);
            m_FishInfo[i].m_FishSprite.gameObject.SetActive(HasRecord);
            m_FishInfo[i].m_Length.gameObject.SetActive(HasRecord);
            m_FishInfo[i].m_Weight.gameObject.SetActive(HasRecord);
            m_FishInfo[i].CommonSetActive(HasRecord);
            m_FishInfo[i].m_NoData.gameObject.SetActive(!HasRecord);

            if (!HasRecord) continue;

            // Fish 5 gives the sprite fish_icon_l_05. Weight and length use F2, so 3.456 shows as
            // 3.46.
            m_FishInfo[i].m_FishSprite.SetSprite(FishSpriteName + ((int)Singleton<GameManager>.Instance.PlayerData.StageFishRanks[Course].FishSizeRankingList[i].Fish).ToString("D2"));
            m_FishInfo[i].m_FishName.LoadText((int)Singleton<GameManager>.Instance.PlayerData.StageFishRanks[Course].FishSizeRankingList[i].Fish);
            m_FishInfo[i].m_Weight.text = Singleton<GameManager>.Instance.PlayerData.StageFishRanks[Course].FishSizeRankingList[i].USAFishWeight.ToString("F2");
            m_FishInfo[i].m_Length.text = Singleton<GameManager>.Instance.PlayerData.StageFishRanks[Course].FishSizeRankingList[i].USAFishLength.ToString("F2");
        }
    }
}
