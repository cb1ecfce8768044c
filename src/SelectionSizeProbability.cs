/*
 * Pairs one size name with an integer array of probabilities. SetProbability copies a List through
 * ToArray, and Probability returns the stored array itself.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class SelectionSizeProbability
{
    //サイズ名
    [HeaderAttribute("サイズ名")]
    [SerializeField]
    private string m_SizeName;

    //確率
    [HeaderAttribute("確率")]
    [SerializeField]
    private int[] m_Probability;



    public string SizeName { get { return m_SizeName; } }
    public int[] Probability { get { return m_Probability; } }

    public void SetName(string name) { m_SizeName = name; }
    public void SetProbability(List<int> list) { m_Probability = list.ToArray(); }
}
