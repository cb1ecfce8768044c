/*
 * Ties a fish name to named size probabilities, reusing FishSizeProbability.SizeProbability
 * entries. SetSizeProbability copies the list into a new array, and Probability returns that array
 * itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FishDifferentSizeProbability
{
    //魚の名前
    [SerializeField]
    [HeaderAttribute("魚の名前")]
    private string m_FishName;

    //サイズ別確率
    [SerializeField]
    [HeaderAttribute("サイズ別確率")]
    private FishSizeProbability.SizeProbability[] m_SizeProbability;


    public string FishName { get { return m_FishName; } }
    public FishSizeProbability.SizeProbability[] Probability { get { return m_SizeProbability; } }

    public void SetName(string name) { m_FishName = name; }
    public void SetSizeProbability(List<FishSizeProbability.SizeProbability> list) { m_SizeProbability = list.ToArray(); }
}
