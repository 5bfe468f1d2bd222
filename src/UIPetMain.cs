/*
 * Runs the pet screen for either the player's own pets or a friend's, with three tabs: fight pets,
 * material pets and the player's materials. InitPetMain stores the view type on the MainGame
 * singleton, and GetTargetList and GetNowPetCount read it from there to pick own or friend lists,
 * so it must be set before counts and pages are built. The two pet tabs share one content area and
 * scroll panel, redrawn through petItemMgr and paged by petPageMgr, while the materials tab swaps
 * to a separate object driven by itemMetMgr. Guide elements for this screen are forwarded to
 * UI_Guide.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPetMain : DevelopEngine.UIBase {
	
	public ItemPetMainMgr petItemMgr;
	public PetMainBottomBtnMgr bottomBtnMgr;
	public ItemMetMgr itemMetMgr;



	public PetPageMgr petPageMgr;

	public enum ETabType
	{
		fight,
		meterial,
		m_meterial
	}

	public GameObject obj_petContent;
	public GameObject obj_meterialContent;
	public UIGrid grid_items;
	public UIPanel panel_items;
	public UIPanel panel_meterial;
	public UILabel lab_maxPetCount;
	public UILabel lab_m_petCount;

	public enum EUIPtemainType
	{
		mine,
		friend
	}

	/// <summary>
	/// Holds the tab now shown. Each tab handler compares against it, so reselecting the same tab
	/// does nothing.
	/// </summary>
	public ETabType currentTabType;
	public UICheckbox cb_fightPet;
	public UICheckbox cb_meterialPet;
	public UICheckbox cb_myMeterial;
	

	//数据初始化
	private Vector3 penelInitPos;
	/// <summary>
	/// The scroll panel's start position and clip range are set to fixed values in InitPetMain and
	/// restored by adjustPanel.
	/// </summary>
	private Vector4 penelInitCenter;

	public GameObject obj_buttom_button;

	private ENewGuidEventType nowEventType;


	public void InitPetMain(EUIPtemainType type){
		DevelopEngine.MonoSingleton<MainGame>.Instance.currentUIPetmainType=type;
		currentTabType=ETabType.fight;

		penelInitPos=new Vector3(-303f,-60f,-1f);
		penelInitCenter=new Vector4(303f,0f,903.1f,407.29f);

		// The bottom-button manager is set up first because a new ItemPetMainMgr is built with it.
		bottomBtnMgr=gameObject.GetComponent<PetMainBottomBtnMgr>();
		bottomBtnMgr.InitPetMainBottomBtnMgr(this);
	
		if(petItemMgr==null){
			petItemMgr=new ItemPetMainMgr(this,bottomBtnMgr);
		}

		UpdatePetCount();

		obj_meterialContent.SetActive(false);
		obj_petContent.SetActive(true);
		if(DevelopEngine.MonoSingleton<MainGame>.Instance.currentUIPetmainType==EUIPtemainType.friend){
			obj_buttom_button.SetActive(false);
		}else{
			obj_buttom_button.SetActive(true);
		}

		if(itemMetMgr==null){
			itemMetMgr=new ItemMetMgr();
		}

		petPageMgr.InitPetPage(this);

		// Overwrites the count UpdatePetCount wrote (fight plus material) with M_nowPetCount.
		lab_m_petCount.text=DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.M_nowPetCount.ToString();
		lab_maxPetCount.text=DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.PetMaxCount.ToString();
	
		// The pet-select guide event fires only for the player's own pets.
		if(isGuideAvailable()){
			if(type==EUIPtemainType.mine){
				OnEvent(ENewGuidEventType.ENewGuidEventType_EnterPetSelectUI);
			}
		}
	}

	public void UpdatePetCount(){
		lab_maxPetCount.text=DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.PetMaxCount.ToString();
		lab_m_petCount.text=(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Pet_fight.Count+DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Pet_meterial.Count).ToString();
	}

	//战斗宠物
	private void OnFightPet(bool isSelected){
		// Checkbox calls with isSelected false, and reselecting the current tab, are ignored.
		if(isSelected&&currentTabType!=ETabType.fight){
			obj_buttom_button.SetActive(true);
			obj_petContent.SetActive(true);
			obj_meterialContent.SetActive(false);
			currentTabType=ETabType.fight;
			petItemMgr.InitAllItem(EPetCombatType.EPetCombat_Combat);
			bottomBtnMgr.SetThirdButtonView(ETabType.fight);
			// Switching tabs returns paging to the first slice before the panel is reset.
			petPageMgr.InitPageNum(EPetCombatType.EPetCombat_Combat,1,15);
			adjustPanel();
			bottomBtnMgr.OnCancelClick();
		}

	}

	//养成宠物
	private void OnMeterialPet(bool isSelected){
		if(isSelected&&currentTabType!=ETabType.meterial){
			obj_buttom_button.SetActive(true);
			obj_petContent.SetActive(true);
			obj_meterialContent.SetActive(false);
			currentTabType=ETabType.meterial;
			petItemMgr.InitAllItem(EPetCombatType.EPetCombat_Material);
			bottomBtnMgr.SetThirdButtonView(ETabType.meterial);
			petPageMgr.InitPageNum(EPetCombatType.EPetCombat_Material,1,15);
			adjustPanel();
			bottomBtnMgr.OnCancelClick();
		}
	}

	//我的材料
	private void OnMyMeterial(bool isSelected){
		if(isSelected&&currentTabType!=ETabType.m_meterial){
			currentTabType=ETabType.m_meterial;
			bottomBtnMgr.OnCancelClick();
			// The materials tab hides the pet content and the bottom buttons entirely.
			obj_buttom_button.SetActive(false);
			obj_petContent.SetActive(false);
			obj_meterialContent.SetActive(true);
			itemMetMgr.InitItemMetMgr(this);
		}
	}

	//返回
	private void OnBackClick(){
		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.UnLoadUI("UI_PetMain");
	}

	public void adjustPanel(){
		// The SpringPanel is disabled first so a scroll spring still in motion cannot move the
		// panel off the position and clip range restored below.
		SpringPanel spPanel=panel_items.gameObject.GetComponent<SpringPanel>();
		
		if(spPanel!=null){
			spPanel.enabled=false;
		}
		panel_items.gameObject.transform.localPosition=penelInitPos;
		panel_items.clipRange=penelInitCenter;
		grid_items.repositionNow=true;
	}

	public void UpdatePet(){
		switch(currentTabType){
		case ETabType.fight:
			petItemMgr.InitAllItem(EPetCombatType.EPetCombat_Combat);
			break;
		case ETabType.meterial:
			petItemMgr.InitAllItem(EPetCombatType.EPetCombat_Material);
			break;
		}
		adjustPanel();
	}

	public List<PetInfo> GetTargetList(EPetCombatType type){
		if(DevelopEngine.MonoSingleton<MainGame>.Instance.currentUIPetmainType==EUIPtemainType.mine){
			switch(type){
			case EPetCombatType.EPetCombat_Combat:
				return DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Pet_fight;
			case EPetCombatType.EPetCombat_Material:
				return DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Pet_meterial;
			// Unknown combat types fall back to the fight list, as does an unknown view type
			// below.
			default:
				return DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Pet_fight;
				
			}
		}else if(DevelopEngine.MonoSingleton<MainGame>.Instance.currentUIPetmainType==EUIPtemainType.friend){
			switch(type){
			case EPetCombatType.EPetCombat_Combat:
				return DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Friend_pet_fight;
			case EPetCombatType.EPetCombat_Material:
				return DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Friend_pet_meterial;
			default:
				return DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Friend_pet_fight;
				
			}

		}
			return DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Pet_fight;
	}

	public int GetNowPetCount(){
		int nowCount=0;
		// Returns 0 when the view type is neither mine nor friend.
		if(DevelopEngine.MonoSingleton<MainGame>.Instance.currentUIPetmainType==UIPetMain.EUIPtemainType.mine){
			nowCount=DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.M_nowPetCount;
		}

		if(DevelopEngine.MonoSingleton<MainGame>.Instance.currentUIPetmainType==EUIPtemainType.friend){
			nowCount=DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Friend_nowPetCount;
		}

		return nowCount;
	}


	public void SetCurrentType(ETabType type){
		switch(type){
		case UIPetMain.ETabType.fight:
			cb_fightPet.isChecked=true;
			break;
		case UIPetMain.ETabType.meterial:
			cb_meterialPet.isChecked=true;
			break;
		case UIPetMain.ETabType.m_meterial:
			cb_myMeterial.isChecked=true;
			break;
		}
	}

	public GameObject obj_clickPet;
	public void ReciveGuideElement(GuidElement element,bool isvisible){
		// Talking guides go straight to UI_Guide. Otherwise only the clickPet type is shown,
		// pointed at obj_clickPet, and other types are ignored.
		if(element.Template.istalking==1){
			DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetTalkGuide(element,isvisible);
			return;
		}
		EUiGuideType type=(EUiGuideType)element.Template.uiEnumType;
		switch(type)
		{
			
		case EUiGuideType.clickPet:
			DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible,(EUiGuideType)element.Template.uiEnumType,gameObject,obj_clickPet);
			break;
		}
	}

	//判断是否有可孵蛋的宠物
	private bool isGuideAvailable(){
		bool isAvailable=true;
		//cd时间！=0 
		if(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetCurrPetInfo().CDTimeSecond!=0)
		{
			isAvailable=false;
		}
		if(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Diamond<=50)
		{	
			isAvailable=false;
		}
		return isAvailable;
	}
}
