/*
 * Holds key settings as an asset edited in the Unity Inspector. The values live in one nested
 * serializable class, and the public read-only properties forward straight to its fields. By the
 * Inspector tooltips, each key array is indexed by environment: element 0 for developers, 1 for
 * debug and 2 for release.
 */
using UnityEngine;

/// <summary>
/// ネットワーク関連の設定項目をInspector上で管理する
/// </summary>
public class NetworkSettingParameter : ScriptableObject
{
    /// <summary>
    /// The field is private, but SerializeField makes Unity store it in the asset and show it in
    /// the Inspector. Every property reads through this single instance, so the key arrays are
    /// handed out as the stored array references, not copies.
    /// </summary>
    [SerializeField,Header("/---------NCMB関連関連の設定項目----------/")]
    NCMBSettingParameter m_NCMBParame;

    #region プロパティ  
    /// <summary>
    /// アプリケーションキーをパラメータから取得する
    /// </summary>
    public string[] NCMB_ApplicationKey { get { return m_NCMBParame.m_ApplicationKey; } }
    /// <summary>
    /// クライアントキーをパラメータから取得する
    /// </summary>
    public string[] NCMB_ClientKey { get { return m_NCMBParame.m_ClientKey; } }
    /// <summary>
    /// プッシュ通知の送信キーをパラメータから取得する
    /// </summary>
    public string NCMB_SendKey { get { return m_NCMBParame.m_SendKey; } }
    #endregion

    /// <summary>
    /// NCMB関連の設定パラメータ
    /// </summary>
    [System.Serializable]
    class NCMBSettingParameter
    {
        /// <summary>
        /// アプリケーションキー
        /// </summary>
        [Header("アプリケーションキー"),Tooltip("Element 0:開発者用\nElement 1:デバッグ用\nElement 2:リリース用\n")]
        public string[] m_ApplicationKey;

        /// <summary>
        /// クライアントキー
        /// </summary>
        [Header("クライアントキー"),Tooltip("Element 0:開発者用\nElement 1:デバッグ用\nElement 2:リリース用\n")]
        public string[] m_ClientKey;

        /// <summary>
        /// プッシュ通知の送信キー
        /// </summary>
        [Header("プッシュ通知の送信キー")]
        public string m_SendKey;
    }
}
