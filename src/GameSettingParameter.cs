/*
 * Holds designer-tuned default values as a Unity ScriptableObject asset. The values are grouped
 * into serializable nested classes, each stored in one serialized field edited in the Inspector,
 * and exposed through read-only getters. Most getters return the stored value unchanged. A few
 * compute their result: one turns a percentage into a fraction, two line-length corrections depend
 * on whether FishManager reports a fight, the sonar icon lookup indexes an array by enum, the
 * tackle text is chosen by LanguageManager's language, and the combo correction multiplies a
 * per-size factor by a clamped count. Getters that consult those managers give results that depend
 * on their state at the moment of each call.
 */
using UnityEngine;

/// <summary>
/// ゲーム内の設定などのパラメータを格納するクラス
/// シングルトン管理して取得できるようにする
/// 主にデザイン関係のデフォ値の保存
/// </summary>
public class GameSettingParameter : ScriptableObject
{
    /*=============プレビューのパラメータ===============*/
    [System.Serializable]
    class PreviewParameter
    {
        /// <summary>
        /// Preview timing values. This nested class is private, unlike the other groups, so outside
        /// code reaches them only through the five getters that forward mPreviewParame.
        /// </summary>
        [Header("最初の待ち時間")]
        public float FirstWaitTime;
        [Header("キャスト時の待ち時間")]
        public float CastWaitTime;
        [Header("リトリーブの待ち時間")]
        public float RetrieveWaitTime;
        [Header("リトリーブの時間")]
        public float RetrieveTime;
        [Header("終了する長さ")]
        public float EndLine;
    }
    [Header("/=============プレビューのパラメータ===============/")]
    [SerializeField] PreviewParameter mPreviewParame;
    
    public float FirstWaitTime  { get { return mPreviewParame.FirstWaitTime; } }
    public float CastWaitTime { get { return mPreviewParame.CastWaitTime; } }
    public float RetrieveWaitTime { get { return mPreviewParame.RetrieveWaitTime; } }
    public float RetrieveTime { get { return mPreviewParame.RetrieveTime; } }
    public float EndLine { get { return mPreviewParame.EndLine; } }

    /*==========ファイト中のコントロール用===========*/
    [System.Serializable]
    public class FightControlParameter
    {
        [Header("ファイト中魚が中央に来た時にロッドをタッチできる回数")]
        public int m_RodCenterTouchCount;

        /// <summary>
        /// Range here only constrains the Inspector slider to 0–100 on an int field.
        /// FightControl_LineNumRedDecision passes the value out unscaled, unlike
        /// m_JumpTensionMaxRate.
        /// </summary>
        [Header("ライン表記が点滅するタイミング"),Range(0.0f,100.0f)]
        public int m_LineNumRedDecision;

        [Header("テンションの高い時の表示の速さ")]
        public float m_TensionHighSpeed;

        [Header("ライン表記のフォントサイズ")]
        public float m_LineFontParameter;

        [Header("点滅している時のライン表記のフォントサイズ倍率")]
        public float m_DecisionLineFontParameter;

        [Header("点滅のスピード")]
        public float m_DecisionLineFlashingSpeed;

        /// <summary>
        /// This is a min/max pair. FightControl_m_OnRetrieveTime_Min and _Max below read its Min
        /// and Max separately, so the pair itself is never exposed.
        /// </summary>
        [Header("リールボタンの押した瞬間の巻いている時間")]
        public CommonClass.MaxMinParameter_Single m_OnRetrieveTime;

        [Header("テンションがMAXの時の↑の時間の制限判定用")]
        public float m_MaxTensionOnRetrieveTimeDecision;

        [Header("↑の判定に入った時の時間補正値")]
        public float m_MaxTensionOnRetrieveTimeCorrection;

        [Header("魚の体力がゼロになった時のテンションの最大値補正")]
        public float m_ZeroLifeTensionMaxCorrection;

        /// <summary>
        /// Entered in the Inspector as a 0–100 percentage. FightControl_JumpTensionMaxRate
        /// multiplies by 0.01, so an entry of 75 is read back as 0.75.
        /// </summary>
        [Header("魚がジャンプしてコマンドに成功した時のテンションの上昇率限界"), Range(0.0f, 100.0f)]
        public float m_JumpTensionMaxRate;

        [Header("魚がジャンプしてコマンドに成功した時のテンションの上昇率")]
        public float m_JumpTensionRate;

        [Header("ロックゲージの最大量")]
        public float m_MaxLockGauge;

        [Header("ロックゲージの上がる倍率")]
        public float m_LockGaugeCorrection;

        [Header("ロックゲージの下がる倍率")]
        public float m_SubLockGaugeCorrection;

        [Header("フレームの移動速度")]
        public float m_FrameMoveSpeed;

        /// <summary>
        /// An int array whose length is set in the Inspector. It can be empty, and nothing here
        /// checks its length or sum.
        /// </summary>
        [Header("スワイプ向きの確率")]
        public int[] m_SwipeDirectionRate;

        [Header("アタックしてきた時のフレーム判定の倍率")]
        public float m_AttackFrameCorrection;

        [SerializeField,Header("攻撃が防いだ時のUIの表示時間")]
        public float m_DefenseSuccesUITime;
    };
    [Header("/==========ファイト中のコントロール用===========/", order = 0)]
    [SerializeField] FightControlParameter m_FightControlParam;

    /// <summary>
    /// Each getter forwards one field of m_FightControlParam under a FightControl_ prefix. The
    /// array getter is the only one whose result can be mutated by callers.
    /// </summary>
    public int FightControl_RodCenterTouchCount { get { return m_FightControlParam.m_RodCenterTouchCount; } }
    public int FightControl_LineNumRedDecision { get { return m_FightControlParam.m_LineNumRedDecision; } }
    public float FightControl_TensionHighSpeed { get { return m_FightControlParam.m_TensionHighSpeed; } }
    public float FightControl_LineFontParameter { get { return m_FightControlParam.m_LineFontParameter; } }
    public float FightControl_DecisionLineFontParameter { get { return m_FightControlParam.m_DecisionLineFontParameter; } }
    public float FightControl_DecisionLineFlashingSpeed { get { return m_FightControlParam.m_DecisionLineFlashingSpeed; } }
    public float FightControl_m_OnRetrieveTime_Min { get { return m_FightControlParam.m_OnRetrieveTime.Min; } }
    public float FightControl_m_OnRetrieveTime_Max { get { return m_FightControlParam.m_OnRetrieveTime.Max; } }
    public float FightControl_MaxTensionOnRetrieveTimeDecision { get { return m_FightControlParam.m_MaxTensionOnRetrieveTimeDecision; } }
    public float FightControl_MaxTensionOnRetrieveTimeCorrection { get { return m_FightControlParam.m_MaxTensionOnRetrieveTimeCorrection; } }
    public float FightControl_ZeroLifeTensionMaxCorrection { get { return m_FightControlParam.m_ZeroLifeTensionMaxCorrection; } }
    /// <summary>
    /// Only this getter in the fight group rescales its field. Callers receive a fraction, not the
    /// percentage stored in the asset.
    /// </summary>
    public float FightControl_JumpTensionMaxRate { get { return m_FightControlParam.m_JumpTensionMaxRate * 0.01f; } }
    public float FightControl_JumpTensionRate { get { return m_FightControlParam.m_JumpTensionRate; } }
    public float FightControl_MaxLockGauge { get { return m_FightControlParam.m_MaxLockGauge; } }
    public float FightControl_LockGaugeCorrection { get { return m_FightControlParam.m_LockGaugeCorrection; } }
    public float FightControl_SubLockGaugeCorrection { get { return m_FightControlParam.m_SubLockGaugeCorrection; } }
    public float FightControl_FrameMoveSpeed { get { return m_FightControlParam.m_FrameMoveSpeed; } }
    /// <summary>
    /// Returns the array instance held by the asset, not a copy. Writing to its elements changes
    /// what every later caller sees.
    /// </summary>
    public int[] FightControl_SwipeDirectionRate { get { return m_FightControlParam.m_SwipeDirectionRate; } }
    public float FightControl_AttackFrameCorrection { get { return m_FightControlParam.m_AttackFrameCorrection; } }
    public float FightControl_DefenseSuccesUITime { get { return m_FightControlParam.m_DefenseSuccesUITime; } }

    /*==========ショット画面のパラメータ===========*/
    [System.Serializable]
    public class ShotParameter
    {
        [Header("魚のHPバーが消えるまでの時間")]
        public float m_FiahHpBarHideTime;

        [Header("Hpバーを出す高さ")]
        public float m_FiahHpBarHeight;

        /// <summary>
        /// A Vector3, so the minimum size is given per axis rather than as a single scale factor.
        /// </summary>
        [Header("距離でのHpバーの最低サイズ")]
        public Vector3 m_MinHpBarSize;

        [Header("一番小さくなる距離の補正値")]
        public float m_FiahHpBarMinSizeDistance;

        [Header("一番大きくなる距離の補正値")]
        public float m_FiahHpBarMaxSizeDistance;

        [Header("魚のHPバーアニメーションの時間補正")]
        public float m_FiahHpAnimationTimeCorrection;

        [Header("ランディングUIが出ている時間")]
        public float m_LandingUITime;

        /// <summary>
        /// The three bingo thresholds are independent ints. Nothing in this class orders or
        /// validates them relative to one another.
        /// </summary>
        [Header("準準ビンゴGUIが出る魚の数")]
        public int m_BeforeBeforeBingoFishNum;

        [Header("準ビンゴGUIが出る魚の数")]
        public int m_BeforeBingoFishNum;

        [Header("ビンゴGUIが出る魚の数")]
        public int m_FullBingoFishNum;

        [Header("ビンゴGUIが出ている時間")]
        public float m_BingoActiveTime;

        [Header("特定のスピアガンで弾がなくなった際のアニメーションスピード")]
        public float m_ChangeAnimationSpeed;
    };
    [Header("/==========ショット画面のパラメータ===========/", order = 0)]
    [SerializeField] ShotParameter m_ShotParameter;

    /// <summary>
    /// Each getter forwards one m_ShotParameter field under a Shot_ prefix. The bingo getters below
    /// are declared in reverse field order, which has no effect.
    /// </summary>
    public float Shot_FiahHpBarHideTime { get { return m_ShotParameter.m_FiahHpBarHideTime; } }
    public float Shot_FiahHpBarHeight { get { return m_ShotParameter.m_FiahHpBarHeight; } }
    public Vector3 Shot_MinHpBarSize { get { return m_ShotParameter.m_MinHpBarSize; } }
    public float Shot_FiahHpBarMinSizeDistance { get { return m_ShotParameter.m_FiahHpBarMinSizeDistance; } }
    public float Shot_FiahHpBarMaxSizeDistance { get { return m_ShotParameter.m_FiahHpBarMaxSizeDistance; } }
    public float Shot_FiahHpAnimationTimeCorrection { get { return m_ShotParameter.m_FiahHpAnimationTimeCorrection; } }
    public float Shot_LandingUITime { get { return m_ShotParameter.m_LandingUITime; } }
    public int Shot_FullBingoFishNum { get { return m_ShotParameter.m_FullBingoFishNum; } }
    public int Shot_BeforeBingoFishNum { get { return m_ShotParameter.m_BeforeBingoFishNum; } }
    public int Shot_BeforeBeforeBingoFishNum { get { return m_ShotParameter.m_BeforeBeforeBingoFishNum; } }
    public float Shot_BingoActiveTime { get { return m_ShotParameter.m_BingoActiveTime; } }

    public float Shot_ChangeAnimationSpeed { get { return m_ShotParameter.m_ChangeAnimationSpeed; } }

    /*==========ラインのパラメータ===========*/
    [System.Serializable]
    public class LineParameter
    {
        [Header("キャスティング,リトリーブ中の距離の補正値")]
        public float m_CastLineLengthCorrection;

        [Header("ファイト中の距離の補正値(上げ)")]
        public float m_AddFightLineLengthCorrection;

        [Header("ファイト中の距離の補正値（下げ）")]
        public float m_SubFightLineLengthCorrection;

        /// <summary>
        /// GetFightComboSubLineCorrection indexes this array by (int)SchoolChild.SizeType. The
        /// element order must therefore match that enum's numeric values, and an array shorter than
        /// the largest size value throws IndexOutOfRangeException.
        /// </summary>
        [Header("ファイト中のコンボによる巻取り量の倍率(0:モンスター 1:ビッグ 2:ミドル 3:スモール)")]
        public float[] m_FightComboSubLineCorrection;

        /// <summary>
        /// This is used as a clamp bound plus one. A value of 5 lets combo counts 0 through 6 scale
        /// the reel-in amount.
        /// </summary>
        [Header("ファイト中のコンボによる巻取り量の最大コンボ数")]
        public int m_FightComboSubLineMax;

        [Header("ファイト中のリトリーブ速度")]
        public float m_FightRetrieveSpeed;

        [Header("～メートル以下のリトリーブ速度の補正値")]
        public float m_FightSmallRetrieveSpeedCorrection;

        [Header("～メートル以下のリトリーブ速度の判定値")]
        public float m_FightSmallRetrieveSpeedDecision;

        [Header("魚を釣り上げた時のリトリーブスピード")]
        public float m_LandFishSpeedCorrection;

        [Header("魚を釣り上げた時のリトリーブスピーの減速倍率")]
        public float m_LandFishSpeedSubCorrection;

        [Header("ラインの危険領域の色")]
        public Color m_DangerousZoneColor;

        [Header("ラインの電撃エフェクトのサイズ")]
        public float m_LightningEffectSize;

        [Header("ラインの電撃エフェクトの出力時間")]
        public float m_LightningEffectTime;

        [Header("リトリーブ時のラインのたるみ")]
        public float m_LineSlack_Retrieve;
    };
    [Header("/==========ラインのパラメータ===========/", order = 0)]
    [SerializeField] LineParameter m_LineParameter;

    /// <summary>
    /// The add/sub fight-length corrections and the combo array have no plain getter here. They are
    /// reached only through the methods below, which apply fight state or clamping.
    /// </summary>
    public float Line_CastLineLengthCorrection { get { return m_LineParameter.m_CastLineLengthCorrection; } }
    public float Line_FightRetrieveSpeed { get { return m_LineParameter.m_FightRetrieveSpeed; } }
    public float Line_FightSmallRetrieveSpeedCorrection { get { return m_LineParameter.m_FightSmallRetrieveSpeedCorrection; } }
    public float Line_FightSmallRetrieveSpeedDecision { get { return m_LineParameter.m_FightSmallRetrieveSpeedDecision; } }
    public float Line_LandFishSpeedCorrection { get { return m_LineParameter.m_LandFishSpeedCorrection; } }
    public float Line_LandFishSpeedSubCorrection { get { return m_LineParameter.m_LandFishSpeedSubCorrection; } }
    public Color LineDangerousZoneColor { get { return m_LineParameter.m_DangerousZoneColor; } }
    public float Line_LightningEffectSize { get { return m_LineParameter.m_LightningEffectSize; } }
    public float Line_LightningEffectTime { get { return m_LineParameter.m_LightningEffectTime; } }
    public float Line_LineSlack_Retrieve { get { return m_LineParameter.m_LineSlack_Retrieve; } }
    // 増減関係
    public float GetFightLineLengthCorrection()
    {
        // Returns the configured upward correction only while FishManager reports IsFighting.
        // Otherwise it returns 1.0, so multiplying by it leaves a value unchanged and callers need
        // not branch on fight state themselves.
        return Singleton<FishManager>.Instance.IsFighting ? m_LineParameter.m_AddFightLineLengthCorrection : 1.0f;
    }
    public float GetSubFightLineLengthCorrection()
    {
        // Same rule as GetFightLineLengthCorrection but for the downward correction. The fight
        // check is repeated on each call rather than cached, so the result follows FishManager's
        // current state.
        return Singleton<FishManager>.Instance.IsFighting ? m_LineParameter.m_SubFightLineLengthCorrection : 1.0f;
    }

    /*==========ソナーのパラメータ===========*/
    [System.Serializable]
    public class SonarParameter
    {
        [Header("ソナーのレンジ")]
        public float m_RangeRate;

        [Header("ソナーアイコンのテクスチャ")]
        public Sprite[] m_SonarIconSprite;

    };
    [Header("/==========ソナーのパラメータ===========/", order = 0)]
    [SerializeField] SonarParameter m_SonarParameter;

    public float Sonar_RangeRate { get { return m_SonarParameter.m_RangeRate; } }
    /// <summary>
    /// Returns the sprite array itself. GetSonarIconSprite is the indexed access by icon type.
    /// </summary>
    public Sprite[] Sonar_IconSprite { get { return m_SonarParameter.m_SonarIconSprite; } }
    public Sprite GetSonarIconSprite( SonarManager.SonarIconType sonarIconType)
    {
        // Casts the enum to its int value and uses it as the array index. The sprites must be
        // listed in the enum's numeric order, and a value past the array's end throws
        // IndexOutOfRangeException.
        return m_SonarParameter.m_SonarIconSprite[(int)sonarIconType];
    }

    /*==========餌巻きのパラメータ===========*/
    [System.Serializable]
    public class BaitWindingParameter
    {
        [Header("エフェクトの初期位置(プレイヤーを基準とした位置)")]
        public Vector3 m_FirstPos;

        [Header("エフェクトまでの待機時間")]
        public float m_WaitTime;

        [Header("エフェクトオブジェクトが消える時間")]
        public float m_WaitDeleteTime;

    };
    [Header("/==========餌巻きのパラメータ===========/", order = 0)]
    [SerializeField] BaitWindingParameter m_BaitWindingParameter;

    /// <summary>
    /// Plain forwards of m_BaitWindingParameter. The position is stored relative to the player, so
    /// callers must offset it themselves.
    /// </summary>
    public Vector3 BaitWinding_FirstPos { get { return m_BaitWindingParameter.m_FirstPos; } }
    public float BaitWinding_WaitTime { get { return m_BaitWindingParameter.m_WaitTime; } }
    public float BaitWinding_WaitDeleteTime { get { return m_BaitWindingParameter.m_WaitDeleteTime; } }

    /*==========タックル選択のパラメータ===========*/
    [System.Serializable]
    public class TackleSelectParameter
    {
        [Header("タックルが貰えるレベルのText(日本語)")]
        public string m_TackleLevelText_jp;

        [Header("タックルが貰えるレベルのText(英語)")]
        public string m_TackleLevelText_en;
    };
    [Header("/==========タックル選択のパラメータ===========/", order = 0)]
    [SerializeField] TackleSelectParameter m_TackleSelectParameter;
    public string GetTackleLevelText()
    {
        // Any language for which NotJapaneseLanguage returns true gets the English text, and every
        // other case gets the Japanese text. Only these two strings exist.
        return (LanguageManager.Instance.NotJapaneseLanguage()) ? m_TackleSelectParameter.m_TackleLevelText_en : m_TackleSelectParameter.m_TackleLevelText_jp;
    }
    public float GetFightComboSubLineCorrection( SchoolChild.SizeType size,int perfectCount )
    {
        // Mathf.Clamp limits perfectCount to the range 0 to m_FightComboSubLineMax + 1, and the
        // resulting int is promoted to float before the multiply. For example, with
        // m_FightComboSubLineMax 5, a size whose int value is 1 with factor 1.5, and perfectCount
        // 9: the count clamps to 6, giving 1.5 × 6 = 9.0. A negative count clamps to 0 and yields
        // 0.
        return  m_LineParameter.m_FightComboSubLineCorrection[(int)size] * Mathf.Clamp(perfectCount, 0 ,m_LineParameter.m_FightComboSubLineMax + 1);
    }

    /*==========アイテムのパラメーター===========*/
    [System.Serializable]
    public class ItemSelectParameter
    {
        [Header("リワード動画で貰えるコイン数")]
        public int m_RewardCoinNum;
    };
    [Header("/==========アイテムのパラメーター===========/", order = 0)]
    [SerializeField] ItemSelectParameter m_ItemSelectParameter;

    public int ItemSelect_RewardCoinNum { get { return m_ItemSelectParameter.m_RewardCoinNum; } }

    /*==========振動のパラメーター===========*/
    [System.Serializable]
    public class GamesVibrationParameter
    {
        /// <summary>
        /// The vibration values are stored as long and handed out unchanged by the Vibration_
        /// getters. This class applies no unit or scaling to them.
        /// </summary>
        [Header("フィッシュオン")]
        public long m_FishOn;

        [Header("フックオフ")]
        public long m_HookOff;

        [Header("ジャンプ時(水中から飛び出し)")]
        public long m_JumpFirst;

        [Header("ジャンプ時(水面に落ちた時)")]
        public long m_JumpEnd;

        [Header("釣り上げ時")]
        public long m_FightEnd;

        [Header("着水時")]
        public long m_SplashDown;

        [Header("評価時")]
        public long m_Evaluationn;

        [Header("評価時(パーフェクト)")]
        public long m_PerfectEvaluationn;

        [Header("左右に引っ張っている時")]
        public long m_MovePull;

        [Header("餌巻き")]
        public long m_BaitWinding;

        [Header("魚がぶつかった時の振動")]
        public long m_FishClash;
    };
    [Header("/==========振動のパラメーター===========/", order = 0)]
    [SerializeField] GamesVibrationParameter m_GamesVibrationParameter;

    /// <summary>
    /// One getter per field of m_GamesVibrationParameter, keeping the field names including their
    /// spelling.
    /// </summary>
    public long Vibration_FishOn { get { return m_GamesVibrationParameter.m_FishOn; } }
    public long Vibration_HookOff { get { return m_GamesVibrationParameter.m_HookOff; } }
    public long Vibration_JumpFirst { get { return m_GamesVibrationParameter.m_JumpFirst; } }
    public long Vibration_JumpEnd { get { return m_GamesVibrationParameter.m_JumpEnd; } }
    public long Vibration_FightEnd { get { return m_GamesVibrationParameter.m_FightEnd; } }
    public long Vibration_SplashDown { get { return m_GamesVibrationParameter.m_SplashDown; } }
    public long Vibration_Evaluationn { get { return m_GamesVibrationParameter.m_Evaluationn; } }
    public long Vibration_PerfectEvaluationn { get { return m_GamesVibrationParameter.m_PerfectEvaluationn; } }
    public long Vibration_MovePull { get { return m_GamesVibrationParameter.m_MovePull; } }
    public long Vibration_BaitWinding { get { return m_GamesVibrationParameter.m_BaitWinding; } }
    public long Vibration_FishClash { get { return m_GamesVibrationParameter.m_FishClash; } }

    /*==========振動の時間間隔パラメーター===========*/
    [System.Serializable]
    public class VibrationLoopParameter
    {
        /// <summary>
        /// Kept apart from the vibration strengths because this group holds a float interval rather
        /// than a long value.
        /// </summary>
        [Header("左右に引っ張っている時の時間感覚")]
        public float m_MovePullWaitTime;

    };
    [Header("/==========振動の時間間隔パラメーター===========/", order = 0)]
    [SerializeField] VibrationLoopParameter m_VibrationLoopParameter;

    /// <summary>
    /// Forwards m_MovePullWaitTime unchanged; the looping that uses it is driven by the caller.
    /// </summary>
    public float Vibration_MovePullWaitTime { get { return m_VibrationLoopParameter.m_MovePullWaitTime; } }

    /*==========振動の待ち時間パラメーター===========*/
    [System.Serializable]
    public class VibrationWaitParameter
    {
        /// <summary>
        /// A float wait before the jump-end vibration, kept separate from Vibration_JumpEnd, which
        /// holds its long value.
        /// </summary>
        [Header("ジャンプ時(水面に落ちた時)時の待ち時間")]
        public float m_JumpEndWaitTime;

    };
    [Header("/==========振動の待ち時間パラメーター===========/", order = 0)]
    [SerializeField] VibrationWaitParameter m_VibrationWaitParameter;

    /// <summary>
    /// Forwards the jump-end wait unchanged.
    /// </summary>
    public float Vibration_JumpEndWaitTime { get { return m_VibrationWaitParameter.m_JumpEndWaitTime; } }

    /*==========GUIのパラメーター===========*/
    [System.Serializable]
    public class CommonGUIParameter
    {
        /// <summary>
        /// A float switch interval for the stamina GUI text, read through
        /// GUI_StaminaGUITextChangeTime.
        /// </summary>
        [Header("スタミナGUIテキストの切り替え時間")]
        public float m_StaminaGUITextChangeTime;

    };
    [Header("/==========GUIのパラメーター===========/", order = 0)]
    [SerializeField] CommonGUIParameter m_CommonGUIParameter;

    public float GUI_StaminaGUITextChangeTime { get { return m_CommonGUIParameter.m_StaminaGUITextChangeTime; } }

    /*==========NPCのパラメータ===========*/
    [System.Serializable]
    public class NPCParameter
    {
        /// <summary>
        /// A float correction applied to NPC catch timing, read through NPC_RandomTimeCorrection.
        /// </summary>
        [Header("釣果のランダム判定時間の補正値")]
        public float m_RandomTimeCorrection;

    };
    [Header("/==========NPCのパラメータ===========/", order = 0)]
    [SerializeField] NPCParameter m_NPCParameter;
    /// <summary>
    /// Like most getters here, this forwards the stored value with no clamping, so zero or negative
    /// entries reach callers as entered.
    /// </summary>
    public float NPC_RandomTimeCorrection{ get { return m_NPCParameter.m_RandomTimeCorrection; } }



}
