/*
 * Holds NPC move targets, each a position and a rotation vector, returned as the whole array or as
 * one copied entry by unchecked index.
 */
using UnityEngine;

/// <summary>
/// NPC移動位置テーブル
/// </summary>
public class NPCMovePosTbl : MonoBehaviour
{ 
	[System.Serializable]
    public struct NPCMovePos
    {
		public Vector3 mPos;
		public Vector3 mRotation;
    }

    [SerializeField]
    NPCMovePos[] m_NPCMovePos;

    public NPCMovePos[] getNPCMovePos()
    {
        return m_NPCMovePos;
    }

    public NPCMovePos getNPCMovePos(int index)
    {
        return m_NPCMovePos[index];
    }
}
