/*
 * Keeps the quick-item slots as a list of item uids, with 0 marking an empty slot.
 * InitQuickItemsFromServer empties slots whose item has a zero count and adopts that same list.
 * AddQuickItem fills the first empty slot among the first five.
 */
using System.Collections.Generic;

public class QuickItemManager
{

    List<long> quickItems = new List<long>();
    public List<long> QuickItems { get { return quickItems; } set { quickItems = value; } }

    public QuickItemManager()
    {
    }

    public void InitQuickItemsFromServer(List<long> quickItem ,RoleNew roleNew)
    {
        for (int i = 0; i < quickItem.Count; i++ )
        {
            if (quickItem[i] != 0)
            {
                if (roleNew.ItemSystem.GetItemCount(quickItem[i]) == 0)
                {
                    quickItem[i] = 0;
                }
            }
        }
        QuickItems = quickItem;
    }
    

    //获得空格子
    public bool AddQuickItem(int itemId)
    {
        bool isAdd = false;

        // Only indices 0 to 4 are scanned, so the list needs at least five entries or indexing
        // throws.
        for (int i = 0; i < 5; i++)
        {
            if (quickItems[i] == 0)
            {
                quickItems[i] = GameInfo.Instance.PlayerRole.ItemSystem.GetItemUid(itemId);
                return true;
            }
        }

        return isAdd;
    }
    public void RemoveItem(int index)
    {
        quickItems[index] = 0;
    }

}
