using UnityEngine;

/// <summary>
/// The items in effect for the current play. An item's flag is raised when the player uses it
/// and read by the code it changes.
/// </summary>
public class ItemManager : Singleton<ItemManager>
{
	/// <summary>
	/// アイテムの種類. The value is the item number of the save data, the icons ("item_iconNN")
	/// and the flag bit.
	/// </summary>
	public enum ItemType
	{
		UpAppealRange,	//!< ルアーのアピール範囲アップ
		CoinUp,			//!< 報酬アップ
		FishSearcher,	//!< 魚探: the target fish stand out on the sonar
	}

	//! 報酬アップの倍率
	[SerializeField]
	[Header("報酬アップの倍率")]
	private float m_CoinUpCoefficient = 2.0f;

	//! 魚探の対象 (bit mask by FishType)
	[SerializeField]
	[Header("魚探の対象")]
	private int m_FishSearcherTarget = (1 << (int)FishManager.FishType.BlackBass)
		| (1 << (int)FishManager.FishType.SmallmouthBass)
		| (1 << (int)FishManager.FishType.SpottedBass)
		| (1 << (int)FishManager.FishType.PeacockBass);

	//! 使用中のアイテム (bit by ItemType)
	private int mItemFlag;

	/// <summary>
	/// Raises or lowers the flag of an item.
	/// </summary>
	public void SetFlag(ItemType type, bool active)
	{
		if (active)
		{
			mItemFlag |= 1 << (int)type;
		}
		else
		{
			mItemFlag &= ~(1 << (int)type);
		}
	}

	/// <summary>
	/// True while the item is in effect.
	/// </summary>
	public bool FlagCheck(ItemType type)
	{
		return (mItemFlag & (1 << (int)type)) != 0;
	}

	/// <summary>
	/// 報酬の倍率: 1 unless the reward item is in effect.
	/// </summary>
	public float CoinUpCoefficient
	{
		get { return FlagCheck(ItemType.CoinUp) ? m_CoinUpCoefficient : 1.0f; }
	}

	/// <summary>
	/// The fish kinds the searcher marks (bit by FishType); none without the searcher item.
	/// </summary>
	public int FishSearcherTargetMask
	{
		get { return FlagCheck(ItemType.FishSearcher) ? m_FishSearcherTarget : 0; }
	}
}
