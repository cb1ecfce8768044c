/*
 * Holds fish tuning tables that the Set methods fill from imported spreadsheet rows, and turns
 * them into fight, notice and spawn numbers. Most fight lookups scan a band table in row order for
 * the first row that matches a weight, life percentage, distance or count. When no row matches,
 * many of them return a fixed default, while the wait-time lookups reuse the last row. The getters
 * index the arrays directly, so the tables must be assigned before any lookup runs, and
 * IsFishEscape keeps its roll in ref parameters that the caller owns. The serializable classes
 * after FishExcelData hold spawn data: a point's base rate is multiplied by season, time-of-day
 * and weather percentage adjustments, stages find condition sets by name, and per-fish values are
 * kept for the same four time windows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Excelから釣果Excelのデータを受け取るクラス
/// </summary>
public class FishExcelData : BaseExcelData
{
    [HeaderAttribute("魚の各行動の割合")]
    [SerializeField]
    private FishActionProbability m_FishActionProbability;

    [HeaderAttribute("魚のサイズ別の食いつき確率_通常")]
    [SerializeField]
    private SelectionSizeProbability[] m_SelectionSizeProbability;

    [HeaderAttribute("魚のサイズ別の食いつき確率_外道")]
    [SerializeField]
    private SelectionSizeProbability[] m_SelectionSizeProbability_Foreign;

    [HeaderAttribute("魚のサイズ別生成確率")]
    [SerializeField]
    private FishSizeProbability[] m_FishSizeProbability;

    /// <summary>
    /// Indexed by the integer value of FishManager.FishType in FishSizeActive and
    /// GetMaxMinCreateSizeAndCount, so the row order must follow that enum's order.
    /// </summary>
    [SerializeField]
    [HeaderAttribute("魚の基本情報")]
    private BassFishData[] m_BassFishData;

    [SerializeField]
    [HeaderAttribute("魚別のサイズ確率の情報")]
    private FishDifferentSizeProbability[] m_FishDifferentSizeProbability;

    [HeaderAttribute("魚の暴れる時のライン放出")]
    [SerializeField]
    private FishLineOut[] m_FishLineOut;

    /// <summary>
    /// Source of nearly every fight lookup below, none of which checks it for null, so it must be
    /// assigned before those lookups are used.
    /// </summary>
    [SerializeField]
    [HeaderAttribute("ファイト中の魚サイズによる判定数値")]
    private FishFightParameterSet m_FishFightParameterSet;

    /// <summary>
    /// Read by GetFishNoticeProbability, which indexes its per-size tables by SizeType and its
    /// per-fish table by FishType.
    /// </summary>
    [HeaderAttribute("魚種別気づき確率")]
    [SerializeField]
    private FishNoticeProbability m_FishNoticeProbability;

    public FishActionProbability FishActionProbability_
    {
        get
        {
            return m_FishActionProbability;
        }
    }

    public SelectionSizeProbability[] SelectionSizeProbability
    {
        get
        {
            return m_SelectionSizeProbability;
        }
    }

    public SelectionSizeProbability[] SelectionSizeProbability_Foreign
    {
        get
        {
            return m_SelectionSizeProbability_Foreign;
        }
    }

    public FishSizeProbability[] FishSizeProbability
    {
        get
        {
            return m_FishSizeProbability;
        }
    }

    public BassFishData[] BassFishData
    {
        get
        {
            return m_BassFishData;
        }
    }

    public FishDifferentSizeProbability[] FishDifferentSizeProbability
    {
        get
        {
            return m_FishDifferentSizeProbability;
        }
    }

    public FishLineOut[] FishLineOut
    {
        get
        {
            return m_FishLineOut;
        }
    }

    public FishFightParameterSet FishFightParame
    {
        get
        {
            return m_FishFightParameterSet;
        }
    }

    public FishNoticeProbability FishNoticeProbability
    {
        get
        {
            return m_FishNoticeProbability;
        }
    }

    public void SetActionProbabilityParameter(FishActionProbability list)
    {
        m_FishActionProbability = list;
    }

    /// <summary>
    /// ToArray gives the field its own array, so later edits to the passed list do not reach the
    /// stored table; the same holds for the other list setters below.
    /// </summary>
    public void SetSelectionSizeProbability(List<SelectionSizeProbability> list)
    {
        m_SelectionSizeProbability = list.ToArray();
    }

    public void SetSelectionSizeProbability_Foreign(List<SelectionSizeProbability> list)
    {
        m_SelectionSizeProbability_Foreign = list.ToArray();
    }

    public void SetFishSizeProbability(List<FishSizeProbability> list)
    {
        m_FishSizeProbability = list.ToArray();
    }

    public void SetBassFishData(List<BassFishData> list)
    {
        m_BassFishData = list.ToArray();
    }

    public void SetFishDifferentSizeProbability(List<FishDifferentSizeProbability> list)
    {
        m_FishDifferentSizeProbability = list.ToArray();
    }

    public void SetFishLineOut(List<FishLineOut> list)
    {
        m_FishLineOut = list.ToArray();
    }

    public void SetFishFightParameterSet(FishFightParameterSet list)
    {
        m_FishFightParameterSet = list;
    }

    public void SeFishNoticeProbability(FishNoticeProbability list)
    {
        m_FishNoticeProbability = list;
    }

    /// <summary>
    /// Linear search returning the first row whose ProbabilityName equals name, so duplicate names
    /// resolve to the earliest row; null comes back when none matches and callers must handle it.
    /// </summary>
    public FishSizeProbability FindFishSizeProbabilityName(string name)
    {
        for (int i = 0; i < m_FishSizeProbability.Length; i++)
        {
            if (m_FishSizeProbability[i].ProbabilityName == name)
            {
                return m_FishSizeProbability[i];
            }
        }
        return null;
    }

    /// <summary>
    /// テンションによる修正値を取得
    /// </summary>
    public float GetTensionSpeedCorrection(float Weight)
    {
        // Each row is a weight band read from SizeDecision. A negative lower bound means up to and
        // including the upper bound, a negative upper bound means from the lower bound upward, and
        // otherwise both ends are exclusive. Rows are tried in order and the first match wins.
        // Example with bands (-1,2), (2,5), (5,-1): weight 2 hits row 0, weight 3 hits row 1, and
        // weight 5 hits row 2. With middle rows (2,5) and (5,8), a weight of exactly 5 matches
        // neither of them.
        for (int i = 0; i < m_FishFightParameterSet.TensionSizeSpeed.Length; i++)
        {
            if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[1] >= Weight)
                {
                    return m_FishFightParameterSet.TensionSizeSpeed[i].TensionSizeSpeed;
                }
            }
            else if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[0] <= Weight)
                {
                    return m_FishFightParameterSet.TensionSizeSpeed[i].TensionSizeSpeed;
                }
            }
            else if (m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[0] < Weight
                    && m_FishFightParameterSet.TensionSizeSpeed[i].SizeDecision[1] > Weight)
            {
                return m_FishFightParameterSet.TensionSizeSpeed[i].TensionSizeSpeed;
            }
        }
        // No band matched, so 1 is returned, which leaves a multiplier unchanged.
        return 1f;
    }

    public float GetHookStrengthCorrection(SchoolChild.SizeType size, BassLure.LureType lure)
    {
        // The nested loops return only when i equals the lure index and j equals the size index,
        // so the result equals HookSize_Decision[lure].HookStrength[size]. If either index lies
        // beyond its array, the loops finish and 1 is returned instead.
        for (int i = 0; i < m_FishFightParameterSet.HookSize_Decision.Length; i++)
        {
            for (int j = 0; j < m_FishFightParameterSet.HookSize_Decision[i].HookStrength.Length; j++)
            {
                if (i == (int)lure && j == (int)size)
                {
                    return m_FishFightParameterSet.HookSize_Decision[i].HookStrength[j];
                }
            }
        }
        return 1f;
    }

    public float GetPlayerRankSizeCorrection(SchoolChild.SizeType size, GameManager.PlayerRankNum rank)
    {
        return 1f;
    }

    public float GetPlayerAttackGaugeCorrection(float rate)
    {
        // The 0..1 rate range is cut into equal slices, one per row. Example with 4 rows: the
        // width is 0.25, rate 0.3 fails 0.25 > 0.3 at i = 0 and passes 0.5 > 0.3 at i = 1, so row
        // 1's HookStrength[1] is returned. A rate of 1 or more matches no slice and yields 1. With
        // an empty table the width is infinity, the loop never runs and 1 is returned.
        float length = (1f / m_FishFightParameterSet.PlayerAttackGaugeCorrection.Length);
        for (int i = 0; i < m_FishFightParameterSet.PlayerAttackGaugeCorrection.Length; i++)
        {
            if (length * (i + 1) > rate)
            {
                return m_FishFightParameterSet.PlayerAttackGaugeCorrection[i].HookStrength[1];
            }
        }

        return 1f;
    }

    public float GetPlayerLineEffectTime(float rate)
    {
        // Interpolates from the first row's lower value to the last row's upper value, with
        // Mathf.Lerp clamping rate to 0..1. Example: endpoints 2 and 6 with rate 0.25 give 3. Rows
        // between the first and the last are not read.
        return Mathf.Lerp(m_FishFightParameterSet.PlayerLineEffectTime[0].HookStrength[0],
                          m_FishFightParameterSet.PlayerLineEffectTime[m_FishFightParameterSet.PlayerLineEffectTime.Length - 1].HookStrength[1],
                          rate);
    }

    /// <summary>
    /// リールを回す時の修正率をGet
    /// </summary>
    public float GetReelWeightChangeRate(float Weight)
    {
        // Same band rules and first-match order as GetTensionSpeedCorrection, applied to
        // ReelWeightChange_Rate and returning the row's ReelRate.
        for (int i = 0; i < m_FishFightParameterSet.ReelWeightChange_Rate.Length; i++)
        {
            if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[1] >= Weight)
                {
                    return m_FishFightParameterSet.ReelWeightChange_Rate[i].ReelRate;
                }
            }
            else if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[0] <= Weight)
                {
                    return m_FishFightParameterSet.ReelWeightChange_Rate[i].ReelRate;
                }
            }
            else if (m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[0] < Weight
                    && m_FishFightParameterSet.ReelWeightChange_Rate[i].SizeDecision[1] > Weight)
            {
                return m_FishFightParameterSet.ReelWeightChange_Rate[i].ReelRate;
            }
        }
        return 1f;
    }

    public float GetLifeCorrection(float Weight)
    {
        // Each row gives an upper weight threshold, and the first row whose threshold exceeds
        // Weight wins, so thresholds need ascending order. Example thresholds 1 and 3: weight 2
        // skips row 0 and returns row 1's Life. A weight of 3 or above matches nothing and returns
        // 1.
        for (int i = 0; i < m_FishFightParameterSet.LifeSize_Decision.Length; i++)
        {
            if (m_FishFightParameterSet.LifeSize_Decision[i].SizeDecision > Weight)
            {
                return m_FishFightParameterSet.LifeSize_Decision[i].Life;
            }
        }
        return 1f;
    }

    public float GetComboDamageRate(int combo)
    {
        // Turns the 1-based combo count into a table index. Example with 3 rows: combo 2 reads
        // index 1. Combo 5 gives index 4, past the end, so the last row is reused. Combo 0 gives
        // -1 and returns a damage rate of 0.
        combo--;
        if(m_FishFightParameterSet.ComboDamageDecision.Length <= combo)
        {
            return m_FishFightParameterSet.ComboDamageDecision[m_FishFightParameterSet.ComboDamageDecision.Length - 1];
        }
        else if (combo < 0)
        {
            return 0;
        }
        return m_FishFightParameterSet.ComboDamageDecision[combo];
    }

    public float GetOverAppealProbability(float Weight)
    {
        // Same band rules as the other weight lookups, but the matching row's Probability is
        // scaled by 100 into a percentage, e.g. 0.35 becomes 35.
        for (int i = 0; i < m_FishFightParameterSet.OverAppeal_Probability.Length; i++)
        {
            if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[1] >= Weight)
                {
                    return m_FishFightParameterSet.OverAppeal_Probability[i].Probability * 100f;
                }
            }
            else if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[0] <= Weight)
                {
                    return m_FishFightParameterSet.OverAppeal_Probability[i].Probability * 100f;
                }
            }
            else if (m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[0] < Weight
                     && m_FishFightParameterSet.OverAppeal_Probability[i].SizeDecision[1] > Weight)
            {
                return m_FishFightParameterSet.OverAppeal_Probability[i].Probability * 100f;
            }
        }

        return 1f;
    }

    public bool FishSizeActive(FishManager.FishType fishType, BaitWindingAreaGenerate.CreateSize createSize)
    {
        // True only when the fish's row lists at least one size for the given spawn category; an
        // empty list, or a category outside the three cases, gives false.
        switch (createSize)
        {
            case BaitWindingAreaGenerate.CreateSize.Small:
                if (m_BassFishData[(int)fishType].SmallSize.Length > 0)
                {
                    return true;
                }
                break;

            case BaitWindingAreaGenerate.CreateSize.Nomal:
                if (m_BassFishData[(int)fishType].NomalSize.Length > 0)
                {
                    return true;
                }
                break;

            case BaitWindingAreaGenerate.CreateSize.Big:
                if (m_BassFishData[(int)fishType].BigSize.Length > 0)
                {
                    return true;
                }
                break;
        }
        return false;
    }

    public int GetMaxMinCreateSizeAndCount(FishManager.FishType fishType, BaitWindingAreaGenerate.CreateSize createSize, out SchoolChild.SizeType min, out SchoolChild.SizeType max)
    {
        min = SchoolChild.SizeType.Num;
        max = SchoolChild.SizeType.Monster;

        // Each loop lowers min to any listed size with a smaller enum value and raises max to any
        // listed size with a larger one; min starts at Num, so the first listed size below Num
        // replaces it.
        switch (createSize)
        {
            case BaitWindingAreaGenerate.CreateSize.Small:
                for (int i = 0; i < m_BassFishData[(int)fishType].SmallSize.Length; i++)
                {
                    min = (int)min > (int)m_BassFishData[(int)fishType].SmallSize[i] ? m_BassFishData[(int)fishType].SmallSize[i] : min;
                    max = (int)max < (int)m_BassFishData[(int)fishType].SmallSize[i] ? m_BassFishData[(int)fishType].SmallSize[i] : max;
                }
                break;

            case BaitWindingAreaGenerate.CreateSize.Nomal:
                for (int i = 0; i < m_BassFishData[(int)fishType].NomalSize.Length; i++)
                {
                    min = (int)min > (int)m_BassFishData[(int)fishType].NomalSize[i] ? m_BassFishData[(int)fishType].NomalSize[i] : min;
                    max = (int)max < (int)m_BassFishData[(int)fishType].NomalSize[i] ? m_BassFishData[(int)fishType].NomalSize[i] : max;
                }
                break;

            case BaitWindingAreaGenerate.CreateSize.Big:
                for (int i = 0; i < m_BassFishData[(int)fishType].BigSize.Length; i++)
                {
                    min = (int)min > (int)m_BassFishData[(int)fishType].BigSize[i] ? m_BassFishData[(int)fishType].BigSize[i] : min;
                    max = (int)max < (int)m_BassFishData[(int)fishType].BigSize[i] ? m_BassFishData[(int)fishType].BigSize[i] : max;
                }
                break;
        }

        return m_BassFishData[(int)fishType].BigSize.Length;
    }

    public int GetEscapeDeepMoveProbability(float life, float Maxlife, float Weight)
    {
        // Life becomes a whole percentage by truncation, e.g. 37.9 of 100 gives 37. That value is
        // matched against LifeRate bands using the same rules as the weight bands. The matched row
        // then picks its value by Weight through GetSizeProbability, and the result is truncated
        // to int.
        int LifeProbability = (int)((life / Maxlife) * 100f);

        for (int i = 0; i < m_FishFightParameterSet.EscapeDeepMove_Probability.Length; i++)
        {
            if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[0] < 0)
            {
                if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[1] >= LifeProbability)
                {
                    return (int)(m_FishFightParameterSet.EscapeDeepMove_Probability[i].GetSizeProbability(Weight));
                }
            }
            else if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[1] < 0)
            {
                if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[0] <= LifeProbability)
                {
                    return (int)(m_FishFightParameterSet.EscapeDeepMove_Probability[i].GetSizeProbability(Weight));
                }
            }
            else if (m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[0] < LifeProbability
                    && m_FishFightParameterSet.EscapeDeepMove_Probability[i].LifeRate[1] > LifeProbability)
            {
                return (int)(m_FishFightParameterSet.EscapeDeepMove_Probability[i].GetSizeProbability(Weight));
            }
        }
        // No life band matched, so 100 is returned.
        return 100;
    }

    public float GetFishLifeSubLineCorrection(float life, float Maxlife)
    {
        // Life percentage is computed as in GetEscapeDeepMoveProbability and matched against the
        // SizeDecision bands of SubLineFishLifeCorrection; the matched row's Probability is
        // returned unscaled.
        int lifeProbability = (int)((life / Maxlife) * 100f);

        for (int i = 0; i < m_FishFightParameterSet.SubLineFishLifeCorrection.Length; i++)
        {
            if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[1] >= lifeProbability)
                {
                    return (m_FishFightParameterSet.SubLineFishLifeCorrection[i].Probability);
                }
            }
            else if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[0] <= lifeProbability)
                {
                    return m_FishFightParameterSet.SubLineFishLifeCorrection[i].Probability;
                }
            }
            else if (m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[0] < lifeProbability
                    && m_FishFightParameterSet.SubLineFishLifeCorrection[i].SizeDecision[1] > lifeProbability)
            {
                return m_FishFightParameterSet.SubLineFishLifeCorrection[i].Probability;
            }
        }
        return 1f;
    }

    public float GetFishLifeAttackCorrection(float life, float Maxlife)
    {
        // Same life-percentage band lookup as GetFishLifeSubLineCorrection, but over
        // AttackFishLifeCorrection.
        int lifeProbability = (int)((life / Maxlife) * 100f);

        for (int i = 0; i < m_FishFightParameterSet.AttackFishLifeCorrection.Length; i++)
        {
            if (m_FishFightParameterSet.AttackFishLifeCorrection[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.AttackFishLifeCorrection[i].SizeDecision[1] >= lifeProbability)
                {
                    return (m_FishFightParameterSet.AttackFishLifeCorrection[i].Probability);
                }
            }
            else if (m_FishFightParameterSet.AttackFishLifeCorrection[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.AttackFishLifeCorrection[i].SizeDecision[0] <= lifeProbability)
                {
                    return m_FishFightParameterSet.AttackFishLifeCorrection[i].Probability;
                }
            }
            else if (m_FishFightParameterSet.AttackFishLifeCorrection[i].SizeDecision[0] < lifeProbability
                    && m_FishFightParameterSet.AttackFishLifeCorrection[i].SizeDecision[1] > lifeProbability)
            {
                return m_FishFightParameterSet.AttackFishLifeCorrection[i].Probability;
            }
        }
        return 1f;
    }

    public float GetFishWeightSubLineCorrection(float weight)
    {
        // Weight band lookup with the shared band rules, returning the matched row's Probability
        // unscaled.
        for (int i = 0; i < m_FishFightParameterSet.SubLineFishWeightCorrection.Length; i++)
        {
            if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[0] < 0)
            {
                if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[1] >= weight)
                {
                    return (m_FishFightParameterSet.SubLineFishWeightCorrection[i].Probability);
                }
            }
            else if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[1] < 0)
            {
                if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[0] <= weight)
                {
                    return m_FishFightParameterSet.SubLineFishWeightCorrection[i].Probability;
                }
            }
            else if (m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[0] < weight
                        && m_FishFightParameterSet.SubLineFishWeightCorrection[i].SizeDecision[1] > weight)
            {
                return m_FishFightParameterSet.SubLineFishWeightCorrection[i].Probability;
            }
        }
        return 1f;
    }

    public int GetFishNoticeProbability(float distance, SchoolChild.SizeType sizeType, FishManager.FishType fishType, LureAction.LureShapeStatus ShapeType)
    {
        // Only the Normal and Big lure shapes are handled; any other shape skips both branches and
        // returns 0.
        if (ShapeType == LureAction.LureShapeStatus.Normal)
        {
            for (int i = 0; i < m_FishNoticeProbability.SizeRangeNoticeCorrection[(int)sizeType].RangeNotices.Length; i++)
            {
                // Distance bands are exclusive at both ends, so a distance equal to a band edge
                // matches no row at that edge. The size table's row index i is reused for the fish
                // table, so both tables need their rows in the same band order.
                if (m_FishNoticeProbability.SizeRangeNoticeCorrection[(int)sizeType].RangeNotices[i].AppealRange.Min < distance
                    && m_FishNoticeProbability.SizeRangeNoticeCorrection[(int)sizeType].RangeNotices[i].AppealRange.Max > distance)
                {
                    // A zero base value for the fish blocks notice in this band whatever the size
                    // correction is.
                    if (m_FishNoticeProbability.FishRangeNotice[(int)fishType].RangeNotices[i].NoticeProbability == 0)
                    {
                        return 0;
                    }

                    // The fish's base value and the size correction are added, then scaled to a
                    // whole percentage. Example: 0.5 plus 0.25 becomes 75.
                    return (int)((m_FishNoticeProbability.FishRangeNotice[(int)fishType].RangeNotices[i].NoticeProbability
                        + m_FishNoticeProbability.SizeRangeNoticeCorrection[(int)sizeType].RangeNotices[i].NoticeProbability) * 100f);
                }
            }
        }
        else if (ShapeType == LureAction.LureShapeStatus.Big)
        {
            for (int i = 0; i < m_FishNoticeProbability.SizeRangeNoticeCorrection_Big[(int)sizeType].RangeNotices.Length; i++)
            {
                if (m_FishNoticeProbability.SizeRangeNoticeCorrection_Big[(int)sizeType].RangeNotices[i].AppealRange.Min < distance
                    && m_FishNoticeProbability.SizeRangeNoticeCorrection_Big[(int)sizeType].RangeNotices[i].AppealRange.Max > distance)
                {
                    if (m_FishNoticeProbability.FishRangeNotice[(int)fishType].RangeNotices[i].NoticeProbability == 0)
                    {
                        return 0;
                    }

                    return (int)((m_FishNoticeProbability.FishRangeNotice[(int)fishType].RangeNotices[i].NoticeProbability
                        + m_FishNoticeProbability.SizeRangeNoticeCorrection_Big[(int)sizeType].RangeNotices[i].NoticeProbability) * 100f);
                }
            }
        }

        return 0;
    }

    public bool IsFishEscapeHighDistance(float Distance)
    {
        // Only the first FishEscapeRate row is checked; the result is true when Distance does not
        // exceed its Decision.
        if(m_FishFightParameterSet.FishEscapeRate[0].Decision >= Distance)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 遠距離による魚の吐き出しを決める
    /// </summary>
    public bool IsFishEscape(float Distance, ref int Random,ref int num)
    {
        // Scans rows from the last to the first and acts only on the first row whose Decision is
        // at least Distance; the break then stops the scan whatever the roll. Random and num
        // belong to the caller and persist between calls. A new roll is drawn only when the
        // matched row index differs from num, so repeated calls within the same row reuse one roll
        // rather than rerolling each time.
        for (int i = m_FishFightParameterSet.FishEscapeRate.Length - 1; i > -1; i--)
        {
            if (m_FishFightParameterSet.FishEscapeRate[i].Decision >= Distance)
            {
                // A zero Correction makes the row a certain no-escape.
                if(m_FishFightParameterSet.FishEscapeRate[i].Correction == 0)
                {
                    return false;
                }

                if (num != i)
                {
                    Random = Utility.Random(0, 100);
                    num = i;
                }

                // The row's Correction is scaled by the player's ThirdPersonSwimmer
                // ForwardRateCorrection before the compare. Example: Correction 40 with a factor
                // of 0.5 gives 20, so a stored roll of 20 or less escapes.
                if (Random <= m_FishFightParameterSet.FishEscapeRate[i].Correction * Singleton<PlayerManager>.Instance.Player.ThirdPersonSwimmer.ForwardRateCorrection)
                {
                    return true;
                }

                break;
            }
        }
        return false;
    }

    public float FishNumWaitTime(int num)
    {
        // Decision is rounded to the nearest integer before the strict compare, and the first row
        // whose rounded Decision exceeds num wins. Example rows 3 and 6: num 4 returns row 1's
        // rounded Correction. Num 6 or more falls through to the last row.
        for (int i = 0; i < m_FishFightParameterSet.FishNumWaitTime.Length; i++)
        {
            if (Mathf.RoundToInt(m_FishFightParameterSet.FishNumWaitTime[i].Decision) > num)
            {
                return Mathf.Round(m_FishFightParameterSet.FishNumWaitTime[i].Correction);
            }
        }
        // A count beyond every row reuses the last row rather than a neutral value.
        return Mathf.Round(m_FishFightParameterSet.FishNumWaitTime[m_FishFightParameterSet.FishNumWaitTime.Length - 1].Correction);
    }

    public float BossFishNumWaitTime(float Distance)
    {
        // Same first-match scheme as FishNumWaitTime, but keyed on an unrounded distance.
        for (int i = 0; i < m_FishFightParameterSet.BossFishNumWaitTime.Length; i++)
        {
            if (m_FishFightParameterSet.BossFishNumWaitTime[i].Decision > Distance)
            {
                return Mathf.Round(m_FishFightParameterSet.BossFishNumWaitTime[i].Correction);
            }
        }
        return Mathf.Round(m_FishFightParameterSet.BossFishNumWaitTime[m_FishFightParameterSet.BossFishNumWaitTime.Length - 1].Correction);
    }
}

/// <summary>
/// Percentage adjustments per season, read through GetSeasonRate when GetStageGenerationRate builds
/// a point's rate.
/// </summary>
[Serializable]
public class SeasonGenerationRate
{
    [HeaderAttribute("春")]
    [SerializeField]
    private float m_SpringRate;

    [HeaderAttribute("夏")]
    [SerializeField]
    private float m_SummerRate;

    [HeaderAttribute("秋")]
    [SerializeField]
    private float m_AutumnRate;

    [HeaderAttribute("冬")]
    [SerializeField]
    private float m_WinterRate;

    /// <summary>
    /// 季節の確率を渡す
    /// </summary>
    public float GetSeasonRate(GameManager.Season season)
    {
        // Seasons outside the four cases return 0, which GetStageGenerationRate turns into a
        // neutral factor of 1.
        switch (season)
        {
            case GameManager.Season.Spring:
                return m_SpringRate;

            case GameManager.Season.Summer:
                return m_SummerRate;

            case GameManager.Season.Autumn:
                return m_AutumnRate;

            case GameManager.Season.Winter:
                return m_WinterRate;
        }

        return 0;
    }
}

[Serializable]
public class TimeGenerationRate
{
    [HeaderAttribute("5:00～8:00")]
    [SerializeField]
    private float m_FirstTimeRate;

    [HeaderAttribute("10:00～13:00")]
    [SerializeField]
    private float m_SecondTimeRate;

    [HeaderAttribute("15:00～18:00")]
    [SerializeField]
    private float m_ThreadTimeRate;

    /// <summary>
    /// Covers the last window; the hours between windows have no field of their own.
    /// </summary>
    [HeaderAttribute("18:00～21:00")]

    [SerializeField]
    private float m_FifthTimeRate;

    /// <summary>
    /// 時間帯の確率を渡す
    /// </summary>
    public float GetTimeRate(float endTime)
    {
        // Windows are inclusive at both ends and tested in order, so an hour of exactly 18 returns
        // the 15–18 rate before the 18–21 check is reached. Hours in the gaps, such as 9 or 14,
        // and hours outside 5–21 return 0.
        if (endTime >= 5 && endTime <= 8)
        {
            return m_FirstTimeRate;
        }
        if (endTime >= 10 && endTime <= 13)
        {
            return m_SecondTimeRate;
        }
        if (endTime >= 15 && endTime <= 18)
        {
            return m_ThreadTimeRate;
        }
        if (endTime >= 18 && endTime <= 21)
        {
            return m_FifthTimeRate;
        }
        return 0;
    }
}

[Serializable]
public class WeatherGenerationRate
{
    [HeaderAttribute("晴れ")]
    [SerializeField]
    private float m_SunnyRate;

    [HeaderAttribute("曇り")]
    [SerializeField]
    private float m_CloudinessRate;

    [SerializeField]
    [HeaderAttribute("雨")]
    private float m_RainyRate;

    /// <summary>
    /// 天気の確率を渡す
    /// </summary>
    public float GetWeatherRate(GameManager.Weather weather)
    {
        // Weather values outside the three cases return 0, a neutral adjustment in
        // GetStageGenerationRate.
        switch (weather)
        {
            case GameManager.Weather.Sunny:
                return m_SunnyRate;

            case GameManager.Weather.Cloudiness:
                return m_CloudinessRate;

            case GameManager.Weather.Rainy:
                return m_RainyRate;
        }

        return 0;
    }
}

/// <summary>
/// Bundles one point's base rate with its season, time and weather tables; ConditionGenerationRate
/// keeps one of these per point and multiplies them together.
/// </summary>
[Serializable]
public class FishPointGenerationRate
{
    /// <summary>
    /// Base rate that GetStageGenerationRate scales by the season, time and weather percentages.
    /// </summary>
    [HeaderAttribute("基本値")]
    [SerializeField]
    private float m_DefaultRate;

    [HeaderAttribute("///季節の確率///")]
    [SerializeField]
    private SeasonGenerationRate m_SeasonGenerationRate;

    [HeaderAttribute("///時間帯の確率///")]
    [SerializeField]
    private TimeGenerationRate m_TimeGenerationRate;

    [HeaderAttribute("///天気の確率///")]
    [SerializeField]
    private WeatherGenerationRate m_WeatherGenerationRate;

    public float DefaultRate
    {
        get { return m_DefaultRate; }
        set { m_DefaultRate = value; }
    }

    public SeasonGenerationRate SeasonGenerationRate
    {
        get { return m_SeasonGenerationRate; }
        set { m_SeasonGenerationRate = value; }
    }

    public TimeGenerationRate TimeGenerationRate
    {
        get { return m_TimeGenerationRate; }
        set { m_TimeGenerationRate = value; }
    }

    public WeatherGenerationRate WeatherGenerationRate
    {
        get { return m_WeatherGenerationRate; }
        set { m_WeatherGenerationRate = value; }
    }
}

/// <summary>
/// Holds the per-point rates for one named stage, with points addressed by array index.
/// </summary>
[Serializable]
public class ConditionGenerationRate
{
    [HeaderAttribute("ステージ名")]
    [SerializeField]
    private string m_Name;

    [SerializeField]
    [HeaderAttribute("[ポイントごとの確率]")]
    private FishPointGenerationRate[] m_FishPointGenerationRate;

    public string Name
    {
        get
        {
            return m_Name;
        }
    }

    public FishPointGenerationRate[] FishPointGenerationRate
    {
        get
        {
            return m_FishPointGenerationRate;
        }
    }

    public void SetFishPointGenerationRate(List<FishPointGenerationRate> fishPointGenerationRate)
    {
        m_FishPointGenerationRate = fishPointGenerationRate.ToArray();
    }

    public float GetStageGenerationRate(int pointCondition, GameManager.Season season, float endTime, GameManager.Weather weather)
    {
        // Each adjustment is a percentage that is added to 1 and multiplied in. Example:
        // DefaultRate 10 with season 20, time -50 and weather 0 gives 10 × 1.2 × 0.5 × 1 = 6.
        // pointCondition indexes the point array directly, so it must be within range.
        float fValue = FishPointGenerationRate[pointCondition].DefaultRate;
        fValue *= (1 + FishPointGenerationRate[pointCondition].SeasonGenerationRate.GetSeasonRate(season) * 0.01f);
        fValue *= (1 + FishPointGenerationRate[pointCondition].TimeGenerationRate.GetTimeRate(endTime) * 0.01f);
        fValue *= (1 + FishPointGenerationRate[pointCondition].WeatherGenerationRate.GetWeatherRate(weather) * 0.01f);

        return fValue;
    }
}

/// <summary>
/// Groups the condition sets for one place name and looks them up by Name.
/// </summary>
[Serializable]
public class StageGenerationRate
{
    [HeaderAttribute("地名")]
    [SerializeField]
    private string m_Name;

    [HeaderAttribute("[ステージ毎の確率]")]
    [SerializeField]
    private ConditionGenerationRate[] m_ConditionGenerationRate;

    public string Name
    {
        get
        {
            return m_Name;
        }
    }

    public ConditionGenerationRate[] ConditionGenerationRate
    {
        get
        {
            return m_ConditionGenerationRate;
        }
    }

    public void SetConditionGenerationRate(List<ConditionGenerationRate> fishPointGenerationRate)
    {
        m_ConditionGenerationRate = fishPointGenerationRate.ToArray();
    }

    public ConditionGenerationRate GetPointCondition(string name)
    {
        // Returns the first condition set whose Name equals name. When none does, an error is
        // logged and null is returned, so callers must check the result.
        for (int i = 0; i < ConditionGenerationRate.Length; i++)
        {
            if (ConditionGenerationRate[i].Name == name)
            {
                return ConditionGenerationRate[i];
            }
        }

        Debug.LogError("FishConditionGenerationRate:情報がありません。");
        return null;
    }
}

/// <summary>
/// Per-fish values for four time windows, matched by hour in GetTimeProbability.
/// </summary>
[Serializable]
public class TimeGenerationList
{
    [HeaderAttribute("魚の名前")]
    [SerializeField]
    private string m_Name;

    /// <summary>
    /// Public as well as serialized, so other code can read or write it directly besides going
    /// through the getter and SetFirstTime; the next three fields are the same.
    /// </summary>
    [HeaderAttribute("5:00～8:00")]
    [SerializeField]
    public int m_FirstTime;

    [HeaderAttribute("10:00～13:00")]
    [SerializeField]
    public int m_SecondTime;

    [SerializeField]
    [HeaderAttribute("15:00～18:00")]
    public int m_ThreadTime;

    [SerializeField]
    [HeaderAttribute("18:00～21:00")]
    public int m_FifthTime;

    public string Name
    {
        get
        {
            return m_Name;
        }
    }

    public int FirstTime
    {
        get
        {
            return m_FirstTime;
        }
    }

    public int SecondTime
    {
        get
        {
            return m_SecondTime;
        }
    }

    public int ThreadTime
    {
        get
        {
            return m_ThreadTime;
        }
    }

    public int FifthTime
    {
        get
        {
            return m_FifthTime;
        }
    }

    public void SetFirstTime(int probability)
    {
        m_FirstTime = probability;
    }

    public void SetSecondTime(int probability)
    {
        m_SecondTime = probability;
    }

    public void SetThreadTime(int probability)
    {
        m_ThreadTime = probability;
    }

    public void SetFifthTime(int probability)
    {
        m_FifthTime = probability;
    }

    public int GetTimeProbability(int endTime)
    {
        // Same windows and test order as TimeGenerationRate.GetTimeRate but on whole hours: 18
        // gives m_ThreadTime, and hours in the gaps or outside 5–21 give 0.
        if (endTime >= 5 && endTime <= 8)
        {
            return m_FirstTime;
        }
        if (endTime >= 10 && endTime <= 13)
        {
            return m_SecondTime;
        }
        if (endTime >= 15 && endTime <= 18)
        {
            return m_ThreadTime;
        }
        if (endTime >= 18 && endTime <= 21)
        {
            return m_FifthTime;
        }
        return 0;
    }
}
