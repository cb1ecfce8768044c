/*
 * Holds, for each fish, four float arrays of weights for the next action (violent, move, escape,
 * jump), each indexed by the previous action in that same order. GetParameter turns one fish's
 * arrays into a four-row matrix on first use and caches it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FishActionProbability
{
    //各行動のParameter
    [HeaderAttribute("各行動のParameter")]
    [SerializeField]
    ActionProbability_Parameter[] m_ActionProbabilityParameter;

    public ActionProbability_Parameter[] ActionProbabilityParameter { get { return m_ActionProbabilityParameter; } }

    [Serializable]
    public class ActionProbability_Parameter
    {
        /// <summary>
        /// isInit and mFishTypeMove carry no SerializeField, so Unity does not store them; after a
        /// load, the first GetParameter call builds the matrix afresh from the arrays.
        /// </summary>
        public ActionProbability_Parameter()
        {
            isInit = false;
        }

        //魚の名前
        [HeaderAttribute("魚の名前")]
        [SerializeField]
        private string m_FishName;

        //暴れる
        [HeaderAttribute("暴れる")]
        [Tooltip("前回までの行動。\n上から「暴れる」「移動」「逃げる」「ジャンプ」の順番になっている。")]
        [SerializeField]
        private float[] m_Violent;

        //移動
        [HeaderAttribute("移動")]
        [Tooltip("前回までの行動。\n上から「暴れる」「移動」「逃げる」「ジャンプ」の順番になっている。")]
        [SerializeField]
        private float[] m_Move;

        //逃げる
        [HeaderAttribute("逃げる")]
        [Tooltip("前回までの行動。\n上から「暴れる」「移動」「逃げる」「ジャンプ」の順番になっている")]
        [SerializeField]
        private float[] m_Escape;

        //ジャンプ
        [HeaderAttribute("ジャンプ")]
        [Tooltip("前回までの行動。\n上から「暴れる」「移動」「逃げる」「ジャンプ」の順番になっている")]
        [SerializeField]
        private float[] m_Jump;


        public string FishName { get { return m_FishName; } }
        public float[] Violent { get { return m_Violent; } }
        public float[] Move { get { return m_Move; } }
        public float[] Escape { get { return m_Escape; } }
        public float[] Jump { get { return m_Jump; } }

        //1,移動 2,逃げる 3,ジャンプ
        private float[,] mFishTypeMove;
        public float[,] FishTypeMove { get { return mFishTypeMove; } }
        private bool isInit;

        private void Init()
        {
            // Rows are violent, move, escape and jump. There are Move.Length columns, but only
            // columns 0 to 3 are filled, so every array needs at least four entries and any later
            // columns stay 0. For example, Move = {0.1, 0.5, 0.2, 0.2, 0.9} gives row 1 as 0.1,
            // 0.5, 0.2, 0.2, 0.
            mFishTypeMove = new float[4, Move.Length];

            for (int numLoop = 0; numLoop < 4; numLoop++)
            {
                if (numLoop == 0)
                {
                    mFishTypeMove[0, numLoop] = 0;
                    mFishTypeMove[1, numLoop] = 0;
                    mFishTypeMove[2, numLoop] = 0;
                    mFishTypeMove[3, numLoop] = 0;
                }
                mFishTypeMove[0, numLoop] = Violent[numLoop];
                mFishTypeMove[1, numLoop] = m_Move[numLoop];
                mFishTypeMove[2, numLoop] = m_Escape[numLoop];
                mFishTypeMove[3, numLoop] = m_Jump[numLoop];
            }

            isInit = true;
        }

        public float[,] GetParameter()
        {
            // The matrix is built only when isInit is false or the matrix is null. The Set methods
            // do not clear isInit, so a matrix built before them keeps the earlier values.
            if (!isInit || mFishTypeMove == null)
                Init();

            return mFishTypeMove;
        }

        public void SetName(string name) { m_FishName = name; }
        public void SetViolent(List<float> list) { m_Violent = list.ToArray(); }
        public void SetMove(List<float> list) { m_Move = list.ToArray(); }
        public void SetEscape(List<float> list) { m_Escape = list.ToArray(); }
        public void SetJump(List<float> list) { m_Jump = list.ToArray(); }

    }

    /// <summary>
    /// The list is copied into a new array, so later changes to the list are not seen here.
    /// </summary>
    public void SetActionProbabilityParameter(List<ActionProbability_Parameter> list) { m_ActionProbabilityParameter = list.ToArray(); }
}
