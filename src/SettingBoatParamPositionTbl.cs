/*
 * Holds per-stage camera and boat poses, each with a nested array of NPC boat poses. Getters
 * return a stage entry, its NPC array or one NPC pose, indexing stage first and NPC second.
 */
using UnityEngine;

/// <summary>
/// 位置設定ボート用パラメータ位置テーブル
/// </summary>
public class SettingBoatParamPositionTbl : MonoBehaviour
{
    /// <summary>
    /// 位置設定ボート用パラメータ位置
    /// </summary>
    [System.Serializable]
    public struct SettingBoatParamPosition
    {
        public Vector3 CameraPos;
        public Vector3 CameraAngle;

        public Vector3 TitleBoatPos;
        public Vector3 TitleBoatAngle;
        public SettingNpcBoatParamPosition[] NpcData;
    }


    /// <summary>
    /// 位置設定ボート用パラメータ位置のNPC情報
    /// </summary>
    [System.Serializable]
    public struct SettingNpcBoatParamPosition
    {
        public Vector3 BoatPos;
        public Vector3 BoatAngle;
    }

    [SerializeField]
    SettingBoatParamPosition[] m_SettingBoatParamPosition;

    public SettingBoatParamPosition[] getSettingBoatParamPositionTbl()
    {
        return m_SettingBoatParamPosition;
    }

    public SettingBoatParamPosition getSettingBoatParamPositionTbl(int index)
    {
        return m_SettingBoatParamPosition[index];
    }
    
    public SettingNpcBoatParamPosition[] getSettingNpcBoatParamPositioTbl(int stage)
    {
        return m_SettingBoatParamPosition[stage].NpcData;
    }

    /// <summary>
    /// Both indices are bounded only by the arrays themselves, so an out-of-range stage or NPC
    /// index throws. The array overload above returns the live NpcData array, not a copy.
    /// </summary>
    public SettingNpcBoatParamPosition getSettingNpcBoatParamPositioTbl(int stage, int index)
    {
        return m_SettingBoatParamPosition[stage].NpcData[index];
    }
};
