// Stand-in for NGUI 2.x example scripts: Spin, SpinWithMouse and the inventory example types
// (InvBaseItem, InvGameItem, InvDatabase, InvEquipment, UIItemSlot) used by the copied example files.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Turns the object by rotationsPerSecond (full turns per second about each local axis).</summary>
public class Spin : MonoBehaviour
{
	public Vector3 rotationsPerSecond = new Vector3(0f, 0.1f, 0f);

	void Update() { transform.rotation = transform.rotation * Quaternion.Euler(rotationsPerSecond * (Time.deltaTime * 360f)); }
}

/// <summary>A horizontal drag turns target (or this object) about the Y axis, half a degree per pixel times speed.</summary>
public class SpinWithMouse : MonoBehaviour
{
	public Transform target;
	public float speed = 1f;

	void OnDrag(Vector2 delta)
	{
		Transform t = target != null ? target : transform;
		t.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * t.localRotation;
	}
}

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket, _LastDoNotUse }

	public int id16;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary, _LastDoNotUse }

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	public readonly int baseItemID;
	public readonly InvBaseItem baseItem;

	public InvGameItem(int id, InvBaseItem bi) { baseItemID = id; baseItem = bi; }
}

/// <summary>An item list; the enabled databases are found by databaseID, an item ID being databaseID << 16 | id16.</summary>
public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> mList = new List<InvDatabase>();

	public int databaseID;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list { get { return mList.ToArray(); } }

	void OnEnable() { mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	public static InvBaseItem FindByID(int id32)
	{
		foreach (InvDatabase db in mList)
			if (db.databaseID == (id32 >> 16))
				foreach (InvBaseItem item in db.items)
					if (item.id16 == (id32 & 0xFFFF)) return item;
		return null;
	}
}

/// <summary>The items worn, one per slot.</summary>
public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];

	/// <summary>Puts the item into its base item's slot and returns the item it replaced.</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null) return null;
		if (item.baseItem != null) return Replace(item.baseItem.slot, item);
		Debug.LogWarning("Can't resolve the item ID of " + item.baseItemID);
		return item;
	}

	/// <summary>Puts item (or nothing) into the slot and returns the previous one; an item for another slot is handed back.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None || (item != null && item.baseItem != null && item.baseItem.slot != slot)) return item;
		InvGameItem prev = mItems[(int)slot - 1];
		mItems[(int)slot - 1] = item;
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return slot == InvBaseItem.Slot.None ? null : mItems[(int)slot - 1]; }
}

/// <summary>A click picks up the slot's item, or puts the item held onto the slot (swapping).</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem mDraggedItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (mDraggedItem != null) OnDrop(null);
		else if (observedItem != null) mDraggedItem = Replace(null);
	}

	void OnDrop(GameObject go) { mDraggedItem = Replace(mDraggedItem); }
}
