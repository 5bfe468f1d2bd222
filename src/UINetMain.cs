/*
 * Persistent top bar showing the player's gold and diamonds, with buttons to the shop pages, the
 * task list and back to the hall, plus hooks for the tutorial guide. Shop buttons log an analytics
 * event, unload every UI except this bar and ask MsgLoop for the shop data of one main type and
 * tab. Returning to the hall also cancels a pending match or challenge, depending on
 * FighterManager's current match type. The guide region lets the tutorial hide the back button or
 * the currency bar, aim its highlight at the shop or main-menu button, and show the pending task
 * count.
 */
using UnityEngine;
using System.Collections;
using DevelopEngine;

public class UINetMain : UIBase {
    public UILabel lab_gold;
    public UILabel lab_diamond;
    public UIButton btn_backToHall;
    public GameObject obj_backGround;
    public GameObject obj_up;

    public GameObject obj_mainMenu; //for guide
    public GameObject obj_shop;  //for guide
    public GameObject obj_taskCount;
    public UILabel lab_taskCount;

    /// <summary>
    /// Uses the values passed in, whereas UpdateGoldAndDiamond reads them from PlayerRole.
    /// </summary>
    public void InitNetMain(int goldCount, int diamond) 
	{
        lab_gold.text = goldCount.ToString();
        lab_diamond.text = diamond.ToString();
        obj_up.SetActive(true);
	}

    /// <summary>
    /// HideTop hides only the currency bar and keeps the background active; ShowTop activates both.
    /// </summary>
    public void HideTop()
    {
        obj_up.SetActive(false);
        obj_backGround.SetActive(true);
    }

    public void ShowTop()
    {
        obj_backGround.SetActive(true);
        obj_up.SetActive(true);
    }

    public void UpdateGoldAndDiamond()
    {
        lab_gold.text = Singleton<GameInfo>.Instance.PlayerRole.Gold.ToString();
        lab_diamond.text = Singleton<GameInfo>.Instance.PlayerRole.Diamond.ToString();
    }

    /// <summary>
    /// Gold, diamond and the hall shop button all open the charge shop and differ only in the
    /// analytics event and the tab requested.
    /// </summary>
    public void OnBuyGoldClick()
    {
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_ShopTabGold);
        MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
        MonoSingleton<MsgLoop>.Instance.GetShopInfo(EShopMainType.charge, EShopShowType.BuyGold);
    }

    public void OnBuyDiamondClick()
    {
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_clickDiamondShop);
        MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
        MonoSingleton<MsgLoop>.Instance.GetShopInfo(EShopMainType.charge, EShopShowType.BuyDiamond);
    }

    /// <summary>
    /// Same flow as the shop buttons but with no analytics event; it requests the normal shop's
    /// Recover tab.
    /// </summary>
    public void GotoBuyMeterial() 
	{
        MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
        MonoSingleton<MsgLoop>.Instance.GetShopInfo(EShopMainType.normal, EShopShowType.Recover);
	}

    void OnShopClick()
    {
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_shopInHallClickCount);
        MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
        MonoSingleton<MsgLoop>.Instance.GetShopInfo(EShopMainType.charge, EShopShowType.Egg);
    }

    IEnumerator OpenShop()
    {
        // Waits one frame before hiding UI_Busy.
        yield return true;
        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
    }

	public void SetGold(int gold)
	{
		lab_gold.text = gold.ToString();
	}

    public void SetDiamond(int diamond)
    {
        lab_diamond.text = diamond.ToString();
    }

    /// <summary>
    /// Showing this bar also hides UI_Background; hiding the bar leaves UI_Background as it is.
    /// </summary>
    public override void SetVisible(bool isVisible)
    {
        base.SetVisible(isVisible);
        if (isVisible)
        {
            MonoSingleton<UIManager>.Instance.HideUI("UI_Background");
        }
    }

    void BackToHall()
    {
        MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
        // The hall is initialized before it is shown so it displays current data.
        MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
        MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
        // The two match-type checks are independent. A Match cancel goes to the server through
        // MsgLoop, while a Challenge is cancelled through both FighterManager calls.
        if (FighterManager.MatchType == EMatchType.EmatchType_Match)
        {
            MonoSingleton<MsgLoop>.Instance.ClientCancelMapping();
        }
        if (FighterManager.MatchType == EMatchType.EmatchType_Challenge)
        {
            FighterManager.ClientCancleChallenge();
            FighterManager.CancleChallenge();
        }
    }

    void OnTaskClick()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UITask>("UI_Task").InitUITask();
        MonoSingleton<UIManager>.Instance.ShowUI<UITask>("UI_Task");
    }

    #region for guide
    public void SetBackHallBtnVisible(bool isVisible)
    {
        btn_backToHall.gameObject.SetActive(isVisible);
    }
    public void showOnlyBackGround(bool isOnly)
    {
        if (isOnly)
        {
            obj_up.SetActive(false);
        }
        else
        {
            obj_up.SetActive(true);
        }
    }
    public void ReciveGuideElement(GuidElement element, bool isvisible)
    {
        // Dialogue steps (istalking equal to 1) go to the guide's talk view. Otherwise uiEnumType
        // picks which button of this bar the guide highlights, and any other type is ignored.
        if (element.Template.istalking == 1)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetTalkGuide(element, isvisible);
        } 
        else
        {
            switch ((EUiGuideType)element.Template.uiEnumType)
            {
                case EUiGuideType.clickShop:
                    MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, EUiGuideType.clickShop, gameObject, obj_shop);
                    break;
                case EUiGuideType.clickMainMenu:
                    MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, EUiGuideType.clickMainMenu, gameObject, obj_mainMenu);
                    break;
            }
        }
    }
    public void UpdateTaskCount(int count)
    {
        // A count of zero hides the badge entirely rather than showing 0.
        if (count == 0)
        {
            obj_taskCount.SetActive(false);
        }else
        {
            lab_taskCount.text = count.ToString();
            obj_taskCount.SetActive(true);
        }
    }

    #endregion
}
