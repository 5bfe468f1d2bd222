/*
 * Runs the pre-match screen where the player equips items into quick slots. InitPreparePlay caches
 * the item and quick-slot components and requests shop data. Init then shows the screen, resets
 * the quick slots and builds a PrePareItemSys, which reads ItemNormals, so InitPreparePlay must
 * run first. Leaving cancels the pending challenge or matching, while StartGame uploads the quick
 * items, requests a challenge start or matching, and shows the waiting screen.
 */
using UnityEngine;

public class UIPreparePlay : DevelopEngine.UIBase {

	public UIGrid quickItemGrid;
	public UIPanel panel_normal;

	
	private QuickItemInShop[] quickItems;
	private ItemNormal[] itemNormals;
	private UIGuide uiGuide;
	public UIButton btn_startGame;
	private PrePareItemSys itemSys;
	/// <summary>
	/// Holds the object the equip guide points at, handed in by a priority-1 item through
	/// GuideCallBack.
	/// </summary>
	[HideInInspector]
	public GameObject obj_equip;
	
	public GameObject obj_StartGame;

	public void InitPreparePlay(){
		itemNormals=panel_normal.GetComponentsInChildren<ItemNormal>(true);
		quickItems=quickItemGrid.GetComponentsInChildren<QuickItemInShop>(true);
		DevelopEngine.MonoSingleton<MsgLoop>.Instance.GetShopInfoFromPrePlay();
		OnEvent(ENewGuidEventType.ENewGuidEventType_EnterSupplementItemUI);
	}

	public void Init(){
		SetVisible(true);
		InitQuickItem();
		itemSys=new PrePareItemSys(this);
	}

	//返回上一步
	private void OnBackClick(){
		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.ShowUI<UIHall>("UI_Hall");

		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.UnLoadUI("UI_PreparePlay");
		// A challenge is cancelled on both the client and FighterManager; any other match type
		// cancels matching through MsgLoop.
		if(FighterManager.MatchType == EMatchType.EmatchType_Challenge)
		{
			FighterManager.ClientCancleChallenge();
			FighterManager.CancleChallenge();
		}
		else
		{
			DevelopEngine.MonoSingleton<MsgLoop>.Instance.ClientCancelMapping();
		}
		FighterManager.IsCountdown = false;
	}

	private void StartGame(){
		// Quick items are sent before all UI is unloaded and the match is requested.
		DevelopEngine.MonoSingleton<MsgLoop>.Instance.UpQuickItem(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems);
		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.UnLoadAll();
		if(FighterManager.MatchType == EMatchType.EmatchType_Challenge)
		{
			DevelopEngine.MonoSingleton<MsgLoop>.Instance.ClientRequstChallengePrepareFinish(FighterManager.CurrChallenge.ChallengeId);
		}
		else
		{
			DevelopEngine.MonoSingleton<MsgLoop>.Instance.ClientRequestMapping();
		}
		UIAutoMatchPlayer uiAuto = DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIAutoMatchPlayer>("UI_waitPlayer");
		uiAuto.InitAutoMatch();
		if (uiAuto != null)
		{
			uiAuto.SetVisible(true);
			uiAuto.ShowMyRoleInfo();
		}

		//新手引导结束
		if(!GameInfo.Guid.IsFinish){
			DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.UnLoadUI("UI_Guide");
			OnEvent(ENewGuidEventType.ENewGuidEventType_GuidFinish);
		}
	}

	private void InitQuickItem(){
		foreach(QuickItemInShop item in quickItems){
			 item.InitQuickItemInShop();
		}
	}

	public void AddQuickItem( int itemId){
		// Counts as full only if every quick slot has an item; one empty slot is enough to
		// continue.
		bool isFull=true;
		foreach(QuickItemInShop item in quickItems){
			if(!item.hasItem){
				isFull=false;
			}
		}
		if(isFull){
			DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示","道具栏已满，请单击道具栏卸下道具后再装备",
			                                                                                              "确定",null);
		}else if(!isFull){
			// An item id already in a quick slot is not added twice.
			foreach(QuickItemInShop item in quickItems){
				if(itemId==item.itemId){
					return;
				}
			}
			// Fills the first empty slot: with slots holding A, empty, B, adding C lands in the
			// second.
			foreach(QuickItemInShop item in quickItems){
				if(!item.hasItem){
					item.AddQuickItem(itemId);
					break;
				}
			}
		}
		return;
	}
	public void UpdateQuickItemCount(){
		foreach(QuickItemInShop item in quickItems){
			item.UpdateItemSP();
		}
	}

	public ItemNormal[] ItemNormals{
		set{itemNormals=value;}
		get{return itemNormals;}
	}

	public void GuideCallBack(GameObject obj){
		obj_equip=obj;
	}

	public void OnEquipSucceed(){
		OnEvent(ENewGuidEventType.ENewGuidEventType_EquipSuccess);
	}

	public void ReciveGuideElement(GuidElement element,bool isvisible){
		if(element.Template.istalking==1){
			DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetTalkGuide(element,isvisible);
			return;
		}
		EUiGuideType type=(EUiGuideType)element.Template.uiEnumType;
		// Only clickEquip and startGame are shown, pointed at obj_equip and obj_StartGame.
		switch(type)
		{
			
		case EUiGuideType.clickEquip:
			DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible,(EUiGuideType)element.Template.uiEnumType,gameObject,obj_equip);
			break;
		case EUiGuideType.startGame:
			DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible,(EUiGuideType)element.Template.uiEnumType,gameObject,obj_StartGame);
			break;
		}
	}
}
