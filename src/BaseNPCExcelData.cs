/*
 * Holds one NPC info table filled through the Unity inspector and exposes it read-only as
 * NpcInfoTable.
 */
using UnityEngine;

//NPCの基本データ
public class BaseNPCExcelData : BaseExcelData
{
    //NPCの基本データ
    [HeaderAttribute("NPCの基本データ")]
    [SerializeField]
    NPCInfoTbl m_NpcInfoTable;

    public NPCInfoTbl NpcInfoTable { get { return m_NpcInfoTable; } }
}
