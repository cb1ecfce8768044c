/*
 * Keeps one float array of line-out values indexed by life, copied from a List by SetLineOut.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FishLineOut
{
    //ライフ別
    [HeaderAttribute("ライフ別")]
    [SerializeField]
    private float[] m_LineOut;

    public float[] LineOut { get { return m_LineOut; } }

    public void SetLineOut(List<float> list) { m_LineOut = list.ToArray(); }
}
