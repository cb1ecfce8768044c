/*
 * Shows the daily login bonus. Start copies DrawLogInBonusFlag and caches the got-marker of each
 * of seven day icons. The first Update in the main menu with that copy set asks NCMBEventManager
 * for the bonus time and starts WaitConnectionBonus. If the network is ready and dayNum is
 * positive, that coroutine grants the day's item or coins from a seven-day cycle, advances
 * EventBonusNum, saves and opens the item log. OKPush1 then switches to the login bonus panel, and
 * OKPush2 closes it and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyBonusGUI : MonoBehaviour
{
    [Header("=================/警告※動かすとハングする可能性あり/==================")]
    [SerializeField] GameObject m_TodayItemIcon;
    [SerializeField] GameObject[] m_DailyItemIcons;
    [SerializeField] GameObject m_ItemLog;
    [SerializeField] GameObject m_LogInBonus;
    [SerializeField] GameObject m_Filter;
    [SerializeField] ItemInfoTbl m_ItemInfoTbl;
    [Header("=======================================================================")]

    [Header("=================/もらえるアイテムのステータス/==================")]
    [SerializeField,Header("もらえる数")] int m_ItemGetNum;


    /// <summary>
    /// There are seven slots, one per day of the cycle, indexed by EventBonusNum % 7. Start fills
    /// them from m_DailyItemIcons, which needs at least seven entries, each with an
    /// ItemFrame/GetFrame child.
    /// </summary>
    GameObject[] m_ItemGetLogo = new GameObject[7];
    /// <summary>
    /// The item type for each day of the cycle; a value at or above the item table's key count
    /// means coins instead of an item.
    /// </summary>
    public int[] m_ItemType = new int[7];

    // データ関連定数
    const string ItemIconName = "ItemIcon";
    const string ItemFrameName = "ItemFrame";
    const string CoinIconName = "CoinIcon";
    const string ItemNumName = "ItemNum";
    const string ItemIconSpriteName = "item_icon";
    const string GetFrameName = "GetFrame";

    /// <summary>
    /// The quantity and coin labels have five entries read at m_ItemGetNum - 1, so m_ItemGetNum
    /// must be 1–5.
    /// </summary>
    readonly System.Collections.ObjectModel.ReadOnlyCollection<string> ItemNumNameArray =
        Array.AsReadOnly(new string[] { "×1", "×2", "×3", "×4", "×5" });
    readonly System.Collections.ObjectModel.ReadOnlyCollection<string> coinNumName =
        Array.AsReadOnly(new string[] { "100", "200", "300", "400", "500" });
    readonly System.Collections.ObjectModel.ReadOnlyCollection<string> LanguageCoinName =
        Array.AsReadOnly(new string[] { "コイン", "Coin" });

    readonly System.Collections.ObjectModel.ReadOnlyCollection<string> LanguageName =
    Array.AsReadOnly(new string[] { "Text/jp/common/item_name_", "Text/en/common/item_name_" });
    string textName;
    TextAsset Ttext;

    // ネットワーク
    bool mIsConnectNiftyBonusTime = false;

    /// <summary>
    /// Its table's key count is the boundary between item days and coin days in
    /// WaitConnectionBonus.
    /// </summary>
    public ItemInfoTbl ItemInfoTbl
    {
        get
        {
            return m_ItemInfoTbl;
        }
    }

    // Use this for initialization
    void Start()
    {
        // The flag is copied once here, so the bonus check runs at most once for this instance;
        // Update clears the copy when it fires.
        mIsConnectNiftyBonusTime = Singleton<GameManager>.Instance.DrawLogInBonusFlag;
        for (int i = 0; i < m_ItemGetLogo.Length; i++) { m_ItemGetLogo[i] = m_DailyItemIcons[i].transform.Find(ItemFrameName + "/" + GetFrameName).gameObject; }
    }

    void OKPush1()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        m_ItemLog.SetActive(false);
        m_LogInBonus.SetActive(true);
    }

    void OKPush2()
	{
        Singleton<SoundManager>.Instance.PlaySE("seButton");
        // Clearing the shared flag here marks the bonus as shown; the early exits in
        // WaitConnectionBonus clear it as well.
        Singleton<GameManager>.Instance.DrawLogInBonusFlag = false;
        m_LogInBonus.SetActive(false);
        m_Filter.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // 初回ゲーム起動のフレームで呼ばないと動かない
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.MainMenu && mIsConnectNiftyBonusTime)
        {
            // The copy is cleared before starting, so later frames don't send the request again
            // while the coroutine waits.
            mIsConnectNiftyBonusTime = false;

            // 開始時にここを押すとackタイムアウトが起きていた
            Singleton<NCMBEventManager>.Instance.GetNiftyBonusTime();
            StartCoroutine("WaitConnectionBonus");
        }
    }

    IEnumerator WaitConnectionBonus()
    {
        // This polls once per frame until the sync request finishes.
        while (Singleton<NCMBEventManager>.Instance.IsSyncConnecting())
        {
            yield return null;
        }

        // If the network isn't ready, the bonus is dropped by clearing the flag, and EventBonusNum
        // is left unchanged.
        if (!Singleton<NCMBEventManager>.Instance.IsPreparedNetwork())
        {
            Singleton<GameManager>.Instance.DrawLogInBonusFlag = false;
            yield break;
        }

        // 時間を計測し、データをつくる
        int dayNum = Singleton<NCMBEventManager>.Instance.BonusPassTime(Singleton<GameManager>.Instance.NowDayTime);

        // デバッグフラグによってボーナスタイムを無制限にする
        // デバッグスクリプトがデバッグビルド以外では機能しないため二重にチェック
        bool DebugFlag = Singleton<DebugManager>.Instance.DebugParams.IsDebugInfinityBonus && Debug.isDebugBuild;

        // dayNuｍ が 0 より大きくないとき
        if (dayNum <= 0 && (!DebugFlag))
        {
            // A dayNum of 0 or less without the debug override ends here with nothing granted.
            Singleton<GameManager>.Instance.DrawLogInBonusFlag = false;
            yield break;
        }

		Singleton<GameManager>.Instance.BonusDayTime = Singleton<GameManager>.Instance.NowDayTime;

		// The cycle repeats every seven grants. EventBonusNum 9 gives bonusNum 2, so markers 0–2
		// are shown and m_ItemType[2] is granted.
		int bonusNum = Singleton<GameManager>.Instance.EventBonusNum % 7;
		for (int i = 0; i < (bonusNum + 1); i++)
		{
			m_ItemGetLogo[i].SetActive(true);
		}

        // インフォの項目数より多い場合はコインの配布
        if (m_ItemType[Singleton<GameManager>.Instance.EventBonusNum % 7] >= this.ItemInfoTbl.m_ItemInfoExtend.GetTable().Keys.Count)
        {
            m_TodayItemIcon.transform.parent.Find("Canvas/ItemText").GetComponent<Text>().text = (LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? LanguageCoinName[0] : LanguageCoinName[1]) + "       " + coinNumName[m_ItemGetNum - 1];
            m_TodayItemIcon.transform.Find(ItemIconName).gameObject.SetActive(false);
            m_TodayItemIcon.transform.Find(ItemNumName).gameObject.SetActive(false);
            m_TodayItemIcon.transform.Find("IteｍIconFrame").GetComponent<Renderer>().enabled = false;
            // Coins are m_ItemGetNum × 100, matching the label: m_ItemGetNum 3 shows 300 and adds
            // 300 to Money.
            Singleton<GameManager>.Instance.PlayerData.Money += m_ItemGetNum * 100;
        }
        else
        {
            // In Japanese, item type 4 loads the TextAsset Text/jp/common/item_name_04 from
            // Resources for the name; any other language uses the en path.
            textName = (LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? LanguageName[0] : LanguageName[1]) + m_ItemType[Singleton<GameManager>.Instance.EventBonusNum % 7].ToString("D2");
            Ttext = Resources.Load(textName) as TextAsset;
            m_ItemLog.transform.Find("Canvas/ItemText").GetComponent<Text>().text = Ttext.text + "       " + ItemNumNameArray[m_ItemGetNum - 1];
            m_TodayItemIcon.transform.Find(CoinIconName).gameObject.SetActive(false);
            m_TodayItemIcon.transform.Find(ItemIconName).GetComponent<tk2dSprite>().SetSprite(ItemIconSpriteName + m_ItemType[Singleton<GameManager>.Instance.EventBonusNum % 7].ToString("D2"));
            Singleton<GameManager>.Instance.PlayerData.addItemPossessionNum(m_ItemType[Singleton<GameManager>.Instance.EventBonusNum % 7], m_ItemGetNum);
        }
        Singleton<GameManager>.Instance.BonusDayTime = Singleton<GameManager>.Instance.NowDayTime;
        // Advancing the counter and then saving moves the next grant to the following day of the
        // cycle.
        Singleton<GameManager>.Instance.EventBonusNum++;
        Singleton<GameManager>.Instance.Save();
        m_ItemLog.SetActive(true);
        m_Filter.SetActive(true);
        string bonusStr = string.Empty;
        bonusStr += " bonus";
        bonusStr += bonusNum.ToString();
        // The event label uses the cycle position from before the increment, for example "
        // bonus2".
        GoogleAnalyticsV3.instance.LogEvent("BONUS", bonusStr, "Label", 0);
    }
}
