using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Quick-item manager of a native fight.
/// </summary>
public class Item_Manger : MonoBehaviour
{
	public delegate void ItemUseDelegate();

	public ItemUseDelegate ItemCallBack;

	public static Item_Manger CreateItemManager(Fighter fighter) { throw new System.NotImplementedException(); }
	public void InitItem(List<long> quickItemUids) { throw new System.NotImplementedException(); }
	public bool UseItem(int index, long itemUid) { throw new System.NotImplementedException(); }
}
