/*
 * Holds the lure tuning data of an editor-made Unity asset and answers lure queries from it. Most
 * queries treat an enum-typed field as a bit mask and test a lure, fish or set index with
 * "(int)mask & (1 << index)", so an enum value's integer is its bit position. Three serialized
 * groups feed the accessors: in-game lure values, the list of lure sets, and the lures granted
 * outside play. Nothing in the class writes to its fields; the only changing input is the random
 * roll in GetLureNoticedActive.
 */
using UnityEngine;

public class LureSettingParameter : ScriptableObject
{


#pragma warning disable 0649 // SerializeFieldによるアサインの警告を無視
    [Header("/-----------ルアーの共通項目-------------/")]
    [SerializeField]
    private CommonLureParameter m_CommonLureParameter;              //	ルアーの共通項目

    [Header("/-----------ルアーセットの項目-------------/")]
    [SerializeField]
    private LureSetParameter m_LureSetParameter;                    //	ルアーセットの項目

    [Header("/-----------ゲーム以外でのルアーの共通項目-------------/")]
    [SerializeField]
    private CommonLureOtherParameter m_CommonLureOtherParameter;    //	ゲーム以外でのルアーの共通項目

#pragma warning restore 0649 // SerializeFieldによるアサインの警告を無視

    // 内部クラス

    //	ルアーの共通項目
    [System.Serializable]
    private class CommonLureParameter
    {
        [Header("ルアーの最大水深")]
        public float m_MaxWaterDepth;                                       //  ルアーの最大水深
        [Header("ルアー毎の最大水深")]
        public CommonLureSeparateParameter[] m_EachMaxWaterDepth;           //  ルアー毎の最大水深
        [Header("地面に当たった時の高さ補正")]
        public float m_HitGroundCorrection;                                 //  地面に当たった時の高さ補正

        [Header("ルアー別の共通項目")]
        public CommonLureSeparateParameter[] m_CommonLureSeparateParameter; //  ルアー別の共通項目
        [Header("食付き時のルアーの大きさ")]
        public Vector3 m_HitLureScale;                                      //  食付き時のルアーの大きさ
        /// <summary>
        /// The three strengthening limits each hold a Min and Max bound, which the Strengthening
        /// and Enhancement methods multiply by a caller-supplied magnification.
        /// </summary>
        [Header("ルアーのパワー強化限界値", order = 1)]
        [SerializeField]
        public CommonClass.MaxMinParameter_Single m_StrengtheningLimitPower;   //  ルアーのパワー強化限界値
        [Header("ルアーの影響距離限界値")]
        [SerializeField]
        public CommonClass.MaxMinParameter_Single m_StrengtheningLimitRange;   //  ルアーの影響距離限界値
        [Header("ルアーのフック強度限界値")]
        [SerializeField]
        public CommonClass.MaxMinParameter_Single m_StrengtheningLimitHook;    //  ルアーのフック強度限界値
        [Header("フック強度の補正値の基本値")]
        public float m_HookStrangeCorrection;                               //  フック強度の補正値の基本値
        [Header("初期装備ルアー")]
        public BassLure.LureType m_InitEquipLure;                           //　初期装備ルアー
        [Header("無限ルアーフラグ")]
        public bool[] m_InfiniteLureFlag;                                   //	無限ルアーフラグ
        [Header("ルアー共通値段")]
        public int m_DefaultPrice;                                          //	ルアー共通値段
        [Header("ルアーを買った時の個数")]
        public int m_DefaultPriceNum;                                       //	ルアーを買った時の個数

        /// <summary>
        /// Bit n marks lure type n as small here or large below; GetLureShapeStatus and
        /// GetLureNoticedActive test the small mask first, so a type set in both masks is treated
        /// as small.
        /// </summary>
        [Header("小型ルアーマスク")]
        [EnumMask]
        public BassLure.LureType m_MiniLureMask;                            //	小型ルアーマスク
        [EnumMask]
        [Header("大型型ルアーマスク")]
        public BassLure.LureType m_BigLureMask;                             //	大型ルアーマスク
        /// <summary>
        /// Fish-type mask: GetLureShapeCorrection gives the neutral 1.0 for a big lure when the
        /// fish's bit is set here, and for a small lure when it is not set.
        /// </summary>
        [Header("大型型ルアーでの魚マスク")]
        [EnumMask]
        public FishManager.FishType m_BigLureFishMask;                      //	大型ルアーでの魚マスク
        [Header("形状別と魚別で判定した時の補正値(小型)")]
        public float m_LureSharpCorrection;                                 //	形状別と魚別で判定した時の補正値(小型)
        [Header("形状別と魚別で判定した時の補正値(大型型)")]
        public float m_LureSharpCorrection_Big;                             //	形状別と魚別で判定した時の補正値(大型型)
        /// <summary>
        /// Indexed by the slot that GetLureNoticedCorrection picks from the deep table's Decision
        /// thresholds, so it must have an entry for every index of m_DeepNoticedCorrection.
        /// </summary>
        [Header("トップ・シャローの場合の気づきの補正値")]
        public CommonClass.DecisionCorrection_Single[] m_ShallowNoticedCorrection;      //	トップ・シャローの場合の気づきの補正値
        /// <summary>
        /// Its Decision values are the depth thresholds for both tables; they are negated before
        /// being compared with the fish's y position.
        /// </summary>
        [Header("ディープの場合の気づきの補正値")]
        public CommonClass.DecisionCorrection_Single[] m_DeepNoticedCorrection;         //	ディープの場合の気づきの補正値
        /// <summary>
        /// GetLureNoticedActive sums these entries cumulatively from index 0 up to the size type's
        /// index, so each entry also raises the threshold for every later size.
        /// </summary>
        [Header("小型餌の場合のサイズ別気づきの補正値")]
        [Header("(0:Monster 1:Big 2:Middle 3:Small)")]
        public int[] m_SizeShallowNoticedCorrection;                        //	小型餌の場合のサイズ別気づきの補正値
        [Header("(0:Monster 1:Big 2:Middle 3:Small)")]
        [Header("大型餌の場合のサイズ別気づきの補正値")]
        public int[] m_SizeBigDeepNoticedCorrection;                        //	大型餌の場合のサイズ別気づきの補正値
        [Header("初期のルアーの個数")]
        public int m_DefaultNum;                                            //	初期のルアーの個数
    }

    //ルアーの共通項目(ルアー毎)
    [System.Serializable]
    public class CommonLureSeparateParameter
    {
        [Header("ルアーの名前")]
        [SerializeField]
        private string m_Name;                          //  ルアーの名前

        [SerializeField]
        [Header("数値")]
        public float m_Parameter;                       //ルアーの数値
    }

    //	ルアーのセット
    [System.Serializable]
    private class LureSetParameter
    {
        /// <summary>
        /// Each entry is a mask of lure bits; a lure may be set in more than one entry, and both
        /// set lookups return the first match.
        /// </summary>
        [EnumMask]
        [SerializeField]
        [Header("ルアーのセット")]
        public GameManager.LureConditionType[] m_LureSet;       //	ルアーのセット
    }

    // ゲーム以外でのルアーの共通項目
    [System.Serializable]
    private class CommonLureOtherParameter
    {
        /// <summary>
        /// Bit n set means GetInitLureSet reports lure n as one of the initially given lures.
        /// </summary>
        [Header("初期に貰えるルアー")]
        [EnumMask]
        [SerializeField]
        public BassLure.LureType m_InitLureSet;		//	初期に貰えるルアー
    }


    //	ルアーの最大水深
    public float Common_MaxWaterDepth
    {
        get
        {
            return m_CommonLureParameter.m_MaxWaterDepth;
        }
    }

    //	ルアー毎の最大水深
    public CommonLureSeparateParameter[] Common_EachMaxWaterDepth
    {
        get
        {
            return m_CommonLureParameter.m_EachMaxWaterDepth;
        }
    }

    //	地面に当たった時の高さ補正
    public float Common_HitGroundCorrection
    {
        get
        {
            return m_CommonLureParameter.m_HitGroundCorrection;
        }
    }

    //	食付き時のルアーの大きさ
    public Vector3 Common_HitLureScale
    {
        get
        {
            return m_CommonLureParameter.m_HitLureScale;
        }
    }

    //	初期装備ルアー
    public BassLure.LureType Common_InitEquipLure
    {
        get
        {
            return m_CommonLureParameter.m_InitEquipLure;
        }
    }

    //	無限ルアーフラグ
    public bool[] Common_InfiniteLureFlag
    {
        get
        {
            return m_CommonLureParameter.m_InfiniteLureFlag;
        }
    }

    //	ルアー共通値段
    public int Common_DefaultPrice
    {
        get
        {
            return m_CommonLureParameter.m_DefaultPrice;
        }
    }

    //	ルアーを買った時の個数
    public int Common_DefaultPriceNum
    {
        get
        {
            return m_CommonLureParameter.m_DefaultPriceNum;
        }
    }


    //	初期のルアーの個数
    public int Common_DefaultNum
    {
        get
        {
            return m_CommonLureParameter.m_DefaultNum;
        }
    }

    // 指定ルアーが含まれているルアーセットを返す
    public int GetLureConditionSet(int lureNum)
    {
        // Scans the sets in order and returns the whole mask of the first set containing bit
        // lureNum, or -1 when no set does, including when the list is empty. Example: sets 0b0011
        // and 0b0100 with lureNum 2: 0b0011 & 0b0100 is 0, so the second set is returned as 4.
        for (int n = 0; n < m_LureSetParameter.m_LureSet.Length; n++)
        {
            // C# uses only the low five bits of an int shift count, so lure numbers must stay
            // below 32 to map to distinct bits.
            if (((int)m_LureSetParameter.m_LureSet[n] & (1 << lureNum)) != 0)
            {
                return (int)m_LureSetParameter.m_LureSet[n];
            }
        }
        return -1;
    }

    // 指定ルアーが含まれているルアーセットの番号を返す
    public int GetLureConditionSetNum(int lureNum)
    {
        // Same scan as GetLureConditionSet but returns the set's position; with the sets above and
        // lureNum 2 it returns 1, and -1 means no set holds the lure.
        for (int n = 0; n < m_LureSetParameter.m_LureSet.Length; n++)
        {
            if (((int)m_LureSetParameter.m_LureSet[n] & (1 << lureNum)) != 0)
            {
                return n;
            }
        }
        return -1;
    }

    // ルアーの形状
    public LureAction.LureShapeStatus GetLureShapeStatus(BassLure.LureType type)
    {
        //小型ルアー
        if (((int)m_CommonLureParameter.m_MiniLureMask & (1 << (int)type)) != 0)
        {
            return LureAction.LureShapeStatus.Small;
        }
        //大型ルアー
        if (((int)m_CommonLureParameter.m_BigLureMask & (1 << (int)type)) != 0)
        {
            return LureAction.LureShapeStatus.Big;
        }
        // Lures in neither mask get None, which GetLureShapeCorrection answers with its logged
        // fallback.
        return LureAction.LureShapeStatus.None;
    }

    //	形状別と魚別で判定した時の補正値
    public float GetLureShapeCorrection(LureAction.LureShapeStatus type,FishManager.FishType fishType, SchoolChild.SizeType sizeType)
    {
        // Big lure: 1.0 for fish in the big-lure fish mask, otherwise the big-lure correction
        // value.
        if(type == LureAction.LureShapeStatus.Big)
        {
            return (((int)m_CommonLureParameter.m_BigLureFishMask & (1 << (int)fishType)) != 0) ? 1.0f : m_CommonLureParameter.m_LureSharpCorrection_Big;
        }
        else if(type == LureAction.LureShapeStatus.Small)
        {

            // Small lure: fish outside the big-lure fish mask get 1.0; fish inside it get the
            // small correction only when the size type is Small, and 0.0 for any other size.
            return (((int)m_CommonLureParameter.m_BigLureFishMask & (1 << (int)fishType)) == 0) ? 1.0f : (sizeType == SchoolChild.SizeType.Small) ? m_CommonLureParameter.m_LureSharpCorrection : 0.0f;

        }
        // Reached for None or any other shape; the message names the player's current lure taken
        // from PlayerManager rather than the arguments, and the neutral 1.0 is returned.
        Debug.LogError("該当する形、魚がありません:" + Singleton<PlayerManager>.Instance.getLureAction.BassLureType.ToString());
        return 1.0f;

    }

    /// <summary>
    /// Returns a random true or false for a lure type and fish size, with the threshold drawn from
    /// the size table that matches the lure's shape.
    /// </summary>
    public bool GetLureNoticedActive(BassLure.LureType type, SchoolChild.SizeType sizeType)
    {
        //小型ルアー
        if (((int)m_CommonLureParameter.m_MiniLureMask & (1 << (int)type)) != 0)
        {
            // Adds the entries from index 0 through (int)sizeType, so the table needs more entries
            // than that index. Example: entries 10, 20, 30, 40 with size index 2 give 60.
            int probability = 0;
            for (int n = 0; n < (int)sizeType + 1; n++)
            {
                probability += m_CommonLureParameter.m_SizeShallowNoticedCorrection[n];
            }
            int randam = Utility.Random(-1, 100);
            // True when the roll is at or above the summed value, so a larger sum makes true less
            // likely; with a sum of 60, a roll of 59 gives false and 60 gives true.
            if (probability <= randam)
            {
                return true;
            }
            return false;
        }
        //大型ルアー
        if (((int)m_CommonLureParameter.m_BigLureMask & (1 << (int)type)) != 0)
        {
            // Same cumulative sum and roll as the small-lure branch, using the big-lure size
            // table.
            int probability = 0;
            for (int n = 0; n < (int)sizeType + 1; n++)
            {
                probability += m_CommonLureParameter.m_SizeBigDeepNoticedCorrection[n];
            }
            int randam = Utility.Random(-1, 100);
            if (probability <= randam)
            {
                return true;
            }
            return false;
        }
        // Lures in neither mask yield true without a roll.
        return true;
    }

    //気づきの補正値の取得
    public float GetLureNoticedCorrection(bool topShallowActive,float fishPosY)
    {
        // Slot 0 is kept when the fish is not below any threshold.
        int decision = 0;
        // Walks from the last threshold down and stops at the first one the fish is below, so the
        // highest matching index wins. Example: Decision values 0, 2, 5 and fishPosY -3: -3 < -5
        // fails, -3 < -2 holds, so slot 1 is chosen.
        for (int n = m_CommonLureParameter.m_DeepNoticedCorrection.Length-1; n >-1 ; n--)
        {
            if(fishPosY < -m_CommonLureParameter.m_DeepNoticedCorrection[n].Decision)
            {
                decision = n;
                break;
            }
        }
        // The slot always comes from the deep table's thresholds; only the returned Correction
        // switches to the shallow table.
        if(topShallowActive)
        {
            return m_CommonLureParameter.m_ShallowNoticedCorrection[decision].Correction;
        }
        return m_CommonLureParameter.m_DeepNoticedCorrection[decision].Correction;
    }

    //	ルアーのパワー強化限界値
    public float StrengtheningLimitPower_Max(float magnification)
    {
        // Each limit is the stored bound times magnification; a magnification of 0 gives 0, and a
        // negative one makes the scaled Min larger than the scaled Max.
        return m_CommonLureParameter.m_StrengtheningLimitPower.Max * magnification;
    }
    //	ルアーのパワー強化限界値
    public float StrengtheningLimitPower_Min(float magnification)
    {
        return m_CommonLureParameter.m_StrengtheningLimitPower.Min * magnification;
    }
    //	ルアーのフック強度限界値
    public float StrengtheningLimitHook_Max(float magnification)
    {
        return m_CommonLureParameter.m_StrengtheningLimitHook.Max * magnification;
    }
    //	ルアーのフック強度限界値
    public float StrengtheningLimitHook_Min(float magnification)
    {
        return m_CommonLureParameter.m_StrengtheningLimitHook.Min * magnification;
    }
    //	ルアーの影響範囲限界値
    public float StrengtheningLimitRange_Max(float magnification)
    {
        return m_CommonLureParameter.m_StrengtheningLimitRange.Max * magnification;
    }
    //	ルアーの影響範囲限界値
    public float StrengtheningLimitRange_Min(float magnification)
    {

        return m_CommonLureParameter.m_StrengtheningLimitRange.Min * magnification;
    }
    //	ルアーのパワー強化限界値
    public float EnhancementLimitPower_Max(float magnification)
    {
        // Width of the power range at the given magnification, equal to (Max - Min) *
        // magnification. Example: Max 10, Min 4, magnification 1.5 give 15 - 6 = 9.
        return StrengtheningLimitPower_Max(magnification) - StrengtheningLimitPower_Min(magnification);
    }
    //	ルアーの影響範囲限界値
    public float EnhancementLimitRange_Max(float magnification)
    {
        // Same width calculation for the range limits.
        return StrengtheningLimitRange_Max(magnification) - StrengtheningLimitRange_Min(magnification);
    }

    //	フック強度の計算
    public float GetHookStrange(int Strange)
    {
        // Casting before dividing keeps the fraction: 25 gives 2.5 here where integer division
        // would give 2; with a base correction of 2 the result is 5.
        float calculation = (float)Strange / 10;
        return m_CommonLureParameter.m_HookStrangeCorrection * calculation;
    }

    //ゲーム以外でのルアーでの初期ルアー
    public bool GetInitLureSet(int lureNum)
    {
        // True when bit lureNum is set in the initial-lure mask.
        return ((int)m_CommonLureOtherParameter.m_InitLureSet & (1 << lureNum)) == 0 ? false : true;
    }

}
