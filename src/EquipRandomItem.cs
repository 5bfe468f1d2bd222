using UnityEngine;

/// <summary>
/// Example script showing how items can be equipped at run-time.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// If no equipment has been specified, do nothing
		if (equipment == null) return;

		// Retrieve the full list of inventory items
		var list = InvDatabase.list[0].items;
		// Requires InvDatabase.list to have at least one entry; only the first database's items
		// are drawn from.
		if (list.Count == 0) return;

		// Randomize the quality range
		int qualityRange = 12;

		// Pick a random item ID
		int randomItemIndex = Random.Range(0, list.Count);
		// Integer Random.Range excludes list.Count, so the index is always valid.
		InvBaseItem bi = list[randomItemIndex];

		// Create a new item
		InvGameItem item = new InvGameItem(randomItemIndex, bi);

		// Randomize the item's quality and level, just because
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityRange);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);

		// Equip the new item
		equipment.Equip(item);
	}
}
