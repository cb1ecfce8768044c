using UnityEngine;

/// <summary>
/// ルアーのロックアイコン：押すとそのルアーの購入ダイアログを開く
/// A lure locked by the mission's lure condition (IsSpecificLook) cannot be bought here.
/// </summary>
public class PushReleaseLure : MonoBehaviour
{
	/// <summary>
	/// このアイコンのルアー
	/// </summary>
	[SerializeField]
	private BassLure.LureType m_LureType;

	/// <summary>
	/// ルアー購入用ダイアログ
	/// </summary>
	[SerializeField]
	private LureStrengtheningDialogGUI m_BuyDialog;

	private bool mIsSpecificLook = false;

	/// <summary>
	/// 条件によるロックか (購入不可)
	/// </summary>
	public bool IsSpecificLook
	{
		get { return mIsSpecificLook; }
		set { mIsSpecificLook = value; }
	}

	/// <summary>
	/// ロックアイコンが押された時
	/// </summary>
	public void PushReleaseLureIcon()
	{
		if (mIsSpecificLook || !m_BuyDialog)
		{
			Singleton<SoundManager>.Instance.PlaySE("seCancel");
			return;
		}
		Singleton<SoundManager>.Instance.PlaySE("seButton");

		EquipWindow equipWindow = GetComponentInParent<EquipWindow>();
		if (equipWindow)
		{
			// Closing the purchase result presses this lure's icon.
			equipWindow.ReleaseIndex = (int)m_LureType;
		}
		m_BuyDialog.OpenLureBuyDialogGUI((int)m_LureType);
	}
}
