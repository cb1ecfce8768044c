/*
 * Shows a congratulations object on request and hides it 1.5 seconds after ScaleBouncingComp runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------------
// 祝GUI
//---------------------------------------------------------
public class CongratulationsGUI : MonoBehaviour {

    [Header("GUIのオブジェクト")]
    [SerializeField]
    GameObject m_GUIObject;

	[SerializeField]
	[Header("ステージ解放をお知らせするGUI")]
	FieldOpenGUI m_StageReleaseGUI;

	/// <summary>
	/// 1でステージ解放のお知らせを表示
	/// </summary>
	[System.NonSerialized]
	public int StageReleaseFlag;
	
	/// <summary>
	/// Starting the coroutine by name means renaming WaitHide breaks this without a compile error.
	/// The coroutine belongs to this component, so deactivating its GameObject within 1.5 s leaves
	/// m_GUIObject shown.
	/// </summary>
	private void ScaleBouncingComp()
	{
        StartCoroutine("WaitHide");
	}

    // GUIを出現させる
    public void CongratulationsGUIActive()
    {
        m_GUIObject.SetActive(true);
    }

    // GUI非表示
    private IEnumerator WaitHide()
    {
        yield return new WaitForSeconds(1.5f);
        m_GUIObject.SetActive(false);
    }
}
