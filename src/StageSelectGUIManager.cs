/*
 * Drives the stage-select panel for the current game mode. OnEnable picks the rotation GUI and
 * button sprites from GameManager.GameStatus, stores the mode index in mStatusNum, shows only the
 * matching StageThemaInfo panel and fills it through ChangeInfo. Update lets the rotation GUI
 * refresh, then calls ChangeInfo again whenever the course type or TimeZone differs from last
 * frame's stored values. ChangeInfo runs CommonChange and then the filler for the mode, which
 * writes name, counters, description and whether the go or the upgrade button is shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ステージ選択画面のGUIの処理(フリーやミッションなども)
/// </summary>
public class StageSelectGUIManager : MonoBehaviour {

    //==============================================
    //フィールドの各種テキスト
    //==============================================
    [SerializeField][Header("フィールドの名前")]
    private AutoTextSetter[] m_FieldName;
    [SerializeField][Header("フィールドの説明")]
    private AutoTextSetter m_FieldDescription;
    [SerializeField][Header("フィールドの説明Caution")]
    private AutoTextSetter m_FieldCaution;


    //==============================================
    //現在のゲームステータス
    //==============================================
    [SerializeField][Header("ゲームステータス毎の情報")]
    private StageThemaInfo[] m_StageThemaInfo;
    [Header("現在のゲームステータス")]
    [SerializeField]
    private tk2dSprite m_GameStatusSprite;

    //==============================================
    //ゲーム開始用のボタンたち
    //==============================================
    [SerializeField][Header("ステージに入るボタン")]
    private tk2dSprite m_GoStageButton;
    [SerializeField][Header("アップグレードボタン")]
    private tk2dSprite m_UpgradeButton;


    //==============================================
    //ローテーションGUI
    //==============================================
    [Header("ミッション系のローテーションGUI")]
    [SerializeField]
    private RotationGUI_Fly m_RotationGUI_Mission;
    [SerializeField][Header("フリー系のローテーションGUI")]
    private RotationGUI_Fly m_RotationGUI_Free;
    /// <summary>
    /// The rotation GUI that OnEnable activates; Update, ChangeFree and Re_CourseInfoSetUP all read
    /// it, and Unity runs OnEnable before the first Update.
    /// </summary>
    private RotationGUI_Fly mRotationGUI;

    //==============================================
    //補助変数群
    //==============================================
    private GameManager.CourseType mOldCourseType;
    /// <summary>
    /// Mode index: 0 free, 1 mission, 2 VS, 3 tournament. It indexes m_StageThemaInfo and is -1
    /// when GameStatus matches none of these.
    /// </summary>
    private int mStatusNum;
    /// <summary>
    /// The TimeZone seen last frame, which Update compares against to detect a change.
    /// </summary>
    private int mOldTimeZone;

    private void Awake()
    {
        
    }

    // Use this for initialization
    void OnEnable()
    {


        // Both rotation GUIs are hidden first so that only the one chosen below ends up active.
        m_RotationGUI_Mission.gameObject.SetActive(false);
        m_RotationGUI_Free.gameObject.SetActive(false);

        //今のコースの場所確認
        mOldCourseType = Singleton<GameManager>.Instance.getCourseType();

        //全て一旦削除
        for(int i = 0;i < m_StageThemaInfo.Length; ++i)
        {
            // All theme panels are hidden; only the one at status is switched back on at the end
            // of OnEnable.
            m_StageThemaInfo[i].gameObject.SetActive(false);
        }

        //表示するGUIの種類を変える
        int status = -1;
        // A status outside these four cases leaves status at -1 and mRotationGUI at its previous
        // value.
        switch(Singleton<GameManager>.Instance.GameStatus)
        {
            case GameManager.GameStatusNum.FreeFishing:
                mRotationGUI = m_RotationGUI_Free;
                //選択肢左のボタンの変更
                m_GoStageButton.SetSprite("button_go_fishing");
                // Only FreeFishing and Mission set both button sprites; VS and Tournament keep
                // whatever sprites are already on them.
                m_UpgradeButton.SetSprite("button_go_fishing_lock");
                status = 0;
                break;
            case GameManager.GameStatusNum.Mission:
                mRotationGUI = m_RotationGUI_Mission;
                //選択肢左のボタンの変更
                m_GoStageButton.SetSprite("button_field_ok");
                m_UpgradeButton.SetSprite("button_field_ok_lock");
                status = 1;
                break;
            case GameManager.GameStatusNum.VS:
                // VS and Tournament reuse the mission rotation GUI and skip the sprite change.
                mRotationGUI = m_RotationGUI_Mission;   //ミッションから流用
                status = 2;
                break;
            case GameManager.GameStatusNum.Tournament:

                mRotationGUI = m_RotationGUI_Mission;   //ミッションから流用
                status = 3;
                break;
                
        }


        // The go button's tk2dButton targetObject points at the rotation GUI chosen above, so it
        // follows the mode.
        m_GoStageButton.GetComponent<tk2dButton>().targetObject = mRotationGUI.gameObject;

        //直接フィールド遷移がないため
        mRotationGUI.gameObject.SetActive(true);
        //=======================
        //情報のセーブ
        mStatusNum = status;
        // Sets the baseline before the first Update compares against it, so a freshly enabled
        // panel is not treated as a time zone change.
        mOldTimeZone = mRotationGUI.TimeZone;

        //======================
        //内容の初期化
        ChangeInfo();


        // The mode icon is looked up by the same status index, so -1 is passed through here as
        // well.
        m_GameStatusSprite.SetSprite(Singleton<DefineTable>.Instance.MenuParameter.GetStatusIconName(status));





        // An index past the array logs an error instead of activating a panel.
        if (m_StageThemaInfo.Length <= status)
        {
            Singleton<DebugManager>.Instance.DebugLogError("StageSelectGUIManager:存在しないテーマです->" + status);
        }
        else
        {
            m_StageThemaInfo[status].gameObject.SetActive(true);
        }
    }


	// Update is called once per frame
	void Update () 
	{

        // The rotation GUI updates first, so the TimeZone read below already holds this frame's
        // value.
        mRotationGUI.CourseInfoUpdate();

        //何かのコースタイプに移ったり、時間帯を超えた時
        if(mOldCourseType != Singleton<GameManager>.Instance.getCourseType() ||
           mOldTimeZone != mRotationGUI.TimeZone)
        {
            // The texts are rebuilt only when course or time zone changed, not every frame.
            ChangeInfo();
        }

        

        //この値を保存
        mOldTimeZone = mRotationGUI.TimeZone;
        // Stored after the comparison so that the next frame compares against this frame's values.
        mOldCourseType = Singleton<GameManager>.Instance.getCourseType();
	}

    private void ChangeInfo()
    {
        //共通内容
        CommonChange();

        // Tournament has no filler of its own; only CommonChange runs for it.
        switch(Singleton<GameManager>.Instance.GameStatus)
        {
            case GameManager.GameStatusNum.FreeFishing:
                ChangeFree();
                break;
            case GameManager.GameStatusNum.Mission:
                ChangeMission();
                break;
            case GameManager.GameStatusNum.VS:
                ChangeMatch();
                break;
            case GameManager.GameStatusNum.Tournament:
                break;
        }
    }

    /// <summary>
    /// テーマに関係なく、GUIの更新する処理を書く
    /// </summary>
    private void CommonChange()
    {
        
        //現在のセグメントの取得
        int course = (int)Singleton<GameManager>.Instance.getCourseType();
        // DisplaySegmentNumber is indexed by the integer value of the current course type.
        int segment = Singleton_Data<CourseSegmentManager>.Instance.DisplaySegmentNumber[course];
        
    }

    private void ChangeFree()
    {
        // course and TimeZone are formatted D2 in the text keys below: course 3 and TimeZone 1
        // give "common/survival_course_description_03_01". m_FieldName[1] is the free-mode name
        // slot, [0] the mission one.
        int course = (int)Singleton<GameManager>.Instance.getCourseType();
        // socNo selects the SurvivalCourseOrder entry for this course and time zone, whose
        // ReleaseLevel gates the go button.
        int socNo = Singleton<GameManager>.Instance.MapExcelData.GetSurvivalInfoNum(Singleton<GameManager>.Instance.getCourseType(), mRotationGUI.TimeZone);
        
        //フィールド名
        m_FieldName[1].LoadText(
            0, 
            "common/survival_course_name_" + 
            ((int)Singleton<GameManager>.Instance.getCourseType()).ToString("D2") + "_" +
            mRotationGUI.TimeZone.ToString("D2"));
        
        //FishType
        m_StageThemaInfo[mStatusNum].TotalNum.text = Singleton<GameManager>.Instance.GetFreeMapInfoPoint().FishType.Length.ToString();
        
        //Point
        m_StageThemaInfo[mStatusNum].NowNum.text = Singleton<GameManager>.Instance.getStagePoint(Singleton<GameManager>.Instance.getCourseType(), mRotationGUI.TimeZone).ToString();
        
        //合計ポイント
        m_StageThemaInfo[mStatusNum].BestNum.text = Singleton<GameManager>.Instance.getStageTotalPoint().ToString();

        //解禁フラグ
        if (Singleton<GameManager>.Instance.MapExcelData.SurvivalCourseOrder[socNo].ReleaseLevel > Singleton<GameManager>.Instance.getStageTotalPoint() && !Singleton<DebugManager>.Instance.DebugParams.IsDebugReleaseStage)
        {
            // Locked when ReleaseLevel exceeds the stage total point and the debug release flag is
            // off. For example, ReleaseLevel 500 against a total of 320 shows the upgrade button
            // instead of go.
            m_GoStageButton.gameObject.SetActive(false);
            m_UpgradeButton.gameObject.SetActive(true);
        }
        else
        {
            m_GoStageButton.gameObject.SetActive(true);
            m_UpgradeButton.gameObject.SetActive(false);
        }

        //フィールドの説明
        m_FieldDescription.LoadText(
            0, 
            "common/survival_course_description_" + 
            course.ToString("D2") + "_" + 
            mRotationGUI.TimeZone.ToString("D2"));

        //フィールドの説明Caution
        m_FieldCaution.LoadText(
            0,
            "common/survival_course_caution_" +
            course.ToString("D2") + "_" + 
            mRotationGUI.TimeZone.ToString("D2"));        
    }

    private void ChangeMission()
    {
        int course = (int)Singleton<GameManager>.Instance.getCourseType();
        // segment, not course, indexes CourseReleaseFlag in the unlock test below.
        int segment = Singleton_Data<CourseSegmentManager>.Instance.DisplaySegmentNumber[course];

        // The mission name text is chosen by the course number alone.
        m_FieldName[0].LoadText(course);

        //ミッション数
        m_StageThemaInfo[mStatusNum].TotalNum.text = Bass3Define.MissionMaxNum.ToString();

        //Point
        m_StageThemaInfo[mStatusNum].NowNum.text = Singleton<GameManager>.Instance.getMissionClearNum(Singleton<GameManager>.Instance.getCourseType()).ToString();
        
        //合計ポイント
        m_StageThemaInfo[mStatusNum].BestNum.text = Singleton<GameManager>.Instance.getSumStageStarNum(Singleton<GameManager>.Instance.getCourseType()).ToString();

        //解禁判定
        if (Singleton<GameManager>.Instance.CourseReleaseFlag[segment] || Singleton<DebugManager>.Instance.DebugParams.IsDebugReleaseStage)
        {
            // Open when the segment's release flag is set or the debug release flag is on; the
            // level requirement is not consulted here.
            m_GoStageButton.gameObject.SetActive(true);
            m_UpgradeButton.gameObject.SetActive(false);
        }
        else
        {
            m_GoStageButton.gameObject.SetActive(false);
            m_UpgradeButton.gameObject.SetActive(true);
        }

        //フィールドの説明
        m_FieldDescription.LoadText(0, "common/course_description_" + course.ToString("D2"));

    }



    /// <summary>
    /// VS shows a fixed total of 5, with the clear count and the VS star sum for the current
    /// course.
    /// </summary>
    private void ChangeMatch()
    {
        //対戦数

        m_StageThemaInfo[mStatusNum].TotalNum.text = 5.ToString();

        //Point
        
        m_StageThemaInfo[mStatusNum].NowNum.text = Singleton<GameManager>.Instance.getVSClearNum(Singleton<GameManager>.Instance.getCourseType()).ToString();

        //勝利数
        m_StageThemaInfo[mStatusNum].BestNum.text = Singleton<GameManager>.Instance.getSumStageStarNum_VS(Singleton<GameManager>.Instance.getCourseType()).ToString();
    }

    public void Re_CourseInfoSetUP()
    {
        // Refreshes the rotation GUI and CommonChange only; the mode filler runs again at the next
        // Update only if course or TimeZone then differ.
        mRotationGUI.Re_CourseInfoSetUP();

        //共通内容
        CommonChange();
    }

}
