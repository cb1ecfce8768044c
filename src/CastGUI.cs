using UnityEngine;

/// <summary>
/// キャスト中(通常時)のGUI
/// Holds the spear button, whose sprite follows the equipped spear.
/// </summary>
public class CastGUI : GUIBase
{
	/// <summary>
	/// スピアボタンの画像
	/// </summary>
	[SerializeField]
	private tk2dSprite m_SpearButton;

	/// <summary>
	/// スピアボタンの画像名(後ろにスピア番号2桁が付く)
	/// </summary>
	[SerializeField]
	private string m_SpearSpriteName = "button_spear_icon";

	public override void OpenStart()
	{
		base.OpenStart();
		ChangeSpearButton();
	}

	/// <summary>
	/// 装備中のスピアに合わせてボタンの画像を切り替える
	/// A spear that is not infinite and has none left gets the greyed "_n" sprite.
	/// </summary>
	public void ChangeSpearButton()
	{
		if (!m_SpearButton)
		{
			return;
		}
		Player player = Singleton<PlayerManager>.Instance.Player;
		int spear = (int)player.CurrentEquipBassLure;
		m_SpearButton.SetSprite(m_SpearSpriteName + spear.ToString("D2") + (player.IsEquipLureUsedUp ? "_n" : ""));
	}
}
