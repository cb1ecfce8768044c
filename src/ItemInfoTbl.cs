using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アイテム情報テーブル
/// </summary>
public class ItemInfoTbl : MonoBehaviour
{
	/// <summary>
	/// One item of the table.
	/// </summary>
	[System.Serializable]
	public struct ItemInfo
	{
		public ItemManager.ItemType type;	// アイテムの種類
		public int price;					// 値段 (coins)
	}

	/// <summary>
	/// The items as a serialized list, read as a table by item type.
	/// </summary>
	[System.Serializable]
	public class ItemInfoExtend
	{
		[SerializeField]
		ItemInfo[] m_ItemInfo;

		/// <summary>
		/// The items by type; a later row of the same type replaces an earlier one.
		/// </summary>
		public Dictionary<ItemManager.ItemType, ItemInfo> GetTable()
		{
			Dictionary<ItemManager.ItemType, ItemInfo> table = new Dictionary<ItemManager.ItemType, ItemInfo>();
			if (m_ItemInfo != null)
			{
				foreach (ItemInfo info in m_ItemInfo)
				{
					table[info.type] = info;
				}
			}
			return table;
		}
	}

	public ItemInfoExtend m_ItemInfoExtend = new ItemInfoExtend();
}
