using UnityEngine;

/// <summary>
/// 画面GUIの基底クラス
/// The root object of the screen is set in the scene; OpenStart shows it and CloseStart hides it.
/// A derived screen that shows or hides itself at another moment overrides them.
/// </summary>
public class GUIBase : MonoBehaviour
{
	/// <summary>
	/// 表示切替の対象となるGUIのルート
	/// </summary>
	[SerializeField]
	private GameObject m_GUI;

	/// <summary>
	/// The root of the screen; the component's own object when none is set.
	/// </summary>
	public GameObject GUI
	{
		get { return m_GUI ? m_GUI : gameObject; }
	}

	/// <summary>
	/// GUIを開く
	/// </summary>
	public virtual void OpenStart()
	{
		GUI.SetActive(true);
	}

	/// <summary>
	/// GUIを閉じる
	/// </summary>
	public virtual void CloseStart()
	{
		GUI.SetActive(false);
	}
}
