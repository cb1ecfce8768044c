using UnityEngine;

/// <summary>
/// ルアー装備画面のルアーアイコン
/// A press equips the icon's lure and rebuilds the equip window, which moves the cursor here.
/// </summary>
public class LureIconSelect : MonoBehaviour
{
	/// <summary>
	/// このアイコンのルアー
	/// </summary>
	[SerializeField]
	private BassLure.LureType m_LureType;

	/// <summary>
	/// 選択カーソルを置く位置 (なければ自身)
	/// </summary>
	[SerializeField]
	private Transform m_PosSelect;

	/// <summary>
	/// ルアー装備画面 (なければ親から探す)
	/// </summary>
	[SerializeField]
	private EquipWindow m_EquipWindow;

	/// <summary>
	/// ルアーの表示番号
	/// </summary>
	public int getLureIndex
	{
		get { return Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber((int)m_LureType); }
	}

	public Transform PosSelect
	{
		get { return m_PosSelect ? m_PosSelect : transform; }
	}

	/// <summary>
	/// アイコンが押された時
	/// </summary>
	public void pushLureIcon()
	{
		Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure = m_LureType;

		EquipWindow equipWindow = m_EquipWindow ? m_EquipWindow : GetComponentInParent<EquipWindow>();
		if (equipWindow)
		{
			// Decides the selection at once: texts, cursor and equip button follow the lure.
			equipWindow.SelectNum = getLureIndex;
			equipWindow.PushEquipDecision();
		}
	}
}
