/*
 * Shows one slot of the player's quick-item bar inside the shop. InitQuickItemInShop reads the
 * slot's stored value from the quick item manager, where 0 means empty, and resolves it to an item
 * template id. UpdateItemSP then either shows the icon and count or hides both. Adding goes
 * through the manager first and changes the slot only if the manager accepts; clicking a filled
 * slot removes its item.
 */
using DevelopEngine;
using System.Collections.Generic;
using UnityEngine;

public class QuickItemInShop : MonoBehaviour
{
    /// <summary>
    /// 快捷装备编号（1~3）
    /// </summary>
    public int itemNum;

    public UISprite sp_item;
    public UILabel  lab_itemCount;

    /// <summary>
    /// Reference to the manager's list as read at init; nonzero entries are turned into template
    /// ids by GetItemTempId.
    /// </summary>
    private List<long> quickItems;

    public bool hasItem;
    public int itemId;

    public void InitQuickItemInShop()
    {
        // The slot index is itemNum-1, so slot 1 reads entry 0.
        quickItems = GameInfo.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems;
        
        //没有道具
        if (quickItems[itemNum-1] == 0)
        {
            itemId = 0;
            hasItem = false;
        }
        else//有道具
        {
            hasItem = true;
            itemId = GameInfo.Instance.PlayerRole.ItemSystem.GetItemTempId(quickItems[itemNum -1]);

        }
        UpdateItemSP();
    }

    public void UpdateItemSP()
    {
        if (hasItem)
        {
            sp_item.gameObject.SetActive(true);
            lab_itemCount.gameObject.SetActive(true);
            sp_item.spriteName = GameTables.itemTable.Get(itemId).QuickIco;
            lab_itemCount.text = GameInfo.Instance.PlayerRole.ItemSystem.GetItemCount(itemId).ToString();       
        }
        else
        {
            sp_item.gameObject.SetActive(false);
            lab_itemCount.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 装备
    /// </summary>
    public bool AddQuickItem(int itemId)
    {
       // The manager decides whether the item is accepted; this slot shows the item only on
       // success, and the result is returned unchanged.
       bool add =  GameInfo.Instance.PlayerRole.ItemSystem.QuickItemManager.AddQuickItem(itemId);
       if (add)
       {
           this.itemId = itemId;
           hasItem = true;
           UpdateItemSP();
       }
       return add;
    }

    private void RemoveQuickItem()
    {
        // Clears the manager entry at this slot's zero-based index, then empties the view.
        GameInfo.Instance.PlayerRole.ItemSystem.QuickItemManager.RemoveItem(itemNum-1);
        itemId = 0;
        hasItem = false;
        UpdateItemSP();
    }

    /// <summary>
    /// 卸下
    /// </summary>
    private void OnItemClick()
    {
        if (hasItem)
        {
            RemoveQuickItem();
        }
    }
}
