/*
 * In-game settings panel: sliders feed music and sound volume to SoundManager, two checkboxes
 * store the control type in the user's joyStickType, and escape leaves the current fight. During
 * the unfinished start guide, escape asks first and can skip the guide. Otherwise, a GameFighter
 * cancels combat through FighterManager, while a NativeFighter is dropped and the trial game
 * screen is shown. BackToMain rebuilds the hall and currency bar and unloads this panel together
 * with the in-game UI.
 */
using UnityEngine;
using DevelopEngine;

public class UISettingInGame : UIBase {
	public UISlider musicSlider;
	

	public UISlider soundSlider;
	
	public UICheckbox Good;

	public UICheckbox Beautiful;

	public UICheckbox Fantastic;



	public UICheckbox JoyStick;
	public UICheckbox ArrowKeys;

	public GameObject obj_yaoganCB;
    public GameObject obj_close;


	public void InitSettingInGame()
	{
		musicSlider.sliderValue=MonoSingleton<SoundManager>.Instance.MusicValue;
		soundSlider.sliderValue=MonoSingleton<SoundManager>.Instance.SoundValue;

		InitControlSwitch();
	}
	
	//Music
	public void OnMusicVauleChange(float musicValue)
	{
		MonoSingleton<SoundManager>.Instance.SetMusicValue(musicValue);
	}
	
	//音效
	public void OnSoundValueChange(float soundValue)
	{
		MonoSingleton<SoundManager>.Instance.setSoundValue(soundValue);
	}
	void OnEscapeClick()
	{
		// Choosing cancel in this box goes through OnCloseClick, so the guide still receives its
		// close event.
		if(!GameInfo.Guid.IsFinish && GameInfo.Guid.CurrModuleType == (int)ENewGuidType.ENewGuidType_StartGuid)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示","您是否退出战斗引导？","确定",OnExitGuide,"取消",OnCloseClick);
		}
		else {
			GameFighter gameFighter = FighterManager.CurrFighter as GameFighter;
			if (gameFighter != null)
			{
				// After the cancel request only the busy overlay is shown; this panel stays loaded
				// on this path.
				FighterManager.ClientCancleCombat();
				MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
			}
			else
			{
				NativeFighter nativeFighter = FighterManager.CurrFighter as NativeFighter;
				if (nativeFighter != null)
				{				
					FighterManager.CurrFighter = null;
					MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Guide");
					BackToMain();
					// BackToMain has just shown the hall, so it is hidden again here and the trial
					// game screen takes its place.
					MonoSingleton<UIManager>.Instance.HideUI("UI_Hall");
					MonoSingleton<UIManager>.Instance.GetUI<UITrialGame>("UI_TrialGame").InitUITrialGame ();
					MonoSingleton<UIManager>.Instance.ShowUI<UITrialGame>("UI_TrialGame");
				}
			}

		}
	}

	void OnExitGuide()
	{
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Guide");
		GameInfo.Guid.SkipNewGuid(false);//退出引导
		FighterManager.CurrFighter = null;
		BackToMain();
	}

	public void BackToMain()
	{
		MonoSingleton<MainGame>.Instance.ToUI();
		// The busy overlay covers the switch and is hidden again once the hall and the currency
		// bar are up.
		MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Account");
		MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
		MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
		MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").InitNetMain(Singleton<GameInfo>.Instance.PlayerRole.Gold, Singleton<GameInfo>.Instance.PlayerRole.Diamond);
		MonoSingleton<UIManager>.Instance.ShowUI<UINetMain>("UI_NetMain");
		MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_SettingInGame");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_InGame");
		MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.mainBackGround, true);
	}

	void OnCloseClick()
	{
		// The guide event is sent before the panel unloads itself.
		OnEvent(ENewGuidEventType.ENewGuidEventType_clickSettingInGameClose);
		
		if(!GameInfo.Guid.IsFinish && GameInfo.Guid.CurrModuleType == (int)ENewGuidType.ENewGuidType_StartGuid)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").bx.enabled=false;
		}
		
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_SettingInGame");
	}

	void InitControlSwitch()
	{
		// 0 checks ArrowKeys and 1 checks JoyStick; any other value leaves both checkboxes as they
		// are.
		switch(Singleton<GameInfo>.Instance.user.joyStickType)
		{
		case 0:
			ArrowKeys.isChecked = true;
			break;
		case 1:
			JoyStick.isChecked = true;
			break;
		}
	}

	void OnJoyStick(bool isCheck)
	{
		// Unchecked events are ignored, so the value changes only when a box becomes checked, and
		// only the joystick choice notifies the guide.
		if (isCheck == true) {
			Singleton<GameInfo>.Instance.user.joyStickType = 1;
			OnEvent(ENewGuidEventType.ENewGuidEventType_clickYaoGanSwitch);
		}
	}

	void OnArrowkeys(bool isCheck)
	{
		if(isCheck == true) {
			Singleton<GameInfo>.Instance.user.joyStickType = 0;
		}
	}

	public override void ReciveGuideElement (GuidElement element, bool isvisible)
	{
		// Base handling runs first; this override adds highlights only for non-talking elements of
		// the two types below.
		base.ReciveGuideElement (element, isvisible);
		if(element.Template.istalking!=(int)EIsTalkingGuide.Talking)
		{
			EUiGuideType type=(EUiGuideType)element.Template.uiEnumType;
			switch(type)
			{
			case EUiGuideType.clickYaoganSetting:
				MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible,(EUiGuideType)element.Template.uiEnumType,this.gameObject,obj_yaoganCB);
				break;
            case EUiGuideType.clickSettingInGameClose:
                MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible,(EUiGuideType)element.Template.uiEnumType,this.gameObject,obj_close);
                break;
			}
		}
	}
}
