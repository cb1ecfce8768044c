using UnityEngine;

/// <summary>
/// プレイヤー関連のパラメーターをInspector上で管理する
/// </summary>
public class PlayerSettingParameter : ScriptableObject
{
    /// <summary>
    /// キャスティング時のパラメータ
    /// </summary>
    [SerializeField,Header("/---------キャスティング時のパラメーター----------/")]
    CastingParameter m_CastingParameter;

    /// <summary>
    /// プレイヤーの移動時のパラメーター
    /// </summary>
    [SerializeField, Header("/---------プレイヤーの移動に関わるパラメーター----------/")]
    MoveParameter m_MoveParameter;

    /// <summary>
    /// プレイヤーのステータスのパラメーター
    /// </summary>
    [SerializeField, Header("/---------プレイヤーのステータスに関わるパラメーター----------/")]
    StatusParameter m_StatusParameter;

    #region プロパティ
    /// <summary>
    /// キャスティングの最大アングル
    /// </summary>
    public float MaxCastingAngle
    {
        // These properties only pass values through, so Inspector edits are read at call time
        // without any caching here.
        get { return m_CastingParameter.MaxCastingAngle; }
    }

    /// <summary>
    /// ランダムで変わるキャスティングの最大アングル
    /// </summary>
    public float RandomMaxCastingAngle
    {
        get { return m_CastingParameter.RandomMaxCastingAngle; }
    }

    /// <summary>
    /// 最大移動スピード
    /// </summary>
    public float MaxCastingMoveSpeed
    {
        get { return m_CastingParameter.MaxCastingMoveSpeed; }
    }

    /// <summary>
    /// キャスト時の放出待機時間
    /// </summary>
    public float CastHoldTime
    {
        get { return m_CastingParameter.CastHoldTime; }
    }

    /// <summary>
    /// キャスティング時のボートに対する相対座標
    /// </summary>
    public Vector3 CastingLocalPosition
    {
        get { return m_CastingParameter.CastingLocalPosition; }
    }

    /// <summary>
    /// アップダウンの速度
    /// </summary>
    public float UpDownSpeed
    {
        get { return m_MoveParameter.UpDownSpeed; }
    }

    /// <summary>
    /// 照準の前方位置
    /// </summary>
    public float AlignmentForward
    {
        get { return m_MoveParameter.AlignmentForward; }
    }

    /// <summary>
    /// 弾のスピード
    /// </summary>
    public float BulletSpeed
    {
        get { return m_MoveParameter.BulletSpeed; }
    }

    /// <summary>
    /// プレイヤーの回転限界
    /// </summary>
    public Vector3 MaxAngle {
         // The field is a Vector2, so the implicit conversion to Vector3 always gives z = 0 and
         // only x and y carry limits.
         get { return m_MoveParameter.MaxAngle; }
     }

    /// <summary>
    /// 回転速度
    /// </summary>
    public float RotationSpeed
    {
        get { return m_MoveParameter.RotationSpeed; }
    }

    /// <summary>
    /// 回転制限
    /// </summary>
    public float RotationRestriction
    {
        get { return m_MoveParameter.RotationRestriction; }
    }

    /// <summary>
    /// フレーム移動回転制限
    /// </summary>
    public float FrameRotationRestriction
    {
        get { return m_MoveParameter.FrameRotationRestriction; }
    }

    /// <summary>
    /// 回転する時の操作の遊び
    /// </summary>
    public float ControlRotationRestriction
    {
        get { return m_MoveParameter.ControlRotationRestriction; }
    }

    /// <summary>
    /// カーソルのスピード
    /// </summary>
    public float ControlCursorMoveRestriction
    {
        get { return m_MoveParameter.ControlCursorMoveRestriction; }
    }

    /// <summary>
    /// 行動アニメーションの遷移時間
    /// </summary>
    public float MoveAnimationTime
    {
        get { return m_MoveParameter.MoveAnimationTime; }
    }

    /// <summary>
    /// 隠れる動作に繊維する時間
    /// </summary>
    public float HIdeMoveTime
    {
        get { return m_MoveParameter.HIdeMoveTime; }
    }

    /// <summary>
    /// 発射した際の待ち時間
    /// </summary>
    public float ShotedWaitTime
    {
        get { return m_MoveParameter.ShotedWaitTime; }
    }

    /// <summary>
    /// しゃがんだ時の見つからない確率
    /// </summary>
    public float SquatHideRate
    {
        get { return m_MoveParameter.SquatHideRate; }
    }

    /// <summary>
    /// しゃがんだ時の見つからない確率時間
    /// </summary>
    public int SquatHideRateTime
    {
        get{ return m_MoveParameter.SquatHideRateTime; }
    }

    /// <summary>
    /// 補正値を入れる最大レベル
    /// </summary>
    public int EXPCorrectionLevel
    {
        get { return m_StatusParameter.EXPCorrectionLevel; }
    }     

    /// <summary>
    /// 次のレベルの補正値
    /// </summary>
    public float EXPCorrectionVolume
    {
        get { return m_StatusParameter.EXPCorrectionVolume;}
    }

    /// <summary>
    /// スタミナが減る係数
    /// </summary>
    public float StaminaSubCorrection
    {
        get { return m_StatusParameter.StaminaSubCorrection; }
    }
    #endregion  

    /// <summary>
    /// 指定したLvで取得できる経験値が指定値が代入される
    /// </summary>
    /// <param name="Lv">Lv</param>
    /// <returns>存在する補正値または1</returns>
    public float GetEXPCorrection(int Lv)
    {
        // The correction applies up to and including EXPCorrectionLevel; above it 1 is returned,
        // which leaves a value unchanged when used as a multiplier.
        return Lv <= m_StatusParameter.EXPCorrectionLevel ? m_StatusParameter.EXPCorrectionVolume : 1;
    }

    /// <summary>
    /// 指定したレベルで一番に近い指定パラメーターを返す
    /// </summary>
    /// <param name="Lv">プレイヤーLv</param>
    /// <returns>存在するパラメーターまたはデフォルトパラメーター</returns>
    public int GetAttackParameter(int Lv)
    {
        // The result is the base value plus Lv increments. Lv of 0 or below skips the loop and
        // returns the base unchanged.
        int ans = m_StatusParameter.DefaultAttackParameter;
        // Each pass adds one level's increment, chosen by the step i.
        for (int i = 0; i < Lv; i++)
        {
            // The smaller-level increment applies while i is at most DecisionLv - 1. For example,
            // with base 10, LvAdd 3, Add 2 and DecisionLv 10, Lv 5 gives 10 + 5 * 3 = 25 and Lv 12
            // gives 10 + 10 * 3 + 2 * 2 = 44.
            ans += i <= m_StatusParameter.AddAttackParameter_DecisionLv - 1 ? m_StatusParameter.LvAddAttackParameter : m_StatusParameter.AddAttackParameter;
            // Stops as soon as the cap is reached and returns MaxAttackParameter, so the result
            // never exceeds the cap. With base 10, step 3 and cap 20, Lv 5 returns 20 after the
            // fourth step.
            if (ans >= m_StatusParameter.MaxAttackParameter) return Mathf.RoundToInt(Mathf.Clamp(ans, 0, m_StatusParameter.MaxAttackParameter));
        }
        return ans;
    }

    /// <summary>
    /// The caller owns the timer and the roll through the refs and must keep them between frames.
    /// The roll is only redrawn after the elapsed time passes SquatHideRateTime seconds, so the
    /// hide result stays fixed for that period.
    /// </summary>
    public bool GetSquatHideRate(ref float time,ref int random)
    {
        // The comparison is strict, so a new roll happens on the first frame after the time has
        // passed the limit, not on the frame where it equals the limit.
        if (time > SquatHideRateTime)
        {
            random = Utility.Random(0, 100);
            // Reset before adding this frame's deltaTime, so the new period already includes the
            // current frame.
            time = 0;
        }
        time += Time.deltaTime;
        // Higher SquatHideRate means a larger share of rolls are below it. For example, a rate of
        // 30 returns true for rolls 0 to 29. A random of 0 that has never been rolled returns true
        // whenever the rate is above 0.
        return m_MoveParameter.SquatHideRate > random;
    }

    /// <summary>
    /// キャスティング時のパラメーター
    /// </summary>
    [System.Serializable]
    class CastingParameter
    {
        /// <summary>
        /// キャスティングの最大アングル
        /// </summary>
        [Header("キャスティングの最大アングル"), Range(0, 360)]
        public float MaxCastingAngle;
        /// <summary>
        /// ランダムで変わるキャスティングの最大アングル
        /// </summary>
        [Header("ランダムで変わるキャスティングの最大アングル"), Range(0, 360)]
        public float RandomMaxCastingAngle;
        /// <summary>
        /// 最大移動スピード
        /// </summary>
        [Header("最大移動スピード")]
        public float MaxCastingMoveSpeed;
        /// <summary>
        /// キャスト時の放出待機時間
        /// </summary>
        [Header("キャスト時の放出待機時間")]
        public float CastHoldTime;
        /// <summary>
        /// キャスティング時のボートに対する相対座標
        /// </summary>
        [Header("キャスティング時のボートに対する相対座標")]
        public Vector3 CastingLocalPosition;
    }

    /// <summary>
    /// 移動時のパラメーター
    /// </summary>
    [System.Serializable]
    class MoveParameter
    {
        /// <summary>
        /// アップダウンの速度
        /// </summary>
        [Header("アップダウンの速度")]
        public float UpDownSpeed;
        /// <summary>
        /// 照準の前方位置
        /// </summary>
        [Header("照準の前方位置")]
        public float AlignmentForward;
        /// <summary>
        /// 弾のスピード
        /// </summary>
        [Header("弾のスピード")]
        public float BulletSpeed;
        /// <summary>
        /// プレイヤーの回転限界
        /// </summary>
        [Header("プレイヤーの回転限界")]
        public Vector2 MaxAngle;
        /// <summary>
        /// 回転速度
        /// </summary>
        [Header("回転速度")]
        public float RotationSpeed;
        /// <summary>
        /// 回転制限
        /// </summary>
        [Header("回転制限")]
        public float RotationRestriction;
        /// <summary>
        /// フレーム移動回転制限
        /// </summary>
        [Header("フレーム移動回転制限")]
        public float FrameRotationRestriction;
        /// <summary>
        /// 回転する時の操作の遊び
        /// </summary>
        [Header("回転する時の操作の遊び")]
        public float ControlRotationRestriction;
        /// <summary>
        /// カーソルのスピード
        /// </summary>
        [Header("カーソルのスピード")]
        public float ControlCursorMoveRestriction;
        /// <summary>
        /// 行動アニメーションの遷移時間
        /// </summary>
        [Header("行動アニメーションの遷移時間")]
        public float MoveAnimationTime;
        /// <summary>
        /// 隠れる動作に繊維する時間
        /// </summary>
        [Header("隠れる動作に繊維する時間")]
        public float HIdeMoveTime;
        /// <summary>
        /// 発射した際の待ち時間
        /// </summary>
        [Header("発射した際の待ち時間")]
        public float ShotedWaitTime;
        /// <summary>
        /// しゃがんだ時の見つからない確率
        /// </summary>
        [Header("しゃがんだ時の見つからない確率"), Range(0, 100)]
        public float SquatHideRate;
        /// <summary>
        /// This is a whole number of seconds that is compared against the accumulated deltaTime; 0
        /// causes a new roll on nearly every frame.
        /// </summary>
        [Header("しゃがんだ時の見つからない確率時間")]
        public int SquatHideRateTime;
    }

    /// <summary>
    /// プレイヤーのステータスパラメーター
    /// </summary>
    [System.Serializable]
    class StatusParameter
    {
        /// <summary>
        /// 補正値を入れる最大レベル
        /// </summary>
        [Header("補正値を入れる最大レベル")]public int EXPCorrectionLevel;
        /// <summary>
        /// 次のレベルの補正値
        /// </summary>
        [Header("次のレベルの補正値")]public float EXPCorrectionVolume;
        /// <summary>
        /// 攻撃力の基本値
        /// </summary>
        [Header("攻撃力の基本値")]public int DefaultAttackParameter;
        /// <summary>
        /// 攻撃力の最大値
        /// </summary>
        [Header("攻撃力の最大値")]public int MaxAttackParameter;
        /// <summary>
        /// 攻撃力の追加補正値
        /// </summary>
        [Header("攻撃力の追加補正値")]public int AddAttackParameter;
        /// <summary>
        /// ～Lvまでの攻撃力の追加補正値
        /// </summary>
        [Header("～Lvまでの攻撃力の追加補正値")]public int LvAddAttackParameter;
        /// <summary>
        /// ～Lvまでの攻撃力の追加補正値判定値(Lv)
        /// </summary>
        [Header("～Lvまでの攻撃力の追加補正値判定値(Lv)")]public int AddAttackParameter_DecisionLv;
        /// <summary>
        /// スタミナが減る係数
        /// </summary>
        [Header("スタミナが減る係数")]public float StaminaSubCorrection;
    }
}
