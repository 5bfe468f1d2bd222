using UnityEngine;
using DevelopEngine;
using System.Collections.Generic;

/// <summary>
/// Quick-item manager of a native fight. The quick bar's items are applied here, on the player's
/// pet, before QItemInGameMgr asks MsgLoop to spend one; each slot then waits its item's Cd.
/// </summary>
public class Item_Manger : MonoBehaviour
{
	public delegate void ItemUseDelegate();

	public ItemUseDelegate ItemCallBack;

	private Fighter m_fighter;

	/// <summary>Item uid of each quick slot, 0 for an empty one.</summary>
	private List<long> m_quickItems = new List<long>();

	/// <summary>Seconds of cooldown left in each quick slot.</summary>
	private float[] m_cds = new float[0];

	public static Item_Manger CreateItemManager(Fighter fighter)
	{
		GameObject managerObject = new GameObject("item_manger");
		Item_Manger manager = managerObject.AddComponent<Item_Manger>();
		manager.m_fighter = fighter;
		return manager;
	}

	/// <summary>
	/// Takes the quick slots as they are at the start of the fight; a slot emptied later is
	/// refused by the item count check in UseItem.
	/// </summary>
	public void InitItem(List<long> quickItemUids)
	{
		m_quickItems = quickItemUids != null ? new List<long>(quickItemUids) : new List<long>();
		m_cds = new float[m_quickItems.Count];
	}

	void Update()
	{
		for (int i = 0; i < m_cds.Length; ++i)
		{
			if (m_cds[i] > 0)
			{
				m_cds[i] -= Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Applies the item in slot index to the main pet. False, and nothing applied, for a bad slot,
	/// an item that is not in the slot, a slot in cooldown, an item still waiting for its use
	/// reply, none left, or no pet.
	/// </summary>
	public bool UseItem(int index, long itemUid)
	{
		if (index < 0 || index >= m_quickItems.Count || itemUid == 0 || m_quickItems[index] != itemUid)
		{
			return false;
		}

		if (m_cds[index] > 0)
		{
			return false;
		}

		ItemSystem itemSystem = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem;
		if (itemSystem.ItemInUse.Contains(itemUid) || itemSystem.GetItemCount(itemUid) <= 0)
		{
			return false;
		}

		if (m_fighter == null || m_fighter.MainCtl == null)
		{
			return false;
		}

		Item_base item = Item_base.CreateItem(itemSystem.GetItemTempId(itemUid), 1);
		if (item == null)
		{
			return false;
		}

		item.Use(m_fighter.MainCtl.gameObject);

		m_cds[index] = item.Template.Cd;
		// QItemInGameMgr's reply handler takes the uid out again.
		itemSystem.ItemInUse.Add(itemUid);

		if (ItemCallBack != null)
		{
			ItemCallBack();
		}

		return true;
	}
}
