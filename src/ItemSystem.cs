/*
 * Tracks the role's item inventory and shop purchase counters as last reported by the server.
 * Items live in two maps kept in step: itemsBasic from uid to Struct_Item, and Items from template
 * id to uid, so each template id maps to one uid. InitItemFromServer replaces everything and
 * rebuilds both maps through InitItemToLocal. UpdateItemFromServ, AddItemFromServ and
 * DeleteItemFromServ then change single entries in both maps. Material queries join these maps
 * with GameTables.itemTable to filter by main type, sub type and star level.
 */
using System;
using System.Collections.Generic;
using MsgDefine;
public class ItemSystem
{
	public ItemSystem(RoleNew role)
	{
		m_role = role;
		quickItemManager =  new QuickItemManager();
	}

	private RoleNew m_role;

	List<long> itemInUse = new List<long>();
	public List<long> ItemInUse { get { return itemInUse; } set { itemInUse = value; } }

	List<MsgDefine.Struct_Item> itemsFromServer = new List<MsgDefine.Struct_Item>();


	/// <summary>
	/// Keyed by shop id; UpdateEggDayCdCanBuyCount only changes keys that already exist here.
	/// </summary>
	Dictionary<int,  MsgDefine.FreeBuyCountCd> freeShopCount = new Dictionary<int,  FreeBuyCountCd>();
	public Dictionary<int, MsgDefine.FreeBuyCountCd> FreeShopCount{ get { return freeShopCount; } set { freeShopCount = value; } }

	Dictionary<int, int> shopCount = new Dictionary<int, int>();
	public Dictionary<int ,int> ShopCount{ get { return shopCount; } set { shopCount = value; } }


	Dictionary<int,  long> ShopItemCd = new Dictionary<int,  long>();



	/// <summary>
	/// The caller's collections are stored as references, not copies, so later changes made through
	/// either side are shared.
	/// </summary>
	public void InitItemFromServer(List<MsgDefine.Struct_Item> items, Dictionary<int, MsgDefine.FreeBuyCountCd> FreeShopCount, Dictionary<int ,int> ShopCount ,Dictionary<int , long> ShopItemCd)
	{
		this.freeShopCount = FreeShopCount;
		this.shopCount = ShopCount;
		this.ShopItemCd = ShopItemCd;
		this.itemsFromServer  = items;
		this.InitItemToLocal(this.itemsFromServer );
	}
	/// <summary>
	/// Looks up by uid with a linear scan and returns 0 when absent. Calls with a long argument
	/// land here, while an int argument picks the template-id overload below.
	/// </summary>
	public int GetItemCount(long itemUid)
	{
		int count = 0;
		
		foreach (KeyValuePair<long, MsgDefine.Struct_Item> kv in ItemsBasic)
		{
			if (kv.Key == itemUid)
			{
				count = kv.Value.count;
			}
		}
		
		return count;
	}

	Dictionary<int, long> items = new Dictionary<int, long>();
	public Dictionary<int, long> Items{ get { return items; } set { items = value; } }

    Dictionary<long, MsgDefine.Struct_Item> itemsBasic = new Dictionary<long, MsgDefine.Struct_Item>();
    public Dictionary<long, MsgDefine.Struct_Item> ItemsBasic{ get { return itemsBasic; } set { itemsBasic = value; } }


    private QuickItemManager quickItemManager ;
    public QuickItemManager QuickItemManager { get { return quickItemManager; } set { quickItemManager = value; } }



    /// <summary>
    /// Both maps are cleared and refilled. A repeated uid, or two items sharing a tempid, makes
    /// Dictionary.Add throw and leaves the maps partly filled.
    /// </summary>
    public void InitItemToLocal(List<MsgDefine.Struct_Item> itemsList)
	{
        Items.Clear();
        itemsBasic.Clear();

        foreach (var item in itemsList)
        {
            itemsBasic.Add(item.uid,item);
            Items.Add(item.tempid, item.uid) ;
        }
	}
	
	/// <summary>
	/// The count is overwritten, not added to: an item holding 5 updated with 3 ends at 3. For a
	/// new uid both maps gain an entry. If its tempid already maps to another uid, Items.Add throws
	/// after itemsBasic was already extended.
	/// </summary>
	public void UpdateItemFromServ(long itemUid, int itemId, int itemCount)
	{
		if (itemsBasic.ContainsKey(itemUid))
		{
            itemsBasic[itemUid].count = itemCount;
		}
        else
        {
            MsgDefine.Struct_Item newItem = new MsgDefine.Struct_Item();
            newItem.uid = itemUid;
            newItem.tempid = itemId;
            newItem.count = itemCount;
            itemsBasic.Add(itemUid,newItem);
            Items.Add(itemId, itemUid);

        }
	}

	/// <summary>
	/// Same absolute-count behaviour as UpdateItemFromServ.
	/// </summary>
	public void AddItemFromServ(long itemUid, int itemTempId ,int itemCount)
	{
	    UpdateItemFromServ(itemUid, itemTempId, itemCount);
	}
	public void DeleteItemFromServ(long itemUid)
	{
        // Uses the stored tempid to remove the matching Items entry too; an unknown uid changes
        // nothing.
        if (itemsBasic.ContainsKey(itemUid))
        {
            int ItemId = itemsBasic[itemUid].tempid;

            Items.Remove(ItemId);
            itemsBasic.Remove(itemUid);
        }

	}

	public int GetItemCount(int itemId)
	{
        int count = 0;
        // Goes from template id to uid to stack. It relies on both maps being in step, since a uid
        // missing from itemsBasic would throw.
        if (Items.ContainsKey(itemId))
        {
            count  = itemsBasic[Items[itemId]].count;
        }
        else
        {
            count = 0;
        }
        return count;
	}

	public int GetEggDayCdCanBuyCount(int shopId)//EggDayCdCanBuyCountFromSrv
	{
        int count = 0;
        // A shop with no entry reports 0.
        if (freeShopCount.ContainsKey(shopId))
        {
            count = freeShopCount[shopId].count;
        }
        else
        {
            return 0;
        }
        return count;

	}
    public void UpdateEggDayCdCanBuyCount(int shopId, int count)
    {
        // Unknown shop ids are ignored here, unlike UpdateItemBuyHistroyCount, which inserts them.
        if (freeShopCount.ContainsKey(shopId))
        {
            freeShopCount[shopId].count = count;
        }

    }

    public int GetItemBuyHistroyCount(int shopId)
	{
        int count = 0;
        if (shopCount.ContainsKey(shopId))
        {
            count =shopCount[shopId];
        }
        else
        {
            count = 0;
        }
        return count;
	}

    public void UpdateItemBuyHistroyCount(int shopId, int count)
    {
        // Inserts or overwrites, so the stored value is the latest count given.
        if (shopCount.ContainsKey(shopId))
        {
            shopCount[shopId] = count;
        }
        else
        {
            shopCount.Add(shopId, count);
        }

    }

	public void ClearFreeShopCount()
	{
		freeShopCount.Clear();
	}



	

	//装备参数 : 物品工厂识别号 ; 
	public long GetItemUid(int ItemId)
	{
        // Returns 0 when the template is not held; QuickItemManager uses 0 to mean an empty slot.
        long uid = 0;

        if (Items.ContainsKey(ItemId))
        {
            uid = Items[ItemId];
        }

		return uid ;
	}

	public int GetItemTempId(long uid)
	{
		// Returns 0 for an unknown uid.
		int tempId = 0;
		
		if (itemsBasic.ContainsKey(uid))
		{
            tempId = itemsBasic[uid].tempid;

		}
		
		return tempId;
	}

	// 参数 物品大类 、物品子类、物品星级


	/// <summary>
	/// //itemTable
	/// </summary>
	/// <returns>The itemtemplate.</returns>
	/// <param name="meterialId">Mater.</param>
	public ItemTemplate GetItemtemplate(int meterialId,int meterialStar)
	{
		// Takes the first material row in table order that has this sub type and star level, or
		// null if none matches.
		ItemTemplate itemTemplate = null;	
		foreach (ItemTemplate template in GameTables.itemTable.Datas)
		{
			if(template.ItemMainType == (int)EItemMainType.EItemMainType_Material && template.ItemSubType == meterialId && template.StarLevel == meterialStar )
			{
				itemTemplate = template;	
				break;
			}		
		}
		return itemTemplate;
	}

	/// <summary>
	/// 拥有的材料的最大星级
	/// </summary>
	/// <returns>The meterial max count.</returns>
	/// <param name="meterialId">Meterial identifier.</param>
	public int GetMeterialMaxCount(int meterialId)
	{
		// Returns a star level, not a count: holding stars 2 and 4 of a material with nonzero
		// counts gives 4, and holding none gives 0. Ownership is checked through the int overload
		// of GetItemCount with the template ID.
		int maxStarLevel = 0;//材料的星级
		
		foreach (ItemTemplate template in GameTables.itemTable.Datas)
		{
			if(template.ItemMainType == (int)EItemMainType.EItemMainType_Material && template.ItemSubType == meterialId )
			{
				if(GetItemCount(template.ID) != 0)
				{
					if(template.StarLevel > maxStarLevel)
					{
						maxStarLevel = template.StarLevel;	
					}		
				}
				
			}		
		}
		
		return maxStarLevel;
	}

	public List<int> GetMyMeterialItemIdList()
	{
		// Distinct material sub types held, in itemsBasic enumeration order; List.Contains is a
		// linear check.
		List<int> result = new List<int>();
		foreach (KeyValuePair<long, MsgDefine.Struct_Item> kv in itemsBasic)
		{
			int itemType = GameTables.itemTable.Get(kv.Value.tempid).ItemMainType;
			int itemId = GameTables.itemTable.Get(kv.Value.tempid).ItemSubType;

			if (itemType == (int)EItemMainType.EItemMainType_Material && !result.Contains(itemId))
			{
				result.Add(itemId);
			}
		}
		return result;
	}

	public List<MsgDefine.Struct_Item> GetMeterialList(int meterialId)
	{
		// Every held stack of the given material sub type, across all star levels.
		List<MsgDefine.Struct_Item> result = new List<MsgDefine.Struct_Item>();
		foreach (KeyValuePair<long, MsgDefine.Struct_Item> kv in itemsBasic)
		{
			int itemType = GameTables.itemTable.Get(kv.Value.tempid).ItemMainType;
			int itemId = GameTables.itemTable.Get(kv.Value.tempid).ItemSubType;
			if (itemType == (int)EItemMainType.EItemMainType_Material && meterialId == itemId)
			{
				result.Add(kv.Value);
			}
		}
		return result;
	}

    
}
