/*
 * Supplies menu tuning values and sprite or image names from an editor-made Unity asset. Four
 * serialized groups cover menu input, game status icons, mission icons and course selection, and
 * the public properties return their values as stored. Only GetStatusIconName does work of its
 * own, building a sprite name from a shared prefix, a per-mode entry and a fixed suffix.
 */
using UnityEngine;

public class MenuSettingParameter : ScriptableObject
{

#pragma warning disable 0649 // SerializeFieldによるアサインの警告を無視

    [Header("/=============メニュー上の操作のパラメータ===============/")]
    [SerializeField]
    private MenuControllerParameter m_ControllerParame;             //  メニュー上の操作のパラメータ
    [Header("/=============ゲームステータス関連===============/")]
    [SerializeField]
    private GameStatusParameter m_GameStatusParameter;        //	ゲームステータス関連
    [Header("/=============ミッション関連===============/")]
    [SerializeField]
    private MissionSelectParameter m_MissionSelectParame;           //	ミッション関連
    [Header("/=============コース関連===============/")]
    [SerializeField]
    private CourseSelectParameter m_CourseSelectParame;             //	コース関連

#pragma warning restore 0649 // SerializeFieldによるアサインの警告を無視

    //---------------------------
    //  メニュー上の操作のパラメータ
    //---------------------------
    [System.Serializable]
    private class MenuControllerParameter
    {
        /// <summary>
        /// Range(0, 360) here and Range(0, 1) below only limit the inspector sliders for these two
        /// values.
        /// </summary>
        [Header("スライド角度の倍率")]
        [Range(0,360)]
        public float SlideAngleMagnification;       //	スライド角度の倍率
        [Header("スワイプ時の倍率")]
        [Range(0, 1)]
        public float SwipeMagnification;            //	スワイプ時の倍率
        [Header("スワイプでのスライドの補間時間")]
        public float SlideAngleTime;                //	スワイプでのスライドの補間時間
        [Header("スワイプ最大増加率")]
        public float SwipeMaxAngle;                 //	スワイプ最大増加率
        /// <summary>
        /// Returned as the stored array by the AquariumCourse property.
        /// </summary>
        [Header("アクアリウムで表示するStage一覧")]
        public GameManager.CourseType[] AquariumCourse; //	アクアリウムで表示するStage一覧
    }
    //---------------------------
    //  ゲームステータス関連
    //---------------------------
    [System.Serializable]
    private class GameStatusParameter
    {
        [SerializeField]
        [Header("ゲームステータスを表示するスプライトの頭文字", order = 1)]
        public string mStatusIconDefault;       //	ゲームステータスを表示するスプライトの頭文字
        /// <summary>
        /// With two headers on one field, order 0 is drawn first, so the title appears above the
        /// note listing the entries top to bottom as free, mission, VS and tournament.
        /// </summary>
        [SerializeField]
        [Header("それぞれのゲームステータスを表示するスプライトの名前", order = 0)]
        [Header("(上からフリー・ミッション・VS・トーナメント)", order = 1)]
        public string[] mStatusIcon;            //	それぞれのゲームステータスを表示するスプライトの名前
        [SerializeField]
        [Header("プロフィール上の魚の画像名", order = 1)]
        public string m_FishIcon;               //	プロフィール上の魚の画像名
    }

    //---------------------------
    //  コース関連
    //---------------------------
    [System.Serializable]
    private class CourseSelectParameter
    {
        [SerializeField]
        [Header("コース画像の名前", order = 1)]
        public string m_CourseIcon;             //	コース画像の名前
        /// <summary>
        /// As on mStatusIcon, the order 0 title is drawn above the order 1 mode list even though it
        /// is written second.
        /// </summary>
        [SerializeField]
        [Header("(上からフリー・ミッション・VS・トーナメント)", order = 1)]
        [Header("それぞれのゲームステータスを数表示の時の名前", order = 0)]
        public string[] m_StatusNumName;        //	情報バー上のゲームステータスを表示するスプライトの名前
    }

    //---------------------------
    //  ミッション関連
    //---------------------------
    [System.Serializable]
    private class MissionSelectParameter
    {
        [SerializeField]
        [Header("ミッションアイコンの魚の画像名", order = 1)]
        public string m_MissionIcon_FishIcon;           //	ミッションアイコンの魚の画像名
        [SerializeField]
        [Header("ミッションアイコンの×数字の画像名")]
        public string m_MissionIcon_CrossNum;           //	ミッションアイコンの数字の画像名
        [SerializeField]
        [Header("ミッションアイコンのキャスティング制限の際の魚の画像名", order = 1)]
        public string m_MissionIcon_CastingFishIcon;    //	ミッションアイコンのキャスティング制限の際の魚の画像名
        [SerializeField]
        [Header("ミッションアイコンのグラムの画像名", order = 1)]
        public string m_MissionIcon_GramIcon;           //	ミッションアイコンのグラムの画像名
        [SerializeField]
        [Header("ミッションアイコンのサイズの画像名")]
        public string m_MissionIcon_SizeIcon;           //	ミッションアイコンのサイズの画像名
        [SerializeField]
        [Header("ミッションアイコンのVSの画像名", order = 1)]
        public string m_MissionIcon_Vs;                 //	ミッションアイコンのVSの画像名
    }

    //	スライド角度の倍率
    public float SlideAngleMagnification
    {
        get
        {
            return m_ControllerParame.SlideAngleMagnification;
        }
    }
    //	スワイプ時の倍率
    public float SwipeMagnification
    {
        get
        {
            return m_ControllerParame.SwipeMagnification;
        }
    }
    //	スワイプ最大増加率
    public float SwipeMaxAngle
    {
        get
        {
            return m_ControllerParame.SwipeMaxAngle;
        }
    }
    //	スワイプでのスライドの補間時間
    public float SlideAngleTime
    {
        get
        {
            return m_ControllerParame.SlideAngleTime;
        }
    }

    // ゲームステータスを表示するスプライトのパスを取得
    public string GetStatusIconName(int Num)
    {
        // A Num at or beyond the array length logs an error and returns an empty string instead of
        // indexing the array.
        if (m_GameStatusParameter.mStatusIcon.Length <= Num)
        {
            Singleton<DebugManager>.Instance.DebugLogError("MenuSettingParameter(GetStatusIconName):配列オーバー");
            return string.Empty;
        }
        // The name is prefix, per-mode entry and "_jp" joined; for example prefix "status_" with
        // entry "free" gives "status_free_jp".
        return m_GameStatusParameter.mStatusIconDefault + m_GameStatusParameter.mStatusIcon[Num] + "_jp";
    }

    // プロフィール上の魚の画像名
    public string Profile_FishIcon
    {
        get
        {
            return m_GameStatusParameter.m_FishIcon;
        }
    }

    // アクアリウムで表示するStage一覧
    public GameManager.CourseType[] AquariumCourse
    {
        get
        {
            // Returns the stored array itself rather than a copy, so a caller that edits it
            // changes this object's data.
            return m_ControllerParame.AquariumCourse;
        }
    }

    // ミッションアイコンの魚の画像名
    public string MissionIcon_FishIcon
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_FishIcon;
        }
    }
    // ミッションアイコンの数字の画像名
    public string MissionIcon_CrossNum
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_CrossNum;
        }
    }
    // ミッションアイコンのキャスティング制限の際の魚の画像名
    public string MissionIcon_CastingFishIcon
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_CastingFishIcon;
        }
    }
    // ミッションアイコンのグラムの画像名
    public string MissionIcon_GramIcon
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_GramIcon;
        }
    }
    // ミッションアイコンのサイズの画像名
    public string MissionIcon_SizeIcon
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_SizeIcon;
        }
    }
    // ミッションアイコンのVSの画像名
    public string MissionIcon_Vs
    {
        get
        {
            return m_MissionSelectParame.m_MissionIcon_Vs;
        }
    }

    // コース画像の名前
    public string CourseSelect_CourseIcon
    {
        get
        {
            return m_CourseSelectParame.m_CourseIcon;
        }
    }
    // 情報バー上のゲームステータスを表示するスプライトの名前
    public string[] CourseSelect_StatusNumName
    {
        get
        {
            // Also returns the stored array itself, so edits by a caller change this object's
            // data.
            return m_CourseSelectParame.m_StatusNumName;
        }
    }

}
