/*
 * Holds one experience value per entry, wrapped in a struct. Both getters read the inspector
 * array, and the indexed one throws outside its bounds.
 */
using UnityEngine;

/// <summary>
/// プレイヤー経験値テーブル
/// </summary>
public class PlayerExpTbl : MonoBehaviour
{
    [System.Serializable]
    public struct PlayerExp
    {
        public int m_exp;
    }


    [SerializeField]
    PlayerExp[] m_PlayerExpInfo;

    /// <summary>
    /// プレイヤー経験値情報処理すべて
    /// </summary>
    public PlayerExp[] getPlayerExpInfo()
    {
        return m_PlayerExpInfo;
    }

    /// <summary>
    /// プレイヤー経験値情報処理
    /// </summary>
    public PlayerExp getPlayerExpInfo(int index)
    {
        return m_PlayerExpInfo[index];
    }
}
