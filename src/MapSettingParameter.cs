/*
 * Stores, in an editor-made Unity asset, the text prefix for map scene names; the
 * MapSceneHeaderName property returns it unchanged from the nested serialized group, and nothing
 * here changes it at runtime.
 */
using UnityEngine;

public class MapSettingParameter: ScriptableObject {

#pragma warning disable 0649 // SerializeFieldによるアサインの警告を無視

    [SerializeField]
    [Header("/=============マップの読み込み時のパラメーター===============/")]
    private MapSceneLodeParameter m_MapSceneLodeParameter;           //	マップシーンの読み込みのパラメーター

#pragma warning restore 0649 // SerializeFieldによるアサインの警告を無視

    [System.Serializable]
    private class MapSceneLodeParameter{

        [Header("シーンの頭文字")]
        public string MapSceneHeaderName;        //  読み込むシーンの頭文字
    }

    public string MapSceneHeaderName
    {
        get
        {
            return m_MapSceneLodeParameter.MapSceneHeaderName;
        }
    }


}
