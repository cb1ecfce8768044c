/*
 * Fills one tile of a mission or course list with tk2d sprites and UI texts, built from
 * GameManager progress data and the sprite-name prefixes in DefineTable. OnEnable and
 * ChangeMission choose a builder: SurvivalCourseSetting for free-fishing courses, CourseSetting
 * for other courses, or, for missions, MissionSetting, which draws the theme icons, level badge
 * and coin text and then calls MissionIconSetting for the lock and clear/new marks. Every builder
 * reads m_MissionIndex, so the index must be set through ChangeMission or MissionIndex before a
 * rebuild. In mission mode, Update reads the star count every frame and shows either the star row
 * or the first-clear reward icon. Most sprite names join a prefix with a zero-padded number, for
 * example prefix + "07" for fish type 7.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attached to each tile object. Nearly every serialized reference is used without a null check, so
/// the prefab must fill them all; m_LockIcon is the one optional field.
/// </summary>
public class MissionInfoSetting : MonoBehaviour {
    [System.Serializable]
    class MissionTheme {
        [SerializeField]
        [Header("テーマ画像")]
        tk2dSprite[] m_ThemeIcon;

        /// <summary>
        /// Returns the serialized array itself, so callers switch on and re-sprite its elements in
        /// place.
        /// </summary>
        public tk2dSprite[] ThemeIcon { get { return m_ThemeIcon; } }
    }


    /// <summary>
    /// Shows "icon_crear" or "icon_new", or is hidden. It is always hidden while the mission lock
    /// is visible.
    /// </summary>
    [SerializeField]
    [Header("状態アイコン")]
    tk2dSprite m_StateIcon;

    /// <summary>
    /// Optional. When null, all lock handling is skipped and the state icon depends only on stars
    /// and first play.
    /// </summary>
    [SerializeField]
    [Header("ロック画像")]
    tk2dSprite m_LockIcon;

    /// <summary>
    /// Star i is lit when the star count is greater than i.
    /// </summary>
    [SerializeField]
    [Header("星アイコン画像")]
    tk2dSprite[] m_StarIcon;

    /// <summary>
    /// Shows "missions_boss" for boss missions, and "missions_lv" plus the two-digit index for the
    /// rest.
    /// </summary>
    [SerializeField]
    [Header("レベルアイコン画像")]
    tk2dSprite m_LevelIcon;

    /// <summary>
    /// Visible only while the mission has zero stars, as toggled by Update.
    /// </summary>
    [Header("最初のクリア時の報酬アイコン")]
    [SerializeField]
    GameObject m_FirstClearIcon;

    /// <summary>
    /// Gets the mission's CoinNum on every MissionSetting call.
    /// </summary>
    [Header("最初のクリア時の報酬テキスト")]
    [SerializeField]
    Text m_FirstClearCoinText;

    /// <summary>
    /// Indexed by condition type at positions 0, 2, 3, 4, 6, 8 and 9, so it needs at least ten
    /// entries once those layouts occur.
    /// </summary>
    [Header("テーマの種類ごとの画像")]
    [SerializeField]
    MissionTheme[] m_MissionTheme;

    /// <summary>
    /// Positions 0 to 2 hold the two-fish and/or layouts used when a condition names more than one
    /// target fish.
    /// </summary>
    [Header("その他のテーマの種類毎の画像")]
    [SerializeField]
    MissionTheme[] m_OtherMissionTheme;

    /// <summary>
    /// Only element 0 is used: icon 0 for the course picture and icon 1 for the survival level
    /// badge.
    /// </summary>
    [SerializeField]
    [Header("コースだった場合")]
    MissionTheme[] m_CourseTheme;

    /// <summary>
    /// Course lock overlay, used by both course builders.
    /// </summary>
    [SerializeField]
    [Header("ロック画像(コース用)")]
    GameObject m_LockIcon_Course;

    /// <summary>
    /// Holds the survival release level as a number. CourseSetting clears it so that only the
    /// loaded string shows.
    /// </summary>
    [SerializeField]
    [Header("ロックLvテキスト(数のみ)")]
    Text m_LockTextIcon;

    /// <summary>
    /// Text loaded by key in CourseSetting for a locked normal course.
    /// </summary>
    [SerializeField]
    [Header("ロックLvテキスト")]
    AutoTextSetter m_LockTextStringIcon;

    /// <summary>
    /// Switched on for a locked survival course and off for a locked normal course.
    /// </summary>
    [SerializeField]
    [Header("ロックLvテキスト(ミッション用)")]
    GameObject m_LockTextStringIcon_Mission;

    [SerializeField]
    [Header("時間アイコン画像")]
    tk2dSprite m_TimeIcon;

    /// <summary>
    /// Shared key into the mission and VS tables, course segments, release flags and the survival
    /// order. In MissionIconSetting, index 0 is never shown locked.
    /// </summary>
    [Header("ミッション番号")]
    [SerializeField]
    int m_MissionIndex = 0;

    /// <summary>
    /// In mission mode, makes OnEnable run the full MissionSetting instead of only the lock and
    /// state refresh.
    /// </summary>
    [SerializeField]
    [Header("テストモード切り替え")]
    bool m_Test = false;

    /// <summary>
    /// When true, the tile shows a course: Update returns at once and the mission builders are not
    /// reached.
    /// </summary>
    [Header("コースモード切り替え")]
    [SerializeField]
    bool m_IsCourseMode = false;


    /// <summary>
    /// Index 0 is chosen when the condition is AND and index 1 otherwise. The result is appended to
    /// MissionIcon_GramIcon.
    /// </summary>
    readonly string[] AndOr = { "and", "or" };

    /// <summary>
    /// Indexed by necessarySizeType cast to int, so that enum must stay within 0 to 3 for this
    /// lookup.
    /// </summary>
    readonly string[] SizeString = { "monster", "big", "middle", "small" };
    /// <summary>
    /// Holds -1 until SurvivalCourseSetting stores the course's time number. It is public so other
    /// code can read the chosen time.
    /// </summary>
    [System.NonSerialized]
    public int TimeZone = -1;

    // Use this for initialization
    void OnEnable() {
        //コースモードはすみ込みする
        if (m_IsCourseMode == true) {

            // Courses are rebuilt on every enable. Outside test mode a mission tile only refreshes
            // its lock and state icons here, and keeps the theme icons from its last
            // MissionSetting call.
            if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing) {
                SurvivalCourseSetting();
            } else {

                CourseSetting();
            }
        } else {

            if (m_Test == true) {
                MissionSetting();
            } else {
                MissionIconSetting();
            }
        }
    }

    /// <summary>
    /// Stores the new index first, because every builder below reads m_MissionIndex.
    /// </summary>
    public void ChangeMission(int num) {
        m_MissionIndex = num;

        if (m_IsCourseMode == true) {
            if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing) {
                SurvivalCourseSetting();
            } else {

                CourseSetting();
            }
        } else {

            // An inactive tile is enabled first. Outside test mode its OnEnable runs only
            // MissionIconSetting, so the theme icons are rebuilt here as well.
            if (gameObject.activeInHierarchy == true) {
                MissionSetting();
            } else {

                gameObject.SetActive(true);
                MissionSetting();
            }
        }
    }

    /// <summary>
    /// ミッションアイコンのセット
    /// </summary>
    public void MissionIconSetting() {
        // The lock shows only for a non-zero index whose course is not yet released in the current
        // status. In any status other than Mission or VS, the lock keeps its previous state.
        if (m_LockIcon != null) {
            if (m_MissionIndex != 0) {
                if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission) {
                    if (Singleton<GameManager>.Instance.isCourseRelease(Singleton<GameManager>.Instance.getCourseType(), m_MissionIndex) == true) {
                        m_LockIcon.gameObject.SetActive(false);
                    } else {

                        m_LockIcon.gameObject.SetActive(true);
                    }
                } else if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS) {
                    if (Singleton<GameManager>.Instance.isCourseRelease_VS(Singleton<GameManager>.Instance.getCourseType(), m_MissionIndex) == true) {
                        m_LockIcon.gameObject.SetActive(false);
                    } else {

                        m_LockIcon.gameObject.SetActive(true);
                    }
                }
            } else {
                m_LockIcon.gameObject.SetActive(false);
            }
        }

        // Stars come from the Mission table when the status is Mission, and from the VS table for
        // every other status.
        int starNum = 0;
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission) {
            starNum = Singleton<GameManager>.Instance.getStarNum(Singleton<GameManager>.Instance.getCourseType(), m_MissionIndex);
        } else {
            starNum = Singleton<GameManager>.Instance.getStarNum_VS(Singleton<GameManager>.Instance.getCourseType(), m_MissionIndex);
        }

        // Precedence: a visible lock hides the state icon; otherwise any star gives "icon_crear";
        // otherwise a mission never played gives "icon_new"; otherwise the icon is hidden.
        // Example: 0 stars and getOncePlay false → "icon_new".
        if (m_LockIcon != null && m_LockIcon.gameObject.activeSelf == true) {
            m_StateIcon.gameObject.SetActive(false);
        } else {

            if (starNum > 0) {
                m_StateIcon.gameObject.SetActive(true);
                m_StateIcon.SetSprite("icon_crear");
            } else if (Singleton<GameManager>.Instance.getOncePlay(Singleton<GameManager>.Instance.getCourseType(), m_MissionIndex) == false) {
                m_StateIcon.gameObject.SetActive(true);
                m_StateIcon.SetSprite("icon_new");
            } else {
                m_StateIcon.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// ミッションのアイコンのついた情報の設定
    /// </summary>
    void MissionSetting() {

        //まず非アクティブにしておく
        for (int i = 0; i < m_MissionTheme.Length; i++) {

            // Hides every theme sprite first, so only the icons switched on by the chosen branch
            // below are visible.
            for (int j = 0; j < m_MissionTheme[i].ThemeIcon.Length; j++) {
                m_MissionTheme[i].ThemeIcon[j].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < m_OtherMissionTheme.Length; i++) {

            for (int j = 0; j < m_OtherMissionTheme[i].ThemeIcon.Length; j++) {
                m_OtherMissionTheme[i].ThemeIcon[j].gameObject.SetActive(false);
            }
        }
        // For statuses other than Mission and VS, this mission-table result is the one used.
        MissionInfoTbl.MissionInfo missionInfo = Singleton<GameManager>.Instance.GetMissionInfo(m_MissionIndex);

        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission) {
            missionInfo = Singleton<GameManager>.Instance.GetMissionInfo(m_MissionIndex);
        } else if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS) {
            missionInfo = Singleton<GameManager>.Instance.GetVSInfo(m_MissionIndex);
        }

        // The boss check uses conditionType, so a boss mission gets the boss badge even when it is
        // also a VS mission.
        if (missionInfo.conditionType == GameManager.ConditionType.BossMission) {//ボスだったら
            m_LevelIcon.SetSprite("missions_boss");
        } else {//ボスじゃなかったら

            // Example: index 3 → "missions_lv03".
            m_LevelIcon.SetSprite("missions_lv" + MissionIndex.ToString("D2"));
        }

        //NPC戦国大会だったら
        if (missionInfo.missionType == GameManager.MissionType.VS_Mission) {
            // A VS mission skips the whole condition switch. Only icon 0 of slot 9 is shown, as
            // the VS prefix plus the first NPC's actor number in two digits; for example, actor 4
            // gives prefix + "04".
            m_MissionTheme[9].ThemeIcon[0].gameObject.SetActive(true);
            m_MissionTheme[9].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_Vs + missionInfo.npcDataNum[0].npcActorNum.ToString("D2"));
        } else {

        //ここからテーマごとの画像セット
        switch (missionInfo.conditionType) {

            case GameManager.ConditionType.Solo_FishNum:
                // The two-fish layout needs both a set fishConditionType and at least two targets.
                // Its four icons are fish A, fish B, the and/or mark and the count; the count is
                // not raised to 1 here.
                if (missionInfo.fishConditionType != GameManager.FishConditionType.Null && missionInfo.targetFishName.Length > 1) {
                    for (int i = 0; i < m_OtherMissionTheme[0].ThemeIcon.Length; i++) {
                        m_OtherMissionTheme[0].ThemeIcon[i].gameObject.SetActive(true);
                    }
                    string andOrSprite = (int)missionInfo.fishConditionType == (int)GameManager.FishConditionType.AND ? AndOr[0] : AndOr[1];

                    m_OtherMissionTheme[0].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                    m_OtherMissionTheme[0].ThemeIcon[1].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[1]).ToString("D2"));
                    m_OtherMissionTheme[0].ThemeIcon[2].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_GramIcon + andOrSprite);
                    m_OtherMissionTheme[0].ThemeIcon[3].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_CrossNum + missionInfo.necessaryFishNum.ToString());

                } else {

                    // The single-fish layout turns on all of slot 0 and then hides icon 2, which
                    // this condition does not use.
                    for (int i = 0; i < m_MissionTheme[0].ThemeIcon.Length; i++) {
                        m_MissionTheme[0].ThemeIcon[i].gameObject.SetActive(true);
                    }
                    m_MissionTheme[0].ThemeIcon[2].gameObject.SetActive(false);


                    // The generic "_a" fish is the default and is overwritten when a specific fish
                    // is set.
                    m_MissionTheme[0].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + "_a");

                    if (missionInfo.targetFishName[0] != FishManager.FishType.Any) {
                        m_MissionTheme[0].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                    }
                    // A count of 0 is shown as 1, so necessaryFishNum 0 puts CrossNum + "1".
                    int necessaryFishNum = missionInfo.necessaryFishNum == 0 ? 1 : missionInfo.necessaryFishNum;
                    m_MissionTheme[0].ThemeIcon[1].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_CrossNum + necessaryFishNum.ToString());
                }
                break;

            case GameManager.ConditionType.Solo_FishNumKide:
                // Same as Solo_FishNum, except that the single-fish layout keeps icon 2 visible.
                if (missionInfo.fishConditionType != GameManager.FishConditionType.Null && missionInfo.targetFishName.Length > 1) {
                    for (int i = 0; i < m_OtherMissionTheme[0].ThemeIcon.Length; i++) {
                        m_OtherMissionTheme[0].ThemeIcon[i].gameObject.SetActive(true);
                    }
                    string andOrSprite = (int)missionInfo.fishConditionType == (int)GameManager.FishConditionType.AND ? AndOr[0] : AndOr[1];

                    m_OtherMissionTheme[0].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                    m_OtherMissionTheme[0].ThemeIcon[1].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[1]).ToString("D2"));
                    m_OtherMissionTheme[0].ThemeIcon[2].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_GramIcon + andOrSprite);
                    m_OtherMissionTheme[0].ThemeIcon[3].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_CrossNum + missionInfo.necessaryFishNum.ToString());
                } else {

                    for (int i = 0; i < m_MissionTheme[0].ThemeIcon.Length; i++) {
                        m_MissionTheme[0].ThemeIcon[i].gameObject.SetActive(true);
                    }

                    if (missionInfo.targetFishName[0] == FishManager.FishType.Any) {
                        m_MissionTheme[0].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + "_a");
                    } else {

                        m_MissionTheme[0].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                    }
                    int necessaryFishNum = missionInfo.necessaryFishNum == 0 ? 1 : missionInfo.necessaryFishNum;
                    m_MissionTheme[0].ThemeIcon[1].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_CrossNum + necessaryFishNum.ToString());
                }
                break;

            case GameManager.ConditionType.Solo_FishTotalWeigtht:
                // Slot 2: icon 0 is the fish, with "_c" for any fish; icon 2 is the total weight.
                // Icon 1 keeps its prefab sprite.
                for (int i = 0; i < m_MissionTheme[2].ThemeIcon.Length; i++) {
                    m_MissionTheme[2].ThemeIcon[i].gameObject.SetActive(true);
                }

                if (missionInfo.targetFishName[0] == FishManager.FishType.Any) {
                    m_MissionTheme[2].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + "_c");
                } else {
                    m_MissionTheme[2].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                }

                // Example: fishGrossWeight 3 → GramIcon + "3kg_jp".
                m_MissionTheme[2].ThemeIcon[2].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_GramIcon + missionInfo.fishGrossWeight.ToString() + "kg_jp");
                break;

            case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
                // Slot 3 shows the fish ("_b" for any), the weight each fish must reach, and the
                // required count, which is not raised to 1.
                for (int i = 0; i < m_MissionTheme[3].ThemeIcon.Length; i++) {
                    m_MissionTheme[3].ThemeIcon[i].gameObject.SetActive(true);
                }

                if (missionInfo.targetFishName[0] == FishManager.FishType.Any) {
                    m_MissionTheme[3].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + "_b");
                } else {
                    m_MissionTheme[3].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                }
                m_MissionTheme[3].ThemeIcon[2].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_GramIcon + missionInfo.necessaryFishWeight.ToString() + "kg_jp");
                m_MissionTheme[3].ThemeIcon[3].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_CrossNum + missionInfo.necessaryFishNum.ToString());
                break;

            case GameManager.ConditionType.Solo_FishSize:
                for (int i = 0; i < m_MissionTheme[4].ThemeIcon.Length; i++) {
                    m_MissionTheme[4].ThemeIcon[i].gameObject.SetActive(true);
                }

                // With two targets, the single fish icon is hidden and other-theme 1 is used. Here
                // the and/or mark is icon 1, between the fish at icons 0 and 2, unlike the other
                // two-fish layouts. The length and count icons of slot 4 stay visible in both
                // cases.
                if (missionInfo.fishConditionType != GameManager.FishConditionType.Null && missionInfo.targetFishName.Length > 1) {
                    m_MissionTheme[4].ThemeIcon[0].gameObject.SetActive(false);
                    for (int j = 0; j < m_OtherMissionTheme[1].ThemeIcon.Length; j++) {
                        m_OtherMissionTheme[1].ThemeIcon[j].gameObject.SetActive(true);
                    }

                    string andOrSprite = (int)missionInfo.fishConditionType == (int)GameManager.FishConditionType.AND ? AndOr[0] : AndOr[1];
                    m_OtherMissionTheme[1].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                    m_OtherMissionTheme[1].ThemeIcon[2].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[1]).ToString("D2"));
                    m_OtherMissionTheme[1].ThemeIcon[1].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_GramIcon + andOrSprite);
                } else if (missionInfo.targetFishName[0] == FishManager.FishType.Any) {
                    m_MissionTheme[4].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + "_b");
                } else {

                    m_MissionTheme[4].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                }
                // The length is padded to two digits, so 5 → SizeIcon + "05cm_jp".
                m_MissionTheme[4].ThemeIcon[2].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_SizeIcon + missionInfo.necessaryFishLength.ToString("D2") + "cm_jp");
                // A required count of 0 is shown as ×1, as for the fish-count missions.
                m_MissionTheme[4].ThemeIcon[1].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_CrossNum + (missionInfo.necessaryFishNum == 0 ? 1 : missionInfo.necessaryFishNum).ToString());
                break;

            case GameManager.ConditionType.BossMission:
                // Slot 6 gets only the boss fish sprite; its other icons keep their prefab
                // sprites.
                for (int i = 0; i < m_MissionTheme[6].ThemeIcon.Length; i++) {
                    m_MissionTheme[6].ThemeIcon[i].gameObject.SetActive(true);
                }
                m_MissionTheme[6].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));

                break;

            case GameManager.ConditionType.Solo_FishSizeType:
                // The size-category layout uses other-theme 2 for two fish, or slot 8 for one
                // fish. In the single-fish case the category name comes from SizeString, for
                // example value 1 → SizeIcon + "big".
                if (missionInfo.fishConditionType != GameManager.FishConditionType.Null && missionInfo.targetFishName.Length > 1) {
                    for (int i = 0; i < m_OtherMissionTheme[2].ThemeIcon.Length; i++) {
                        m_OtherMissionTheme[2].ThemeIcon[i].gameObject.SetActive(true);
                    }
                    string andOrSprite = (int)missionInfo.fishConditionType == (int)GameManager.FishConditionType.AND ? AndOr[0] : AndOr[1];

                    m_OtherMissionTheme[2].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                    m_OtherMissionTheme[2].ThemeIcon[1].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[1]).ToString("D2"));
                    m_OtherMissionTheme[2].ThemeIcon[2].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_GramIcon + andOrSprite);
                } else {

                    for (int i = 0; i < m_MissionTheme[8].ThemeIcon.Length; i++) {
                        m_MissionTheme[8].ThemeIcon[i].gameObject.SetActive(true);
                    }

                    if (missionInfo.targetFishName[0] == FishManager.FishType.Any) {
                        m_MissionTheme[8].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + "_b");
                    } else {
                        m_MissionTheme[8].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_FishIcon + ((int)missionInfo.targetFishName[0]).ToString("D2"));
                    }
                    m_MissionTheme[8].ThemeIcon[1].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_SizeIcon + SizeString[(int)missionInfo.necessarySizeType]);

                    m_MissionTheme[8].ThemeIcon[2].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_CrossNum + missionInfo.necessaryFishNum.ToString());
                }

                break;

            case GameManager.ConditionType.TreasureBox:
                // Slot 9 shows the required count on icon 1; icon 0 keeps its prefab sprite.
                for (int i = 0; i < m_MissionTheme[9].ThemeIcon.Length; i++) {
                    m_MissionTheme[9].ThemeIcon[i].gameObject.SetActive(true);
                }
                m_MissionTheme[9].ThemeIcon[1].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.MissionIcon_CrossNum + missionInfo.necessaryFishNum.ToString());

                break;
        }
        }
        // Runs for every mission, VS or not, after the theme icons are set.
        m_FirstClearCoinText.text = missionInfo.CoinNum.ToString();

        // Called last, so the lock and state icons use the same index as the theme just drawn.
        MissionIconSetting();

    }


    /// <summary>
    /// コースのアイコンのついた情報の設定
    /// </summary>
    public void CourseSetting() {
        //コースに書かれている番号を参照
        m_CourseTheme[0].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.CourseSelect_CourseIcon + Singleton_Data<CourseSegmentManager>.Instance.SegmentNumber[m_MissionIndex].ToString("D2"));
        // A normal course shows no level badge. Icon 0 takes the course picture named by the
        // segment number of this index.
        m_CourseTheme[0].ThemeIcon[1].gameObject.SetActive(false);

        // A locked course clears the number text and loads the key "common/need_mission_HR_" plus
        // the two-digit segment number; for example, segment 2 gives "…_HR_02". The mission-lock
        // string is hidden.
        if (Singleton<GameManager>.Instance.CourseReleaseFlag[m_MissionIndex] == false) {
            m_LockIcon_Course.SetActive(true);
            m_LockTextIcon.text = string.Empty;
            m_LockTextStringIcon.LoadText(0, "common/need_mission_HR_" + Singleton_Data<CourseSegmentManager>.Instance.SegmentNumber[m_MissionIndex].ToString("D2"));
            m_LockTextStringIcon_Mission.SetActive(false);
        } else {
            m_LockIcon_Course.SetActive(false);
        }
    }

    /// <summary>
    /// コースのアイコンのついた情報の設定
    /// </summary>
    public void SurvivalCourseSetting() {
        //コースに書かれている番号を参照
        int courseNum = (int)Singleton<GameManager>.Instance.MapExcelData.SurvivalCourseOrder[m_MissionIndex].Course;
        // The time number is also stored in TimeZone for readers outside this class.
        TimeZone = Singleton<GameManager>.Instance.MapExcelData.SurvivalCourseOrder[m_MissionIndex].TimeNum;
        // Example: course 3 with time 1 → CourseSelect_CourseIcon + "03_01".
        m_CourseTheme[0].ThemeIcon[0].SetSprite(Singleton<DefineTable>.Instance.MenuParameter.CourseSelect_CourseIcon + courseNum.ToString("D2") + "_" + TimeZone.ToString("D2"));
        // The badge number is 1-based: index 0 → "survival_lv01".
        m_CourseTheme[0].ThemeIcon[1].SetSprite("survival_lv" + (m_MissionIndex + 1).ToString("D2"));

        // Stays locked while the release level is above the player's total stage points. If they
        // are equal, the course is unlocked; for example, level 10 with 10 points unlocks it.
        if (Singleton<GameManager>.Instance.MapExcelData.SurvivalCourseOrder[m_MissionIndex].ReleaseLevel > Singleton<GameManager>.Instance.getStageTotalPoint()) {
            m_LockTextStringIcon_Mission.SetActive(true);
            m_LockIcon_Course.SetActive(true);
            m_LockTextIcon.text = Singleton<GameManager>.Instance.MapExcelData.SurvivalCourseOrder[m_MissionIndex].ReleaseLevel.ToString();
        } else {
            m_LockIcon_Course.SetActive(false);
        }
    }

    /// <summary>
    /// 星の設定
    /// </summary>
    public void SetStar() {
        //音柱とVSの判定で場合分け
        int starNum = 0;
        // Uses the same star source as MissionIconSetting: the Mission table only in Mission
        // status, otherwise the VS table.
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission) {
            starNum = Singleton<GameManager>.Instance.getStarNum(Singleton<GameManager>.Instance.getCourseType(), m_MissionIndex);
        } else {
            starNum = Singleton<GameManager>.Instance.getStarNum_VS(Singleton<GameManager>.Instance.getCourseType(), m_MissionIndex);
        }

        // Sets sprites without changing visibility. Example: 2 stars and 3 icons → on, on, off.
        for (int i = 0; i < m_StarIcon.Length; i++) {
            if (starNum > i) {
                m_StarIcon[i].SetSprite("e_star_on");
            } else {
                m_StarIcon[i].SetSprite("e_star_off");
            }
        }
    }

    // Update is called once per frame
    void Update() {
        // Course tiles have no stars or first-clear reward, so they skip the per-frame check.
        if (m_IsCourseMode == true) {
            return;
        }
        //音柱とVSの判定で場合分け
        int starNum = 0;
        // Polled every frame, so stars earned while the tile is visible appear without a rebuild.
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission) {
            starNum = Singleton<GameManager>.Instance.getStarNum(Singleton<GameManager>.Instance.getCourseType(), m_MissionIndex);
        } else {
            starNum = Singleton<GameManager>.Instance.getStarNum_VS(Singleton<GameManager>.Instance.getCourseType(), m_MissionIndex);
        }

        // Any star hides the first-clear reward and shows the full star row, with lit and unlit
        // stars.
        if (starNum != 0) {
            m_FirstClearIcon.SetActive(false);

            for (int i = 0; i < m_StarIcon.Length; i++) {
                m_StarIcon[i].gameObject.SetActive(true);
                if (starNum > i) {
                    m_StarIcon[i].SetSprite("e_star_on");
                } else {
                    m_StarIcon[i].SetSprite("e_star_off");
                }
            }
        } else {

            // With no stars, the row is hidden and the first-clear reward icon is shown in its
            // place.
            for (int i = 0; i < m_StarIcon.Length; i++) {
                m_StarIcon[i].gameObject.SetActive(false);
            }
            m_FirstClearIcon.SetActive(true);
        }
    }


    /// <summary>
    /// Setting this only stores the index and draws nothing. ChangeMission or a re-enable is needed
    /// to redraw. MissionSetting also reads it for the level badge.
    /// </summary>
    public int MissionIndex {
        get { return m_MissionIndex; }
        set { m_MissionIndex = value; }
    }
}
