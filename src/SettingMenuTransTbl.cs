/*
 * Holds camera, boat and player transforms for the settings menu, one entry per index. Each entry
 * has three camera position and angle pairs for the normal, boat and face views.
 */
using UnityEngine;

/// <summary>
/// 設定メニュー用トランスフォームテーブル
/// </summary>
public class SettingMenuTransTbl : MonoBehaviour
{
    /// <summary>
    /// 設定メニュー用トランスフォーム
    /// </summary>
    [System.Serializable]
    public struct SettingMenuTrans
    {
        public Vector3 CameraNormalPos;
        public Vector3 CameraBoatPos    ;
        public Vector3 CameraFacePos;

        public Vector3 CameraNormalAngle;
        public Vector3 CameraBoatAngle;
        public Vector3 CameraFaceAngle;

        public Vector3 BoatPos;
        public Vector3 BoatAngle;

        public Vector3 PlayerLocalPos;
        public Vector3 PlayerLocalAngle;
        /// <summary>
        /// BoatPos_iPad sits alongside BoatPos as a separate value; nothing in this table chooses
        /// between them.
        /// </summary>
        public Vector3 BoatPos_iPad;
    }


    [SerializeField]
    SettingMenuTrans[] m_SettingMenuTransTbl;

    public SettingMenuTrans[] getSettingMenuTransTbl()
    {
        return m_SettingMenuTransTbl;
    }

    public SettingMenuTrans getSettingMenuTransTbl(int index)
    {
        return m_SettingMenuTransTbl[index];
    }
};
