/*
 * Runs the shop screen, which has two top-level modes (normal and charge) with sub-tabs, a
 * big-card panel, a normal-card panel and a quick-item bar. InitShop gathers the card and
 * quick-slot components and remembers each panel's original clip range and position. It then calls
 * SetViewType to toggle the matching objects and checkbox, and UpdateContentItemSystem to rebind
 * the data and reset the panel. Tab handlers change showTypeView and mainTypeView and repeat those
 * two calls. Equip requests from cards arrive in AddQuickItem, which fills the first empty quick
 * slot.
 */
using DevelopEngine;
using UnityEngine;

public class UIShop : UIBase
{
    #region ********第一次页签*******
    /// <summary>
    /// 其余的所有物品
    /// </summary>
    public GameObject obj_normal;
    /// <summary>
    /// 两侧头页签ui
    /// </summary>
    public GameObject obj_bigItem;
    /// <summary>
    /// 顶部充值按钮UI
    /// </summary>
    public GameObject obj_tabCharge;
    /// <summary>
    /// 顶部普通按钮页签
    /// </summary>
    public GameObject obj_tabNormal;
    /// <summary>
    /// 大图标物品Panel
    /// </summary>
    public UIPanel panel_bigItem;                   //EShopMainType.charge
    /// <summary>
    /// 充值按钮
    /// </summary>
    public UIButton btn_charge;
    /// <summary>
    /// 充值返回
    /// </summary>
    public UIButton btn_chargeBack;
    #endregion

    public UIPanel panel_normal;                    //EShopMainType.normal

    #region *******当前大图标的物品展示*******
    private ItemBig[] itemBig;                      //用来存储所有的大图标物品

    #endregion

    private ItemNormal[] itemNormals;               //用来存储所有的正常图标物品

    #region **********二次页签***********
    /// <summary>
    /// 第一次页签是普通的时候，二次页签的选项如下
    /// </summary>
    public UICheckbox cb_egg;                        //EShopShowType.Egg  
    public UICheckbox cb_hot;                        //EShopShowType.Hot
    public UICheckbox cb_up;                         //EShopShowType.Gain
    public UICheckbox cb_recover;                    //EShopShowType.Recover
    /// <summary>
    /// 第一次页签是充值的时候，二次页签的选项如下
    /// </summary>
    public UICheckbox cb_buyGold;                   //EShopShowType.BuyGold
    public UICheckbox cb_buyDiamond;                //EShopShowType.BuyDiamond
    #endregion

    #region *********快捷装备*********

    /// <summary>
    /// 所有快捷装备表格脚本
    /// </summary>
    public UIGrid quickItemGrid;

    /// <summary>
    /// Every QuickItemInShop under the quick-item grid, including inactive ones, in hierarchy
    /// order; AddQuickItem fills them in this order.
    /// </summary>
    private QuickItemInShop[] quickItems;

    #endregion

    /// <summary>
    /// 处理逻辑商城系统
    /// </summary>
    private ShopItemSystem shopItemSystem;

    /// <summary>
    /// Current sub-tab; ShopItemSystem reads it to choose which list and card array to use.
    /// </summary>
    public EShopShowType showTypeView;
    public EShopMainType mainTypeView;

    /// <summary>
    /// Original clip and position of each panel, captured once. Vector4.zero and Vector3.zero mean
    /// not yet captured, so later InitShop calls keep the first values.
    /// </summary>
    private Vector4 panel_bigItemClip = Vector4.zero;
    private Vector3 panel_bigItemPosition = Vector3.zero;

    private Vector4 panel_normalClip = Vector4.zero;
    private Vector3 panel_normalPosition = Vector3.zero;

    /// <summary>
    /// Components are fetched with includeInactive set to true, so hidden cards are still found.
    /// The guide event is raised only when entering on the charge and Egg view while the guide is
    /// unfinished.
    /// </summary>
    public void InitShop(EShopMainType mainType, EShopShowType subType)
    {
        showTypeView = subType;
        mainTypeView = mainType;
        quickItems = quickItemGrid.GetComponentsInChildren<QuickItemInShop>(true);
        InitQuickItem();
        itemBig = panel_bigItem.GetComponentsInChildren<ItemBig>(true);
        itemNormals = panel_normal.GetComponentsInChildren<ItemNormal>(true);

        // Captured before any rebinding moves the panel, so UpdateContentItemSystem can restore it
        // later.
        if (panel_bigItemClip.Equals(Vector4.zero))
        {
            panel_bigItemClip = panel_bigItem.clipRange;
        }

        if (panel_bigItemPosition.Equals(Vector3.zero))
        {
            panel_bigItemPosition = panel_bigItem.gameObject.transform.localPosition;
        }

        if (panel_normalClip.Equals(Vector4.zero))
        {
            panel_normalClip = panel_normal.clipRange;
        }

        if (panel_normalPosition.Equals(Vector3.zero))
        {
            panel_normalPosition = panel_normal.gameObject.transform.localPosition;
        }

        SetViewType(mainTypeView, showTypeView);
        UpdateContentItemSystem(mainTypeView);
        if (mainType == EShopMainType.charge && subType == EShopShowType.Egg && GameInfo.Guid.IsFinish== false)
        { 
            GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_EnterShopUI);
        }
        
    }

    //课编辑图标属性增加，用于引导图片指向
    public  ItemBig[] ItemBig
    {
        get { return itemBig; }
        set { itemBig = value; }
    }

    public  ItemNormal[] ItemNormals
    {
        get { return itemNormals; }
        set { itemNormals = value; }
    }

    public void InitShopItemSystem()
    { }

    private void Start()
    {
    }
    /// <summary>
    /// Pressing the 0 key selects the Hot tab, as if its checkbox had been ticked.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            OnHotClick(true);
        }
    }

    /// <summary>
    /// 设置商城面板视图显示
    /// </summary>
    private void SetViewType(EShopMainType mainType, EShopShowType subType)
    {
        // BuyGold and BuyDiamond show the big panel with the charge tabs and the back button. Egg
        // shows the big panel with the normal tabs and the charge button. Every other type shows
        // the normal panel. Afterwards, the checkbox for the sub-type is ticked so the tab bar
        // matches the view.
        if (subType == EShopShowType.BuyDiamond || subType == EShopShowType.BuyGold)
        {
            obj_bigItem.SetActive(true);
            obj_normal.SetActive(false);
            obj_tabCharge.SetActive(true);
            obj_tabNormal.SetActive(false);
            btn_chargeBack.gameObject.SetActive(true);
            btn_charge.gameObject.SetActive(false);
        }
        else if (subType == EShopShowType.Egg)
        {
            obj_bigItem.SetActive(true);
            obj_normal.SetActive(false);
            obj_tabNormal.SetActive(true);
            obj_tabCharge.SetActive(false);
            btn_chargeBack.gameObject.SetActive(false);
            btn_charge.gameObject.SetActive(true);
        }
        else
        {
            obj_normal.SetActive(true);
            obj_bigItem.SetActive(false);
            obj_tabNormal.SetActive(true);
            obj_tabCharge.SetActive(false);
            btn_chargeBack.gameObject.SetActive(false);
            btn_charge.gameObject.SetActive(true);
        }

        switch (subType)
        {
            case EShopShowType.Egg:
                cb_egg.isChecked = true;
                break;
            case EShopShowType.Hot:
                cb_hot.isChecked = true;
                break;
            case EShopShowType.Recover:
                cb_recover.isChecked = true;
                break;
            case EShopShowType.Gain:
                cb_up.isChecked = true;
                break;
            case EShopShowType.BuyGold:
                cb_buyGold.isChecked = true;
                break;
            case EShopShowType.BuyDiamond:
                cb_buyDiamond.isChecked = true;
                break;

        }
    }

    /// <summary>
    /// Works as a toggle: from a charge sub-tab it returns to Egg, and otherwise it jumps to
    /// BuyDiamond. Both branches set mainTypeView to charge, since Egg also uses the big panel.
    /// </summary>
    private void OnChargeClick()
    {
        if (showTypeView == EShopShowType.BuyDiamond || showTypeView == EShopShowType.BuyGold)
        {
            mainTypeView = EShopMainType.charge;
            showTypeView = EShopShowType.Egg;
            btn_chargeBack.gameObject.SetActive(false);
            btn_charge.gameObject.SetActive(true);
        }
        else
        {
            mainTypeView = EShopMainType.charge;
            showTypeView = EShopShowType.BuyDiamond;
            btn_charge.gameObject.SetActive(false);
            btn_chargeBack.gameObject.SetActive(true);
        }
        SetViewType(mainTypeView, showTypeView);
        UpdateContentItemSystem(mainTypeView);
    }

    /// <summary>
    /// 更改不同类型的情况下，需要重新计算展示东西项目系统，和项目的位置还有相应的状态切换
    /// </summary>
    public void UpdateContentItemSystem(EShopMainType mainType)
    {
        //跟换数据资源

        if (shopItemSystem != null)
        {
            // The first call builds the ShopItemSystem, whose constructor binds the cards; later
            // calls reuse it and rebind.
            shopItemSystem.InitItemSystem();
        }
        else
        {
            shopItemSystem = new ShopItemSystem(this);
        }

        //跟换位置和界面裁剪类型
        if (mainType == EShopMainType.normal)
        {
            // Any SpringPanel is disabled before the position and clip are restored, so it does
            // not keep moving the panel after the reset.
            SpringPanel sp = panel_normal.gameObject.GetComponent<SpringPanel>();
            if (sp != null)
            {
                sp.enabled = false;
            }
            panel_normal.gameObject.transform.localPosition = panel_normalPosition;
            panel_normal.clipRange = panel_normalClip;
            panel_normal.gameObject.transform.GetComponent<UIGrid>().Reposition();          
        }
        else if (mainType == EShopMainType.charge)
        {

            SpringPanel sp = panel_bigItem.gameObject.GetComponent<SpringPanel>();
            if (sp != null)
            {
                sp.enabled = false;
            }

            panel_bigItem.gameObject.transform.localPosition = panel_bigItemPosition;
            panel_bigItem.clipRange = panel_bigItemClip;
            // Sets repositionNow, so UIGrid lays out the big cards on its next update instead of
            // immediately, as the normal grid does.
            panel_bigItem.gameObject.transform.GetComponent<UIGrid>().repositionNow = true;
        }
    }
    /// <summary>
    /// Unlike the other tab handlers, it does not check the current sub-tab, so selecting Egg while
    /// already on Egg rebinds the cards again.
    /// </summary>
    private void OnEggClick(bool isSelected)
    {
        if (isSelected)
        {
            showTypeView = EShopShowType.Egg;
            mainTypeView = EShopMainType.charge;
            SetViewType(mainTypeView, showTypeView);
            UpdateContentItemSystem(mainTypeView);
        }
    }
    private void OnHotClick(bool isSelected)
    {
        // Handlers receive the checkbox state and act only on selection, and only when the sub-tab
        // actually changes.
        if (isSelected && showTypeView != EShopShowType.Hot)
        {
            showTypeView = EShopShowType.Hot;
            mainTypeView = EShopMainType.normal;
            SetViewType(mainTypeView, showTypeView);
            UpdateContentItemSystem(mainTypeView);
        }
    }
    private void OnGainClick(bool isSelected)
    {
        if (isSelected && showTypeView != EShopShowType.Gain)
        {
            showTypeView = EShopShowType.Gain;
            mainTypeView = EShopMainType.normal;
            SetViewType(mainTypeView, showTypeView);
            UpdateContentItemSystem(mainTypeView);
        }
    } 
    private void OnRecoverClick(bool isSelected)
    {
        if (isSelected && showTypeView != EShopShowType.Recover)
        {
            showTypeView = EShopShowType.Recover;
            mainTypeView = EShopMainType.normal;
            SetViewType(mainTypeView, showTypeView);
            UpdateContentItemSystem(mainTypeView);
        }
    }
    private void OnBuyGoldClick(bool isSelected)
    {
        if (isSelected && showTypeView != EShopShowType.BuyGold)
        {
            showTypeView = EShopShowType.BuyGold;
            mainTypeView = EShopMainType.charge;
            SetViewType(mainTypeView, showTypeView);
            UpdateContentItemSystem(mainTypeView);
        }
    }
    private void OnBuyDiamondClick(bool isSelected)
    {
        if (isSelected && showTypeView != EShopShowType.BuyDiamond)
        {
            showTypeView = EShopShowType.BuyDiamond;
            mainTypeView = EShopMainType.charge;
            SetViewType(mainTypeView, showTypeView);
            UpdateContentItemSystem(mainTypeView);
        }
    }

    /// <summary>
    /// 返回
    /// </summary>
    private void OnBackClick()
    {
        // The hall is shown before this shop UI is unloaded.
        MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Shop");
    }

    /// <summary>
    /// 初始化快捷装备栏
    /// </summary>
    private void InitQuickItem()
    {
        // Must run after quickItems has been filled in InitShop.
        foreach (QuickItemInShop q in quickItems)
        {
            q.InitQuickItemInShop();
        }
    }

    /// <summary>
    /// 加载快捷装备栏
    /// </summary>
    public void AddQuickItem(int itemId)
    {
        // The bar counts as full only when every slot holds an item; a full bar shows a message
        // and adds nothing.
        bool isFull = true;
        foreach (QuickItemInShop q in quickItems)
        {
            if (q.hasItem == false)
            {
                isFull = false;
            }
        }

        if (isFull)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "快捷道具栏已满，请单击快捷道具栏卸下装备后再装备新的道具", "确定",null);
        }
        else
        {
      
            if (!isFull)
            { 
                // An item already present in any slot is not added a second time.
                foreach (QuickItemInShop q in quickItems)
                { 
                     if (itemId == q.itemId)                        
                     {
                         return;
                     }
                }
                
                // Example: slots [A, empty, empty] receiving B put B in the second slot. The
                // manager's accept result is not checked here.
                foreach (QuickItemInShop q in quickItems)
                {
                    if (q.hasItem == false)
                    {
                        q.AddQuickItem(itemId);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 更新物品数量
    /// </summary>
    public void UpdateQuickItemCount()
    {
        // Refreshes each slot's icon and count; empty slots stay hidden.
        foreach (QuickItemInShop q in quickItems)
        {
            q.UpdateItemSP();
        }
    }


    /// <summary>
    /// 弹出Busy
    /// </summary>
    public void SetUIBusyVisible(string show)
    {
        // Takes a string flag: only the exact text true shows the busy overlay, and anything else,
        // including null, hides it.
        if ("true".Equals(show))
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();       
        }
        else
        {
            MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
        }
    }

    /// <summary>
    /// 网页游戏购买完成
    /// </summary>
    public void onPayFinishClick(string res)
    {
    }

    /// <summary>
    /// 点击购买完成
    /// </summary>
    public void ClickPayFinish()
    {
        MonoSingleton<BuyStone>.Instance.onCheckOrdersRemain(false);
    }
  
    /// <summary>
    /// 点击领取奖励
    /// </summary>
    private void GetAwardClick()
    {
        //UIInputMessage(优惠码输入框)
        MonoSingleton<UIManager>.Instance.GetUI<UIInputMessage>("UI_InputMessage").InitInputMessage(UIInputMessage.EInputMessageType.getAward);
        // The input box is set to the award-code type before it is shown.
        MonoSingleton<UIManager>.Instance.ShowUI<UIInputMessage>("UI_InputMessage");
    }

    #region *** 继承UIBase ***

    /// <summary>
    /// Showing the shop stops every track and loops the shop music on this object. Hiding stops
    /// that music and resumes the main background music only while a game is in progress.
    /// </summary>
    public override void SetVisible(bool isVisible)
    {
        base.SetVisible(isVisible);

        if (isVisible == true)
        {
            MonoSingleton<SoundManager>.Instance.StopAllMusic();
            MonoSingleton<SoundManager>.Instance.playMusic(gameObject,GameSoundNames.shopBackGround ,true);
        }
        else
        {
            MonoSingleton<SoundManager>.Instance.stopMusic(gameObject, GameSoundNames.shopBackGround);
            if (MonoSingleton<MainGame>.Instance.isInGame == true)
            {
                MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.mainBackGround, true);
            }
        }
    }
    #endregion
    #region *** IGuideReciver ***
    /// <summary>
    /// Talking guide steps go to the guide UI's talk display. Other steps highlight one of the
    /// three open-egg buttons chosen by uiEnumType, and any other type is ignored.
    /// </summary>
    public void ReciveGuideElement(GuidElement element,  bool isvisible)
    {
        if (element.Template.istalking == 1)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetTalkGuide(element, isvisible);

        }
        else
        {
            switch ((EUiGuideType)element.Template.uiEnumType)
            {
                case EUiGuideType.openEgg1:
                    MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, EUiGuideType.openEgg1, gameObject, obj_OpenEgg1);
                    break;
                case EUiGuideType.openEgg2:
                    MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, EUiGuideType.openEgg2, gameObject, obj_OpenEgg2);
                    break;
                case EUiGuideType.openEgg3:
                    MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, EUiGuideType.openEgg3, gameObject, obj_OpenEgg3);
                    break;

            }
        }
    }

    #endregion

    /// <summary>
    /// Filled by ShopItemSystem from the first three big cards each time they are bound, and read
    /// by ReciveGuideElement.
    /// </summary>
    public GameObject obj_OpenEgg1;
    public GameObject obj_OpenEgg2;
    public GameObject obj_OpenEgg3;
}
