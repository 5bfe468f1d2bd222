using UnityEngine;

/// <summary>
/// An item of a native fight, applied to a pet.
/// </summary>
public class Item_base
{
	public ItemTemplate Template { get; private set; }

	public static Item_base CreateItem(int itemId, int count) { throw new System.NotImplementedException(); }
	public void Use(GameObject target) { throw new System.NotImplementedException(); }
}
