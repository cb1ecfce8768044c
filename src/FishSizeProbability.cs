/*
 * Names a set of size probabilities, each a size name with an integer probability.
 * SetSizeProbability copies a List into a new array, while Probability returns the stored array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FishSizeProbability
{
    //確率名
    [HeaderAttribute("確率名")]
    [SerializeField]
    private string m_ProbabilityName;


    //サイズ別確率
    [HeaderAttribute("サイズ別確率")]
    [SerializeField]
    private SizeProbability[] m_SizeProbability;

    public string ProbabilityName { get { return m_ProbabilityName; } }
    public SizeProbability[] Probability { get { return m_SizeProbability; } }

    public void SetName(string name) { m_ProbabilityName = name; }
    public void SetSizeProbability(List<SizeProbability> list) { m_SizeProbability = list.ToArray(); }

    /// <summary>
    /// The probability is a plain int with no bound or total check here, so whether the entries sum
    /// to 100 or to any other figure depends on the data.
    /// </summary>
    [Serializable]
    public class SizeProbability
    {
        //サイズ名
        [HeaderAttribute("サイズ名")]
        [SerializeField]
        private string m_SizeName;

        //確率
        [HeaderAttribute("確率")]
        [SerializeField]
        private int m_Probability;


        public string SizeName { get { return m_SizeName; } }
        public int Probability { get { return m_Probability; } }

        public void SetName(string name) { m_SizeName = name; }
        /// <summary>
        /// The value is stored as given; a negative number is not rejected.
        /// </summary>
        public void SetProbability(int list) { m_Probability = list; }
    }
}
