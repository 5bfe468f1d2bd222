/*
 * Keeps the shop's items in six category lists and, while StartCount is set, lowers their
 * countdowns once per second. The lists start empty, and the properties swap in whole lists
 * supplied by callers. ClearAll empties whichever lists are assigned at that moment. HasItem
 * reports ShopItemCount, which is set separately and is not derived from the lists.
 */
using UnityEngine;
using System.Collections.Generic;
using DevelopEngine;
/// <summary>
/// 商店物品集合管理其
/// </summary>
public class ShopTableInifoSys : MonoSingleton<ShopTableInifoSys>
{
    private List<ShopTableInfo> eggList = new List<ShopTableInfo>();
    private List<ShopTableInfo> hotList = new List<ShopTableInfo>();
    private List<ShopTableInfo> gainList = new List<ShopTableInfo>();
    private List<ShopTableInfo> recoverList = new List<ShopTableInfo>();
    private List<ShopTableInfo> buyGoldList = new List<ShopTableInfo>();
    private List<ShopTableInfo> buyDiamondList = new List<ShopTableInfo>();
    /// <summary>
    /// 商店物品
    /// </summary>
    public int ShopItemCount;
    /// <summary>
    /// 是否计算限时物品的时间
    /// </summary>
    public bool StartCount;
    private float nowTime;
    /// <summary>
    /// 清除所有列表
    /// </summary>
    public void ClearAll()
    {
        eggList.Clear();
        hotList.Clear();
        gainList.Clear();
        recoverList.Clear();
        buyGoldList.Clear();
        buyDiamondList.Clear();
    }
    /// <summary>
    /// Returns true when ShopItemCount is non-zero, even if every list is empty.
    /// </summary>
    public bool HasItem()
    {
        if (ShopItemCount != 0)
        {
            return true;
        }
        return false;
    }
    public List<ShopTableInfo> EggList
    {
        get
        {
            return eggList;
        }
        set
        {
            // Stores the caller's list itself rather than a copy, so ClearAll later empties that
            // same list.
            eggList = value;
        }
    }
    public List<ShopTableInfo> HotList
    {
        get
        {
            return hotList;
        }
        set
        {
            hotList = value;
        }
    }
    public List<ShopTableInfo> GainList
    {
        get
        {
            return gainList;
        }
        set
        {
            gainList = value;
        }
    }
    public List<ShopTableInfo> RecoverList
    {
        get
        {
            return recoverList;
        }
        set
        {
            recoverList = value;
        }
    }
    public List<ShopTableInfo> BuyGoldList
    {
        get
        {
            return buyGoldList;
        }
        set
        {
            buyGoldList = value;
        }
    }
    public List<ShopTableInfo> BuyDiamondList
    {
        get
        {
            return buyDiamondList;
        }
        set
        {
            buyDiamondList = value;
        }
    }
    void TimeChange(List<ShopTableInfo> list)
    {
        foreach (ShopTableInfo infoItem in list)
        {
            // Each countdown stops at 0. The checks matter because the fields are unsigned, and
            // decrementing 0 would wrap to uint.MaxValue.
            if (infoItem.SurplusDiscountTime > 0)
            {
                infoItem.SurplusDiscountTime--;
            }
            if (infoItem.SurplusPutAwayTime > 0)
            {
                infoItem.SurplusPutAwayTime--;
            }
            if (infoItem.CdTime > 0)
            {
                infoItem.CdTime--;
            }
        }
    }
	void Update ()
    {
        if (StartCount)
        {
            nowTime += Time.deltaTime;
            if (nowTime >= 1)
            {               
                // Carrying the fraction over means at most one tick happens per frame, and a long
                // frame is caught up on the following frames. BuyGoldList and BuyDiamondList are
                // not ticked.
                nowTime--;
                TimeChange(EggList);
                TimeChange(HotList);
                TimeChange(RecoverList);
                TimeChange(GainList);
            }
        }
	}
}
