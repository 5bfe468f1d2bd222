/*
 * Drives one shop item card. InitItem copies a ShopTableInfo row into private fields and picks
 * which time-limit layout to show, then InitView fills the labels, sprites and buy and equip
 * buttons from those fields. Each frame, Update counts the remaining put-away and discount seconds
 * down by one per elapsed second and refreshes their labels, switching to the no-limit layout once
 * both reach zero. A purchase goes through MsgLoop with buySucceed as the success callback, which
 * refreshes the currency display and calls the count-refresh delegate passed to InitItem.
 * Equipping calls the equip delegate only when the player already owns the item.
 */
using DevelopEngine;
using UnityEngine;

public class ItemNormal : MonoBehaviour
{
    public UILabel lab_name;
    public UISprite sp_priceType;
    public UISprite sp_disPriceType;
    public UILabel lab_price;

    public UISprite sp_item;
    public GameObject obj_disCountTime;
    public GameObject obj_putAwayTime;
    public GameObject obj_noneLimitTime;
    public UILabel lab_putAwayTime;             //上架时间
    public UILabel lab_discountTime;            //打折了时间
    public UILabel lab_count;

    public UIButton btn_buy;
    public UIButton btn_equip;

    public GameObject obj_discount;
    public UILabel lab_discountPrice;

    public GameObject obj_upSide;
    public GameObject obj_downSide;
    public UILabel lab_describe;


    /// <summary>
    /// Tracks which face of the card is showing; InitItem resets it to true, and ChangeItemSide
    /// flips it together with SetSide.
    /// </summary>
    private bool isUpSide;
    /// <summary>
    /// 物品名称
    /// </summary>
    private string name;
    /// <summary>
    /// 物品价格
    /// </summary>
    private int price;
    /// <summary>
    /// 物品图标
    /// </summary>
    private string spName;
    /// <summary>
    /// 物品背景图片
    /// </summary>
    private string spNameBG;
    /// <summary>
    /// 物品价格类型
    /// </summary>
    private EPriceType priceType;
    /// <summary>
    /// 商品展示类型
    /// </summary>
    private EShopShowType itemShowType;
    /// <summary>
    /// 物品是否上架
    /// </summary>
    private bool isPutAway;
    /// <summary>
    /// 打折指数
    /// </summary>
    private float discount;
    /// <summary>
    /// 描述
    /// </summary>
    private string describtion;
    /// <summary>
    /// 物品ID
    /// </summary>
    private int itemId;

    private int shopID;
    /// <summary>
    /// 物品是否能装备
    /// </summary>
    private bool isEquipment;
    /// <summary>
    /// 物品是否已经装备
    /// </summary>
    private bool canEquip;
    /// <summary>
    /// 上架总时间
    /// </summary>
    private uint surplusPutAwayTime;
    /// <summary>
    /// 打折总时间
    /// </summary>
    private uint surplusDiscountTime;
    /// <summary>
    /// True while the matching remaining time is above zero. Update decrements only while the flag
    /// is set and clears it when the count reaches 0, so the uint counter never goes below zero.
    /// </summary>
    private bool  countDiscountTime;
    private bool  countPutAwayTime;
    /// <summary>
    /// Seconds accumulated since the last whole-second tick; it is reset to 0 rather than reduced
    /// by 1, so any fraction beyond one second is dropped.
    /// </summary>
    private float nowPutAwayTime;
    private float nowDiscountTime;

    private enum ELimitTimeType
    {
        putAway,
        discont,
        none,
    }

    /// <summary>
    /// Set by SetLimitTime from the two remaining times, and reset to none by Update when both
    /// counters have stopped.
    /// </summary>
    private ELimitTimeType nowLimitType;

    /// <summary>
    /// Row looked up from the shop table by the same Id as the ShopTableInfo passed to InitItem.
    /// </summary>
    public  ShopTemplate shopTemplate;
    public  delegate void       UpdateAllItemCount();
    private UpdateAllItemCount  updateAllItemCount;
    public  delegate void       EquipItem(int shopId);
    private EquipItem           EquipNormalItem;
    public  delegate void       GuideCallBack(GameObject obj);
    private GuideCallBack       guideCallBack;

    public delegate void GuideCallBack2();
    private GuideCallBack2 guideCallBack2;

    /// <summary>
    /// The first callback is stored and immediately invoked with the equip button's GameObject; the
    /// second is only stored and later fired on each equip click. A null argument leaves the
    /// previously stored callback in place.
    /// </summary>
    public void SetGuideCallBack(GuideCallBack guideCallBack, GuideCallBack2 guideCallBack2)
    {
        if (guideCallBack != null)
        {
            this.guideCallBack = guideCallBack;
            this.guideCallBack(this.btn_equip.gameObject);
        }

        if (guideCallBack2 != null)
        {
            this.guideCallBack2 = guideCallBack2;
        }
    }

    /// <summary>
    /// SetSide and SetLimitTime run before the remaining fields are copied, and InitView runs last
    /// because it reads every copied field. The two delegates stored here are used later by
    /// buySucceed and OnEquipClick.
    /// </summary>
    public void InitItem(ShopTableInfo sti, UpdateAllItemCount callBack, EquipItem EquipNormalItem)
    {
        shopTemplate = GameTables.shopTable.Get(sti.Id);
        updateAllItemCount = callBack;
        this.EquipNormalItem = EquipNormalItem;

        isUpSide = true;
        SetSide(isUpSide);
        surplusDiscountTime = sti.SurplusDiscountTime;
        surplusPutAwayTime = sti.SurplusPutAwayTime;
        SetLimitTime();

        spNameBG = sti.itemBackIconName;
        name = sti.name;
        priceType = (EPriceType)sti.PriceType;
        itemShowType = (EShopShowType)sti.ShowType;
        describtion = sti.describe;
        price = sti.Price;
        discount = sti.Discount;
        itemId = sti.ItemId;
        shopID = sti.Id;
        spName = sti.IcoName;

        // Only the value 1 counts as put away; any other value marks the item as off the shelf,
        // which checkItemState turns into a disabled buy button or a hidden card.
        if (sti.IsPutAway == 1)
        {
            isPutAway = true;
        }
        else
        {
            isPutAway = false;
        }

        //是否可以装备
        if (sti.isEquipment == 1)
        {
            isEquipment = true;
        }
        else
        {
            isEquipment = false;
        }

        InitView();
    }

    /// <summary>
    /// A nonzero put-away time takes priority over the discount time. For example, put-away 0 and
    /// discount 3600 selects discont, while put-away 60 and discount 3600 selects putAway. The
    /// three conditions cover every combination, so nowLimitType is always assigned before the
    /// switch.
    /// </summary>
    private void SetLimitTime()
    {
        if ((surplusPutAwayTime == 0) && (surplusDiscountTime == 0))
        {
            nowLimitType = ELimitTimeType.none;
        }
        else if ((surplusPutAwayTime == 0) && (surplusDiscountTime != 0))
        {
            nowLimitType = ELimitTimeType.discont;
        }
        else if (surplusPutAwayTime != 0)
        {
            nowLimitType = ELimitTimeType.putAway;
        }

        switch (nowLimitType)
        {
            case ELimitTimeType.discont:
                obj_discount.SetActive(true);
                obj_noneLimitTime.SetActive(false);
                obj_putAwayTime.SetActive(true);
                break;
            case ELimitTimeType.none:
                obj_discount.SetActive(false);
                obj_noneLimitTime.SetActive(true);
                obj_putAwayTime.SetActive(false);
                break;
            case ELimitTimeType.putAway:
                obj_discount.SetActive(false);
                obj_noneLimitTime.SetActive(false);
                obj_putAwayTime.SetActive(true);
                break;
        }

        // Each counter runs independently of the chosen layout, so both tick in Update when both
        // times are nonzero.
        countDiscountTime = surplusDiscountTime > 0;
        countPutAwayTime = surplusPutAwayTime > 0;
    }

    public void SetTime(uint surplusPutAwayTime, uint surplusAccountTime)
    {
    }

    /// <summary>
    /// Example: with 90 seconds left, once the frames add up to at least one second the counter
    /// becomes 89 and the label shows FormatTime(89). The label is written only on these ticks, not
    /// before the first one.
    /// </summary>
    private void Update()
    {
        if (countPutAwayTime)
        {
            nowPutAwayTime += Time.deltaTime;
            if (nowPutAwayTime >= 1)
            {
                nowPutAwayTime = 0;
                surplusPutAwayTime--;
                if (surplusPutAwayTime == 0)
                {
                    countPutAwayTime = false;
                }
                lab_putAwayTime.text = ToolsBasic.FormatTime(surplusPutAwayTime);
            }
        }
        if (countDiscountTime)
        {
            nowDiscountTime += Time.deltaTime;
            if (nowDiscountTime >= 1)
            {
                nowDiscountTime = 0;
                surplusDiscountTime--;
                if (surplusDiscountTime == 0)
                {
                    countDiscountTime = false;
                }
                lab_discountTime.text = ToolsBasic.FormatTime(surplusDiscountTime);
            }
        }

        // Once neither counter is running, the card falls back to the no-limit layout. This is
        // applied once, when the card is not already in the no-limit layout.
        if (countDiscountTime == false && countPutAwayTime == false && nowLimitType != ELimitTimeType.none)
        {
            nowLimitType = ELimitTimeType.none;
            obj_discount.SetActive(false);
            obj_noneLimitTime.SetActive(true);
            obj_putAwayTime.SetActive(false);
        }
    }

    /// <summary>
    /// checkItemState runs first because it may deactivate the whole card for an off-shelf item the
    /// player does not own; the rest of the setup still runs on that inactive object.
    /// </summary>
    private void InitView()
    {
        checkItemState();
        SetEquip(isEquipment);
        sp_item.spriteName = spName;
        lab_describe.text = describtion;
        UpdateItemCount();

        // The normal and discounted price icons both get the same currency sprite; any other price
        // type leaves both sprites unchanged.
        if (priceType == EPriceType.EPriceType_Diamond)
        {
            sp_disPriceType.spriteName = ShopItemSystem.SP_DAIMOND;
            sp_priceType.spriteName = ShopItemSystem.SP_DAIMOND;
        }
        else if (priceType == EPriceType.EPriceType_Gold)
        {
            sp_priceType.spriteName = ShopItemSystem.SP_GOLD;
            sp_disPriceType.spriteName = ShopItemSystem.SP_GOLD;
        }
        else if (priceType == EPriceType.EPriceType_RMB)
        {
            sp_priceType.spriteName = ShopItemSystem.SP_RMB;
            sp_disPriceType.spriteName = ShopItemSystem.SP_RMB;
        }

        lab_name.text = name;
        lab_price.text = price.ToString();
        // A discount below 1 acts as a multiplier and the result is truncated. For example, price
        // 100 with discount 0.85 leaves the normal label at 100 and shows 85 in the discount
        // label. The price field itself now holds the discounted value, and obj_discount's state
        // set here replaces whatever SetLimitTime chose.
        if (discount < 1)
        {
            obj_discount.SetActive(true);
            price = (int)(price * discount);
            lab_discountPrice.text = price.ToString();
        }
        else
        {
            obj_discount.SetActive(false);
        }

    }

    /// <summary>
    /// Reads the owned quantity of this card's item from the player's item system; it is called
    /// from InitView and, through the shop, after each successful purchase.
    /// </summary>
    public void UpdateItemCount()
    {
        lab_count.text = GameInfo.Instance.PlayerRole.ItemSystem.GetItemCount(itemId).ToString();
    }

    /// <summary>
    /// The buy button is enabled by default. An item that is not put away stays visible with buying
    /// disabled only if the player already holds it; otherwise the whole card is hidden.
    /// </summary>
    private void checkItemState()
    {
        SetBuy(true);
        if (!isPutAway)
        {
            if (CheckItemInPack(itemId))
            {
                SetBuy(false);
            }
            else
            { 
                gameObject.SetActive(false);
            }
        }
    }

    private void SetBuy(bool canBuy)
    {
        btn_buy.GetComponent<UIBtnBuyEquip>().CanBuy(canBuy);
    }

    /// <summary>
    /// 判断道具是否已经购买
    /// </summary>
    private bool CheckItemInPack(int itemId)
    {
        // Ownership is judged only by the item id being a key in the player's Items collection.
        return GameInfo.Instance.PlayerRole.ItemSystem.Items.ContainsKey(itemId);
    }

    /// <summary>
    /// 装备物品
    /// </summary>
    private void OnEquipClick()
    {
        // The guide callback fires before the ownership check, so it runs even when the
        // not-purchased message box is shown instead of equipping.
        if (guideCallBack2 != null)
        {
            guideCallBack2();
        }

        if (GameInfo.Instance.PlayerRole.ItemSystem.Items.ContainsKey(itemId))
        {
            // The delegate receives the item id.
            EquipNormalItem(itemId);
        }
        else
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示",  "您还没有购买该道具，请先购买后再装备","确定",null);
        }
    }

    /// <summary>
    /// With the equip button shown, the buy button sits at x 74; without it, the buy button is
    /// placed at x 0. Both positions keep y at -165.
    /// </summary>
    private void SetEquip(bool canEquip)
    {
        if (canEquip)
        {
            btn_equip.gameObject.SetActive(true);
            btn_buy.gameObject.transform.localPosition = new Vector3(74, -165, 0);
        }
        else
        {
            btn_equip.gameObject.SetActive(false);
            btn_buy.gameObject.transform.localPosition = new Vector3(0, -165, 0);
        }
    }

    /// <summary>
    /// Toggles the card between its upper and lower face objects, keeping isUpSide in step with
    /// what SetSide shows.
    /// </summary>
    private void ChangeItemSide()
    {
        if (isUpSide)
        {
            SetSide(false);
            isUpSide = false;
        }
        else
        {
            SetSide(true);
            isUpSide = true;
        }
    }

    private void SetSide(bool up)
    {
        if (up)
        {
            obj_upSide.SetActive(true);
            obj_downSide.SetActive(false);
        }
        else
        {
            obj_downSide.SetActive(true);
            obj_upSide.SetActive(false);
        }
    }

    /// <summary>
    /// Logs a purchase analytics event, then asks MsgLoop to buy by shop id rather than item id.
    /// Only a success callback is passed, so nothing here reacts to a failed purchase.
    /// </summary>
    private void BuyItem()
    {
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_buyItemCount);
        MonoSingleton<MsgLoop>.Instance.BuyItem(this.shopID, 0
            ,
            new MsgLoop.ItemBuySucceedMethod(buySucceed),null
            );

    }


    /// <summary>
    /// Refreshes the gold and diamond display, then calls the count-refresh delegate from InitItem
    /// so counts across the shop update; that delegate must be set before a purchase succeeds.
    /// </summary>
    private void buySucceed()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").UpdateGoldAndDiamond();
        updateAllItemCount();
    }
}
