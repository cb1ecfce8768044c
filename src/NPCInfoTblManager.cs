using UnityEngine;

/// <summary>
/// NPC情報テーブル管理クラス
/// </summary>
public class NPCInfoTblManager : Singleton<NPCInfoTblManager>
{
    /// <summary>
    /// NPCテーブル情報
    /// </summary>
    [SerializeField]
    private NPCInfoTbl[] m_npcInfoTbl;

    /// <summary>
    /// Empty Unity callbacks. They can be removed without changing behaviour.
    /// </summary>
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// NPC情報テーブル取得
    /// </summary>
    /// <param name="valCourseType">コース種別</param>
    /// <returns>NPC情報テーブル</returns>
    public NPCInfoTbl GetNPCInfoTbl(int valCourseType)
    {
        return m_npcInfoTbl[valCourseType];
    }
}
