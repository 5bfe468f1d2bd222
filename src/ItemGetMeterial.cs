/*
 * Fills one material row from the item table by id. Count, name and icon are always set, and the
 * star row is initialized and shown only for items whose main type is 1; for every other type it
 * is hidden.
 */
using UnityEngine;

public class ItemGetMeterial : MonoBehaviour
{
    public UILabel lab_itemName;
    public UILabel lab_itemCount;
    public UISprite sp_item;
    public StarLevelInPetMain obj_star;


    public void InitItem(int itemId,int count)
    {
        lab_itemCount.text = count.ToString();
        ItemTemplate itemLocalInfo = GameTables.itemTable.Get(itemId);
        lab_itemName.text = itemLocalInfo.Name;
        sp_item.spriteName = itemLocalInfo.QuickIco;
        if(itemLocalInfo.ItemMainType == 1)
        {
            obj_star.InitStarLevle(itemLocalInfo.StarLevel);
            obj_star.gameObject.SetActive(true);
        }
        else
        {
            obj_star.gameObject.SetActive(false);
        }
    }

}
