/*
 * Stores the tuning record for one fish species: per-size growth, scale, speed and stamina tables,
 * experience and coin rewards, interest thresholds, head and jaw opening angles, catch points, a
 * prefab name, a foreign flag and the chum size classes. Size-based tables use
 * FishSizeAverageRange, which is a base value plus a width. Rewards use FishSizeReward, which is
 * an integer per named size. Values come either from Unity serialization or from the Set methods,
 * which copy a List into a new array. Every getter returns the stored array itself, so writing to
 * an element changes this record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable lets Unity store the SerializeField members as part of whatever object holds this
/// record.
/// </summary>
[Serializable]
public class BassFishData
{
    //-----魚の成長-----

    //魚の名前
    [HeaderAttribute("魚の名前")]
    [SerializeField]
    private string             m_FishName;

    //平均体重
    [HeaderAttribute("体重")]
    [SerializeField]
    private FishSizeAverageRange[]     m_WeightRange;


    //平均の大きさ
    [HeaderAttribute("大きさ")]
    [SerializeField]
    private FishSizeAverageRange[]     m_SizeRange;


    //平均の大きさ倍率
    [HeaderAttribute("大きさ倍率")]
    [SerializeField]
    private FishSizeAverageRange[]     m_ScaleRange;

    //速度計算用の大きさ
    [HeaderAttribute("大きさでのスピード")]
    [SerializeField]
    private FishSizeAverageRange[]     m_ScaleSpeedRange;

    //ランディング用の大きさ倍率
    [HeaderAttribute("大きさ倍率(ランディング用)")]
    [SerializeField]
    private FishSizeAverageRange[]    m_ScaleRange_Landing;

    //ファイト用の大きさ倍率
    [HeaderAttribute("大きさ倍率(ファイト用)")]
    [SerializeField]
    private FishSizeAverageRange[]    m_ScaleRange_Fight;

    //大きさ別の体力
    [HeaderAttribute("サイズ別体力")]
    [SerializeField]
    private FishSizeAverageRange[]     m_SizeLife;

    //経験値
    [HeaderAttribute("経験値")]
    [SerializeField]
    private FishSizeReward[]    m_FishExp;

    //取得コイン
    [HeaderAttribute("取得コイン")]
    [SerializeField]
    private FishSizeReward[]    m_CoinNum;

    //-----魚の興味判定-----

    //気づき値
    [HeaderAttribute("-----魚の興味判定-----", order = 0)]
    [HeaderAttribute("気づき値", order = 1)]
    [SerializeField]
    private int             m_NoticedValue;

    //興味判定値
    [HeaderAttribute("興味判定値")]
    [SerializeField]
    private int             m_InterestDecisionValue;

    //オーバーアピール値
    [HeaderAttribute("オーバーアピール値")]
    [SerializeField]
    private int             m_OverAppealValue;

    //-----魚の口角-----

    //口の角度
    [HeaderAttribute("開口:head")]
    [HeaderAttribute("-----魚の口角-----", order = 0)]
    [SerializeField]
    private float             m_HeadRotation;

    /// <summary>
    /// This is the jaw opening angle that goes with m_HeadRotation; both are plain floats with no
    /// range check here.
    /// </summary>
    [HeaderAttribute("開口:jaw")]
    [SerializeField]
    private float             m_JawRotation;



    //魚釣った時の取得ポイント
    [HeaderAttribute("魚の取得ポイント")]
    [SerializeField]
    private float[]           m_AddPoint;


    //プレハブ名
    [HeaderAttribute("プレハブ名")]
    [SerializeField]
    private string m_PrefabName;

    //外道かどうかを判定する
    [HeaderAttribute("外道かどうか")]
    [SerializeField]
    private bool            m_IsForeign;


    //撒き餌の分類-小型
    [HeaderAttribute("撒き餌の分類:40-100cm小型")]
    [SerializeField]
    private SchoolChild.SizeType[] m_SmallSize;

    //撒き餌の分類-中型
    [HeaderAttribute("撒き餌の分類:100-200cm中型")]
    [SerializeField]
    private SchoolChild.SizeType[] m_NomalSize;

    //撒き餌の分類-大型
    [HeaderAttribute("撒き餌の分類:200-cm大型")]
    [SerializeField]
    private SchoolChild.SizeType[] m_BigSize;


    /// <summary>
    ///　平均とプラスマイナスで幅を取る
    /// </summary>
    [Serializable]
    public class FishSizeAverageRange
    {
        //サイズの名前
        [HeaderAttribute("サイズの名前")]
        [SerializeField]
        private string     m_SizeName;

        //大きさ
        [HeaderAttribute("基準値")]
        [SerializeField]
        private float        m_Average;

        /// <summary>
        /// This is the width around m_Average. In this class only Total uses it, adding it to the
        /// average: an average of 40 and a width of 8 give 48.
        /// </summary>
        [HeaderAttribute("幅")]
        [SerializeField]
        private float        m_Range;



        /// <summary>
        /// Average and Range return the raw floats, and Total is their sum, the top of the span.
        /// </summary>
        public float Average { get { return m_Average; } }
        public float Range { get { return m_Range; } }
        public float Total { get { return m_Average + m_Range; } }


        /// <summary>
        /// The int forms cast the float and so truncate toward zero: 12.9 gives 12 and -2.7 gives
        /// -2.
        /// </summary>
        public int Average_int { get { return (int)m_Average; } }
        public int Range_int { get { return (int)m_Range; } }

        /// <summary>
        /// The int overloads widen the value to float, which holds it exactly only up to 2^24 in
        /// magnitude.
        /// </summary>
        public void SetName(string name) { m_SizeName = name; }
        public void SetAverage(float volume) { m_Average = volume; }
        public void SetAverage(int volume) { m_Average = volume; }
        public void SetRange(float volume) { m_Range = volume; }
        public void SetRange(int volume) { m_Range = volume; }
    }
     
    /// <summary>
    /// Pairs a size name with an integer reward; the name has no getter here and is written only by
    /// SetName or by serialization.
    /// </summary>
    [Serializable]
    public class FishSizeReward
    {
        //サイズの名前
        [HeaderAttribute("サイズの名前")]
        [SerializeField]
        private string             m_SizeName;

        //報酬
        [HeaderAttribute("報酬")]
        [SerializeField]
        private int                m_Reward;

        public int Reward { get { return m_Reward; } }

        public void SetName(string name) { m_SizeName = name; }
        public void SetReward(int volume) { m_Reward = volume; }
    }



    /// <summary>
    /// These getters return the stored arrays, not copies, and give null for an array that was
    /// never deserialized or set on an instance built in code.
    /// </summary>
    public string FishName { get { return m_FishName; } }
    public FishSizeAverageRange[] WeightRange { get { return m_WeightRange; } }
    public FishSizeAverageRange[] SizeRange { get { return m_SizeRange; } }
    public FishSizeAverageRange[] ScaleRange { get { return m_ScaleRange; } }
    public FishSizeAverageRange[] ScaleSpeedRange { get { return m_ScaleSpeedRange; } }

    public FishSizeAverageRange[] ScaleRange_Landing { get { return m_ScaleRange_Landing; } }
    public FishSizeAverageRange[] ScaleRange_Fight { get { return m_ScaleRange_Fight; } }
    public FishSizeAverageRange[]   SizeLife { get { return m_SizeLife; } }


    public FishSizeReward[] FishExp { get { return m_FishExp; } }
    public FishSizeReward[] CoinNum { get { return m_CoinNum; } }


    public int NoticedValue { get { return m_NoticedValue; } }
    public int InterestDecisionValue { get { return m_InterestDecisionValue; } }
    public int OverAppealValue { get { return m_OverAppealValue; } }

    public float JawRotation { get { return m_JawRotation; } }
    public float HeadRotation { get { return m_HeadRotation; } }

    public float[] AddPoint { get { return m_AddPoint; } }

    public string PrefabName { get { return m_PrefabName; } }
    public bool IsForeign { get { return m_IsForeign; } }

    /// <summary>
    /// The three arrays group chum size types by the length bands named in their headers: 40-100cm,
    /// 100-200cm, and 200cm and up.
    /// </summary>
    public SchoolChild.SizeType[] SmallSize { get { return m_SmallSize; } }
    public SchoolChild.SizeType[] NomalSize { get { return m_NomalSize; } }
    public SchoolChild.SizeType[] BigSize { get { return m_BigSize; } }


    #region Set
    /// <summary>
    /// Each List overload stores list.ToArray(), a new array, so later edits to the list do not
    /// reach this record; a null list throws NullReferenceException.
    /// </summary>
    public void SetName(string name) { m_FishName = name; }
    public void SetWeightRange(List<FishSizeAverageRange> volume) { m_WeightRange = volume.ToArray(); }
    public void SetSizeRange(List<FishSizeAverageRange> volume) { m_SizeRange = volume.ToArray(); }
    public void SetScaleRange(List<FishSizeAverageRange> volume) { m_ScaleRange = volume.ToArray(); }
    public void SetScaleSpeedRange(List<FishSizeAverageRange> volume) { m_ScaleSpeedRange = volume.ToArray(); }
    public void SetScaleRange_Landing(List<FishSizeAverageRange> volume) { m_ScaleRange_Landing = volume.ToArray(); }
    public void SetScaleRange_Fight(List<FishSizeAverageRange> volume) { m_ScaleRange_Fight = volume.ToArray(); }
    public void SetSizeLife(List<FishSizeAverageRange> volume) { m_SizeLife = volume.ToArray(); }

    public void SetFishExp(List<FishSizeReward> volume) { m_FishExp = volume.ToArray(); }
    public void SetCoinNum(List<FishSizeReward> volume) { m_CoinNum = volume.ToArray(); }


    /// <summary>
    /// Scalar setters store the values as given, with no range or sign check.
    /// </summary>
    public void SetNoticedValue(int volume) { m_NoticedValue = volume; }
    public void SetInterestDecisionValue(int volume) { m_InterestDecisionValue = volume; }
    public void SetOverAppealValue(int volume) { m_OverAppealValue = volume; }

    public void SetJawRotation(float volume) { m_JawRotation = volume; }
    public void SetHeadRotation(float volume) { m_HeadRotation = volume; }

    public void SetAddPoint(List<float> volume) { m_AddPoint = volume.ToArray(); }
    public void SetPrefabName(string name) { m_PrefabName = name; }
    public void SetIsForeign(bool volume) { m_IsForeign = volume; }

    public void SetSmallSize(List<SchoolChild.SizeType> volume) { m_SmallSize = volume.ToArray(); }
    public void SetNomalSize(List<SchoolChild.SizeType> volume) { m_NomalSize = volume.ToArray(); }
    public void SetBigSize(List<SchoolChild.SizeType> volume) { m_BigSize = volume.ToArray(); }
    /// <summary>
    /// The array overloads keep the caller's array itself, so later writes to it show through
    /// SmallSize, NomalSize and BigSize.
    /// </summary>
    public void SetSmallSize(SchoolChild.SizeType[] volume) { m_SmallSize = volume; }
    public void SetNomalSize(SchoolChild.SizeType[] volume) { m_NomalSize = volume; }
    public void SetBigSize(SchoolChild.SizeType[] volume) { m_BigSize = volume; }
    #endregion
}
