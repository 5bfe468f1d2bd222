/*
 * Fills the shop's item cards for the current sub-tab of a UIShop. The constructor and each later
 * InitItemSystem call read uiShop.showTypeView, take the matching list from ShopTableInifoSys, and
 * bind it to either the normal or the big card array. Cards beyond the list length are hidden.
 * After a purchase, UpdateAllItemCountInView refreshes the normal cards' counts and the quick-item
 * bar. UIShop must have filled its ItemBig and ItemNormals arrays before this runs.
 */
using DevelopEngine;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopItemSystem
{
    private UIShop uiShop;

    public ShopItemSystem(UIShop Shop)
    {
        uiShop = Shop;
        
        InitItemSystem();
    }

    /// <summary>
    /// Sprite names for the currency icons; ItemNormal picks one per price type.
    /// </summary>
    public static string SP_DAIMOND = "dating_zuanshi";
    public static string SP_GOLD = "dating_jinbi";
    public static string SP_RMB = "chongzhi_renminbi";
    public static string SP_BUY_EGG = "shangcheng_zuanshikaicaidan";
    public static string SP_BUY_GOLD_DIAMOND = "buchongdaoju_goumaianniu_zi";
    public void InitItemSystem()
    {
        // Egg, BuyGold and BuyDiamond use the big cards, while Hot, Gain and Recover use the
        // normal ones; any other show type leaves the cards as they were.
        switch (uiShop.showTypeView)
        { 
            case EShopShowType.Egg:
                InitItems(ShopTableInifoSys.Instance.EggList, uiShop.ItemBig);
                break;
            case EShopShowType.Hot:
                InitItems(ShopTableInifoSys.Instance.HotList, uiShop.ItemNormals);
                break;
            case EShopShowType.Gain:
                InitItems(ShopTableInifoSys.Instance.GainList, uiShop.ItemNormals);
                break;
            case EShopShowType.Recover:
                InitItems(ShopTableInifoSys.Instance.RecoverList, uiShop.ItemNormals);
                break;
            case EShopShowType.BuyGold:
                InitItems(ShopTableInifoSys.Instance.BuyGoldList, uiShop.ItemBig);
                break;
            case EShopShowType.BuyDiamond:
                InitItems(ShopTableInifoSys.Instance.BuyDiamondList, uiShop.ItemBig);
                break;
    
        }             

    }

    /// <summary>
    /// 跟换游戏道具显示
    /// </summary>
    private void InitItems(List<ShopTableInfo> infoList, ItemNormal[] itemArr)
    {
        // Example: with 8 cards and 5 rows, cards 0 to 4 are shown and initialised and cards 5 to
        // 7 are hidden; rows beyond the card count are never shown.
        for (int i = 0; i < itemArr.Length; i++)
        {
            if (i < infoList.Count)
            {
                itemArr[i].gameObject.SetActive(true);
                itemArr[i].InitItem(infoList[i], UpdateAllItemCountInView,uiShop.AddQuickItem);
                // Cards are renamed item10, item11 and so on by position.
                itemArr[i].gameObject.name = "item" + (i + 10);
            }
            else
            {
                itemArr[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 更换大道具使用
    /// </summary>
    private void InitItems(List<ShopTableInfo> infoList, ItemBig[] itemArr)
    {
        for (int i = 0; i < itemArr.Length; i++)
        {
            if (i < infoList.Count)
            {
                itemArr[i].gameObject.SetActive(true);
                itemArr[i].InitItemBig(infoList[i]);
                itemArr[i].gameObject.name = "item" + (i + 10);
                // The open buttons of the first three big cards are handed to UIShop, where
                // ReciveGuideElement uses them as guide targets.
                switch (i)
                {
                    case 0:
                        uiShop.obj_OpenEgg1 = itemArr[i].obj_openBtn;
                        break;
                    case 1:
                        uiShop.obj_OpenEgg2 = itemArr[i].obj_openBtn;
                        break;
                    case 2:
                        uiShop.obj_OpenEgg3 = itemArr[i].obj_openBtn;
                        break;
                }
            }
            else
            {
                itemArr[i].gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// For Egg, Hot, Gain and Recover it refreshes the normal cards, and the two charge tabs
    /// refresh no cards. The quick-item bar is updated in every case.
    /// </summary>
    public void UpdateAllItemCountInView()
    {
        switch (uiShop.showTypeView)
        {
            case EShopShowType.Egg:
                foreach (ItemNormal item in uiShop.ItemNormals)
                {
                    item.UpdateItemCount();
                }
                break;
            case EShopShowType.Hot:
                foreach (ItemNormal item in uiShop.ItemNormals)
                {
                    item.UpdateItemCount();
                }
                break;
            case EShopShowType.Gain:
                foreach (ItemNormal item in uiShop.ItemNormals)
                {
                    item.UpdateItemCount();
                }
                break;
            case EShopShowType.Recover:
                foreach (ItemNormal item in uiShop.ItemNormals)
                {
                    item.UpdateItemCount();
                }
                break;
            case EShopShowType.BuyGold:
                break;
            case EShopShowType.BuyDiamond:
                break;
        }
        uiShop.UpdateQuickItemCount();
    }
}
