/*
 * Main in-battle screen: it routes per-camp updates to the two pet panels, owns the quick-item
 * manager and the buff display, switches between joystick and arrow-key controls, and reacts to
 * guide steps. InitInGame must run first, once the current fighter has both combat pets; it
 * creates the quick-item manager that SetDrawState needs and, only when the guide is unfinished,
 * fetches the guide UI that talking guide steps use. Blue camp maps to mine_pet and red to
 * other_pet. SetVisible ties the chat message callback and battle music to the screen being shown.
 */
using UnityEngine;
using System.Runtime.InteropServices;


using MsgDefine;
using DevelopEngine;


public class UIInGameNew : UIBase 
{
	public PetInGame mine_pet;
	public PetInGame other_pet;
	
	public GameObject btn_draw;
	
	public UISprite sp_telescope;
	
	public GameObject obj_quickItems;
	private QuickItemInGame[] quickItems;
	
	private string spName_canDraw = "zhandou_huabi";
	private string spName_cantDraw = "zhandou_caxianjian_huise";
	
	public GameObject obj_guide_yaoganCircleGuide;
	public GameObject obj_guide_petMpCircleG;
	public GameObject obj_guide_backBtn;
	public GameObject obj_guide_useItem;
	
	public GameObject obj_yaogan;
	public GameObject obj_backBtn;
	public GameObject obj_BoxYaogan;
	public GameObject obj_BoxquickItem;
	
	public GameObject obj_itemNotice;
	
	public GameObject obj_MpSpeedValue;
	public UILabel lab_MpSpeed;
	public GameObject ArrowKeys;
	public bool IsUseArrowKeys;
	
	private QItemInGameMgr quickItemMgr;
	private UIGuide uiGuide;
	
	public BuffManagerInGame buffManagerInGame;
	
	public GameObject obj_setting;
	public GameObject obj_bxForSetting;
	
	
	
	//进入游戏初始化
	public void InitInGame()
	{
		// Clears pending item uses before the new battle's quick-item slots are set up.
		Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.ItemInUse.Clear();
		
		PetTemplate myPetTemp = null;
		PetTemplate otherPetTemp = null;
		
		myPetTemp = FighterManager.CurrFighter.MainCombatPet.PetTemplate;
		otherPetTemp = FighterManager.CurrFighter.OtherCombatPet.PetTemplate;
		
		mine_pet.InitPetInGame(myPetTemp);
		other_pet.InitPetInGame(otherPetTemp);
		
		quickItems = obj_quickItems.GetComponentsInChildren<QuickItemInGame>(true);
		
		// Both gold labels start at 0, which PetInGame.AddGold relies on when it parses the label.
		this.setGold(ECAMP.ECAMP_BLUE,0);
		this.setGold(ECAMP.ECAMP_RED,0);
		
		lab_MpSpeed.text = string.Empty;
		obj_MpSpeedValue.SetActive(false);
		
		obj_bxForSetting.SetActive(false);
		
		// uiGuide is assigned only here and only when the guide is unfinished; the talking branch
		// of ReciveGuideElement uses it.
		if (!GameInfo.Guid.IsFinish)
		{
			uiGuide = MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide");
			uiGuide.InitGuide();
		}
		
		// obj_quickItems must be set, because the manager reads it through this reference.
		quickItemMgr = new QItemInGameMgr(this);
		quickItemMgr.initQuickItem();

		buffManagerInGame.InitBuffManager();
		
		if(obj_MpSpeedValue.activeSelf)
		{
			obj_MpSpeedValue.SetActive(false);
		}

		MonoSingleton<UIManager>.Instance.GetUI<UIChatInGame>("UI_ChatInGame").InitUIChatInGame();
		
	}
	
	//设置魔力加速度
	public void SetMpAddSpeed(float value)
	{
		// A speed of 0 hides the display; any other value shows it with one decimal, e.g. 3 shows
		// "3.0".
		if (value.Equals(0))
		{
			obj_MpSpeedValue.SetActive(false);
			return;
		}
		
		if(!obj_MpSpeedValue.active)
		{
			obj_MpSpeedValue.SetActive(true);
		}

		lab_MpSpeed.text = value.ToString("0.0");
		
	}
	
	void Update()
	{
		// Each frame the control that matches the user's joystick type is shown and the other
		// hidden, toggling only when the wanted one is inactive; other type values change nothing.
		switch ((User.EJoyStickType)Singleton<GameInfo>.Instance.user.joyStickType) {
			case User.EJoyStickType.arrow:
				if (!ArrowKeys.activeSelf)
				{
					obj_yaogan.SetActive(false);
					ArrowKeys.SetActive(true);
				}
				break;
			case User.EJoyStickType.joyStick:
				if (!obj_yaogan.activeSelf)
				{
					obj_yaogan.SetActive(true);
					ArrowKeys.SetActive(false);
				}
			break;
		}
	}
	
	
	
	#region button callbacks
	
	//画笔按钮
	private void OnDrawPress()
	{
		FighterManager.CurrFighter.MainCombatPet.PetCtl.ChangeDrawingState(true);
		//按住之后，再次切换到跟随视角
		FighterManager.CurrFighter.CameraCtl.IsFollowTarget = true;
	}
	

	
	/// <summary>
	/// Releasing only leaves the drawing state; the follow camera set on press is kept.
	/// </summary>
	private void OnDrawRelease()
	{
		FighterManager.CurrFighter.MainCombatPet.PetCtl.ChangeDrawingState(false);
	}
	#endregion
	
	public void setHp(ECAMP camp,float value)
	{
		switch(camp)
		{
			case ECAMP.ECAMP_BLUE: 
				mine_pet.SetHpSlider(value);
			break;
			case ECAMP.ECAMP_RED: 
				other_pet.SetHpSlider(value);
				break;
		}
		
	}
	
	public void setMp(ECAMP camp,float value)
	{
		switch(camp)
		{
			case ECAMP.ECAMP_BLUE: 
				mine_pet.SetMpSlider(value);
				break;
			case ECAMP.ECAMP_RED: 
				other_pet.SetMpSlider(value);
				break;
		}
		
	}
	
	/// <summary>
	/// Adds to that camp's gold label, which must already hold a number, as setGold leaves it.
	/// </summary>
	public void AddGold(ECAMP camp,int value)
	{
		switch(camp)
		{
		case ECAMP.ECAMP_BLUE: 
			mine_pet.AddGold(value);
			break;
		case ECAMP.ECAMP_RED: 
			other_pet.AddGold(value);
			break;
			
		}
	
	}
	
	public void setGold(ECAMP camp,int value)
	{
		switch(camp)
		{
		case ECAMP.ECAMP_BLUE: 
			mine_pet.SetGold(value);
			break;
		case ECAMP.ECAMP_RED: 
			other_pet.SetGold(value);
			break;
		}
		
	}
	
	public void setLevel(ECAMP camp,string levelStr)
	{
		switch(camp)
		{
		case ECAMP.ECAMP_BLUE: 
			mine_pet.SetLevel(levelStr);
			break;
		case ECAMP.ECAMP_RED: 
			other_pet.SetLevel(levelStr);
			break;
		}
		
	}
	
	public void setPower(ECAMP camp,int nowPower)
	{
		switch(camp)
		{
		case ECAMP.ECAMP_BLUE: 
			mine_pet.SetPower(nowPower);
				break;
		case ECAMP.ECAMP_RED: 
				other_pet.SetPower(nowPower);
				break;
		}
		
	}
	
	private void OnActivateCamera(bool isActivate)
	{
		// Tilts the telescope icon (-12 degrees on z when active, 22 when not) and switches the
		// camera to or from the global view.
		SetTelescope(isActivate);
		FighterManager.CurrFighter.CameraCtl.GlobalView (isActivate);
	}
	
	private void SetTelescope(bool isUp)
	{
		if (isUp)
		{
			sp_telescope.transform.localEulerAngles = new Vector3(0,0,-12);
		}
		else
		{
			sp_telescope.transform.localEulerAngles = new Vector3(0,0,22);
		}
	}
	
	/// <summary>
	/// Turns the draw button on or off and passes the opposite flag to the quick items, so items
	/// with usedType 1 become usable only while the draw button is disabled.
	/// </summary>
	public void SetDrawState(bool isActive)
	{
		SetYaoGan(isActive);
		
		quickItemMgr.CheckDrawCanUse(!isActive);
		
		
	}
	
	public void SetYaoGan(bool isActive)
	{
		if(isActive)
		{
			btn_draw.GetComponent<BoxCollider>().enabled = true;
			btn_draw.GetComponentInChildren<UISprite>().spriteName = spName_canDraw;
		}
		else
		{
			btn_draw.GetComponent<BoxCollider>().enabled = false;
			btn_draw.GetComponentInChildren<UISprite>().spriteName = spName_cantDraw;
		}
		
		
	}
	
	public void SetHpLabValue(ECAMP camp,int nowValue,int maxValue)
	{
		switch(camp)
		{
			case ECAMP.ECAMP_BLUE: 
				mine_pet.SetHPValue(nowValue,maxValue);
				break;
			case ECAMP.ECAMP_RED: 
				other_pet.SetHPValue(nowValue,maxValue);
				break;
		}
	}
	
	public void SetMpLabValue(ECAMP camp,int nowValue,int maxValue)
	{
		switch(camp)
		{
			case ECAMP.ECAMP_BLUE: 
				mine_pet.SetMpValue(nowValue,maxValue);
				break;
			case ECAMP.ECAMP_RED:
			break;
		}
	}
	
	#region InGame按钮回调
	
	
	/// <summary>
	/// 游戏里的设置界面
	/// </summary>
	private void InGameSetting()
	{
		MonoSingleton<UIManager>.Instance.GetUI<UISettingInGame>("UI_SettingInGame").InitSettingInGame();
		MonoSingleton<UIManager>.Instance.ShowUI<UISetting>("UI_SettingInGame");
		
		// The guide event fires only while the guide is unfinished.
		if (!GameInfo.Guid.IsFinish)
		{
			GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_clickSettingInGame);
		}
	}
	
	/// <summary>
	/// 显示UI InGame界面的时候： 
	/// 播放战斗背景音乐
	/// </summary>
	public override void SetVisible (bool isVisible)
	{
		// While visible, incoming chat messages are routed to ShowMsg and the battle track
		// replaces all other music; hiding clears the callback so messages stop reaching this
		// screen, and hides the in-game chat.
		base.SetVisible (isVisible);
		if (isVisible)
		{
			MonoSingleton<MessageManager>.Instance.showMsgInGame = ShowMsg;
			MonoSingleton<SoundManager>.Instance.StopAllMusic();
			MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.battleBack, true);
		}
		else
		{
			MonoSingleton<MessageManager>.Instance.showMsgInGame = null;
			
			MonoSingleton<UIManager>.Instance.HideUI("UI_ChatInGame");
		}
	}
	
	private void OnMsgClick()
	{
		MonoSingleton<UIManager>.Instance.GetUI<UIChatInGame>("UI_ChatInGame").OnMsgSendClick();
	}

	/// <summary>
	/// Forwards a received chat message to the in-game chat UI.
	/// </summary>
	private void ShowMsg(ChatMSG chatMsg)
	{
		MonoSingleton<UIManager>.Instance.GetUI<UIChatInGame>("UI_ChatInGame").ReciveMsg(chatMsg);
	}
	
	#endregion
	
	#region 道具UI提示相关
	
	public void ChangeItemNotice(int[] items)
	{
		// Does nothing if obj_itemNotice has no UIItemNotice.
		UIItemNotice itemNotice = obj_itemNotice.GetComponent<UIItemNotice>();
		if(itemNotice!=null)
		{
			itemNotice.ChangeNotice(items);
		}
		
	}
	#endregion
	
	#region set Cover for Guide
	
	/// <summary>
	/// Shows or hides the guide's cover object over the joystick area.
	/// </summary>
	public void SetYaoGanCover(bool isActive)
	{
		obj_BoxYaogan.SetActive(isActive);
	}
	
	public void SetSettingInGameCover(bool isActive)
	{
		obj_bxForSetting.SetActive(isActive);
	}
	
	public void SetQuickItemCover(bool isActive)
	{
		obj_BoxquickItem.SetActive(isActive);
	}
	
	#endregion
	
	#region guide相关
	
	//新手引导用
	public void ReciveGuideElement(GuidElement element,bool isvisible)
	{
		//首先检查是否是对话类型引导
		if(element.Template.istalking == 1)
		{
			// Talking steps go only to the guide UI; marker objects are left as they are.
			uiGuide.SetTalkGuide(element,isvisible);
		}
		else
		{
			// Every marker is hidden first so that only the one for this step can show;
			// yaoganCircle then shows nothing.
			SetAllGuideObjInvisible();
			EUiGuideType eventtype = (EUiGuideType)element.Template.uiEnumType;
			switch(eventtype)
			{
				case EUiGuideType.yaoganCircle:
				
					break;
				case EUiGuideType.petMpCircle:
					obj_guide_petMpCircleG.SetActive(isvisible);
					break;
				case EUiGuideType.backBtn:
					obj_guide_backBtn.SetActive(isvisible);
					break;
				case EUiGuideType.useItem:
					obj_guide_useItem.SetActive(isvisible);
					break;
				case EUiGuideType.clickSettingInGame:
					// The settings step is drawn by the guide UI around obj_setting instead of by
					// a local marker object.
					UIManager.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible,(EUiGuideType)element.Template.uiEnumType,gameObject,obj_setting.gameObject);
					
					break;
					
			}
		}
	}
	
	private void SetAllGuideObjInvisible()
	{
		obj_guide_yaoganCircleGuide.SetActive(false);
		obj_guide_petMpCircleG.SetActive(false);
		obj_guide_backBtn.SetActive(false);
		obj_guide_useItem.SetActive(false);
	}
	#endregion
}
