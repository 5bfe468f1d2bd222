/*
 * Settings panel used both at login and in game. initSetting records which context opened it,
 * shows the panel, and loads the user id, graphics quality, volumes and the two switches from
 * shared state. The handlers write changes straight into the GameInfo user, GraphicsQuality and
 * SoundManager, and OnBack and ExitGame save the user before leaving. ExitGame, help and feedback
 * act on the stored ESettingType: in game, exit closes the connection and rebuilds the main menu,
 * while from login it only hides the panel. The no-challenge checkboxes and slider mirror each
 * other, with 1.0 meaning on and 0.0 meaning off.
 */
using UnityEngine;
using DevelopEngine;
public class UISetting :UIBase {
public enum ESettingType
    {
        inLogin,
        inGame
    }

public UICheckbox Good;
public UICheckbox Beautiful;
public UICheckbox Fantastic;

public UICheckbox JoyStick;
public UICheckbox ArrowKeys;

public UISlider musicSlider;
public UISlider soundSlider;
public UILabel lab_userID;

public UISlider slider_NoChange;//不允许玩家挑战自己
public UICheckbox cb_NoChangeOn;
public UICheckbox cb_NoChangeOff;
public GameObject obj_help;
public GameObject obj_close;

/// <summary>
/// Set by initSetting and passed on to the help and feedback screens so they know the context.
/// </summary>
private ESettingType currSettingType;

/// <summary>
/// 初始化设置界面UI设置
/// </summary>
public void initSetting(ESettingType type)
{
    currSettingType = type;
    SetVisible(true);

    // A user id of 0 means no login yet, so the label shows a not-logged-in text instead of a
    // number.
    if (Singleton<GameInfo>.Instance.user.userId != (uint)0)
    {
        lab_userID.text = Singleton<GameInfo>.Instance.user.userId.ToString();
    }
    else
    {
        lab_userID.text = "您还未登陆";

    }
    //选中当前画质
    SetQualityLevel(MonoSingleton<GraphicsQuality>.Instance.GraphicsQualityLevel);
    
    //初始化滑条位置
    musicSlider.sliderValue = MonoSingleton<SoundManager>.Instance.MusicValue;
    soundSlider.sliderValue = MonoSingleton<SoundManager>.Instance.SoundValue;

    // The switches are loaded last, after the quality and slider values.
    InitSwitch();
}

#region action

/// <summary>
/// 返回按钮响应
/// </summary>
public void OnBack()
{
    // The user is saved before the panel unloads, and the close-in-hall guide event fires
    // afterwards.
    Singleton<GameInfo>.Instance.user.Save();
    MonoSingleton<UIManager>.Instance.UnLoadUI(UINames.uiSetting);
    OnEvent(ENewGuidEventType.ENewGuidEventType_clickSettingInHallClose);
}

/// <summary>
/// 设置画质
/// </summary>
private void SetQualityLevel(int level)
{
    // Only the three known levels check a box and write that same level back to GraphicsQuality.
    // Any other value leaves every box as it was.
    switch (level)
    {
        case GraphicsQuality.GraphicsQuality_Good:
            Good.isChecked = true;
            MonoSingleton<GraphicsQuality>.Instance.GraphicsQualityLevel = GraphicsQuality.GraphicsQuality_Good;
            break;
        case GraphicsQuality.GraphicsQuality_Beautiful:
            Beautiful.isChecked = true;
            MonoSingleton<GraphicsQuality>.Instance.GraphicsQualityLevel = GraphicsQuality.GraphicsQuality_Beautiful;
            break;
        case GraphicsQuality.GraphicsQuality_Fantastic:
            Fantastic.isChecked = true;
            MonoSingleton<GraphicsQuality>.Instance.GraphicsQualityLevel = GraphicsQuality.GraphicsQuality_Fantastic;
            break;
        default:
            break;
    }
}

private void OnGuideClick()
{
    // Sets the guide flag and shows a confirmation box; nothing else changes now.
    Singleton<GameInfo>.Instance.user.shouldGuide = true;
    MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>(UINames.uiMessageBox).ShowMessageBox("提示", "您下次重新登录后将进入新手引导", "确定", null);
}

/// <summary>
/// 执行退出跳登录界面
/// </summary>
private void ExitGame()
{
    Singleton<GameInfo>.Instance.user.Save();
    switch (currSettingType)
    {
        case ESettingType.inGame:
            // The connection is closed and every UI unloaded before the main menu is fetched and
            // filled in again.
            MonoSingleton<MsgLoop>.Instance.CloseConnect();
            MonoSingleton<UIManager>.Instance.UnLoadAll();

            // With no promotion platform, or taptap, the menu shows the stored user name. Any
            // other promotion platform shows MainGame's promotion login name.
            if (MonoSingleton<GameConfig>.Instance.promotionPlatform == (int)EGameProPlatForm.none
           || MonoSingleton<GameConfig>.Instance.promotionPlatform == (int)EGameProPlatForm.taptap)
            {
                MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>(UINames.uiMainMenu).initMainMenuInfo(Singleton<GameInfo>.Instance.user.userName, Singleton<GameInfo>.Instance.user.regionName);
                MonoSingleton<UIManager>.Instance.ShowUI<UIMainMenu>(UINames.uiMainMenu);
            }
            else
            {
                MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>(UINames.uiMainMenu).initMainMenuInfo(MonoSingleton<MainGame>.Instance.promotionLoginName, Singleton<GameInfo>.Instance.user.regionName);
                MonoSingleton<UIManager>.Instance.ShowUI<UIMainMenu>(UINames.uiMainMenu);
            }
            // All music stops, the login background track starts on MainGame's object, and the
            // in-game flag is cleared.
            MonoSingleton<SoundManager>.Instance.StopAllMusic();
            MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject,GameSoundNames.loginBack, true);
            MonoSingleton<MainGame>.Instance.isInGame = false;
            break;
        case ESettingType.inLogin:
            // From login, exiting only hides this panel.
            SetVisible(false);
            break;
    }

}
//画质选择
private void OnSelectGood(bool isCheck)
{
    if (isCheck == true)
    {
        // A checkbox choice goes through SetGraphicsQuality, while SetQualityLevel assigns the
        // level property directly.
        MonoSingleton<GraphicsQuality>.Instance.SetGraphicsQuality(GraphicsQuality.GraphicsQuality_Good);
    }
}
private void OnSelectBeautiful(bool isCheck)
{
    if (isCheck == true)
    {
        MonoSingleton<GraphicsQuality>.Instance.SetGraphicsQuality(GraphicsQuality.GraphicsQuality_Beautiful);
    }
}
private void OnSelectFantastic(bool isCheck)
{
    if (isCheck == true)
    {
        MonoSingleton<GraphicsQuality>.Instance.SetGraphicsQuality(GraphicsQuality.GraphicsQuality_Fantastic);
    }
}
/// <summary>
/// 帮助界面
/// </summary>
private void OnHelpClick()
{
    // The help screen gets the context before it is shown. This panel then hides and the
    // help-click guide event fires.
    MonoSingleton<UIManager>.Instance.GetUI<UIHelp>(UINames.uiHelp).initHelp(currSettingType);
    MonoSingleton<UIManager>.Instance.ShowUI<UIHelp>(UINames.uiHelp);
    SetVisible(false);

    OnEvent(ENewGuidEventType.ENewGuidEventType_clickHelp);
}
/// <summary>
/// 音乐相关操作
/// </summary>
public void OnMusicVauleChange(float musicValue)
{
    MonoSingleton<SoundManager>.Instance.SetMusicValue(musicValue);
}
public void OnSoundValueChange(float soundValue)
{
    MonoSingleton<SoundManager>.Instance.setSoundValue(soundValue);
}

/// <summary>
///  用户反馈
/// </summary>
private void OnUserSuggest()
{
    SetVisible(false);
    // The panel hides first, then the feedback screen is filled with the context and shown.
    MonoSingleton<UIManager>.Instance.GetUI<UISuggest>(UINames.uiSuggest).InitSuggest(currSettingType);
    MonoSingleton<UIManager>.Instance.ShowUI<UISuggest>(UINames.uiSuggest);
}

/// <summary>
///  功能开关相关
/// </summary>
private void InitSwitch()
{
    // joyStickType 0 means arrow keys and 1 means joystick. Any other value leaves both boxes
    // unchecked.
    switch (Singleton<GameInfo>.Instance.user.joyStickType)
    {
        case 0:
            ArrowKeys.isChecked = true;
            break;
        case 1:
            JoyStick.isChecked = true;
            break;
        default:
            break;
    }
    // Both checkboxes and the slider are set together so they agree on the stored noChallenge
    // value.
    if (Singleton<GameInfo>.Instance.user.noChallenge == true)
    {
        cb_NoChangeOn.isChecked = true;
        cb_NoChangeOff.isChecked = false;
        slider_NoChange.sliderValue = 1.0f;

    }
    else
    {
        cb_NoChangeOn.isChecked = false;
        cb_NoChangeOff.isChecked = true;
        slider_NoChange.sliderValue = 0.0f;
    }
}

private void OnJoyStick(bool isCheck)
{
    if (isCheck == true)
    {
        Singleton<GameInfo>.Instance.user.joyStickType = 1;
    }
}

private void OnArrowkeys(bool isCheck)
{
    if (isCheck == true)
    {
        Singleton<GameInfo>.Instance.user.joyStickType = 0;
    }
}

private void OnNoChangeOn(bool isCheck)
{
    if (isCheck == true)
    {
        // The slider is moved to 1.0 to match the checkbox, then the flag is stored.
        slider_NoChange.sliderValue = 1.0f;
        Singleton<GameInfo>.Instance.user.noChallenge = true;

    }
}

private void OnNoChangeOff(bool isCheck)
{
    if (isCheck == true)
    {
        slider_NoChange.sliderValue = 0.0f;
        Singleton<GameInfo>.Instance.user.noChallenge = false;
    }
}

private void OnNoChangeSliderChange(float value)
{
    // Only the exact end values act; slider positions in between change neither the flag nor the
    // checkboxes.
    if (value == 1.0f)
    {
        Singleton<GameInfo>.Instance.user.noChallenge = true;
        cb_NoChangeOn.isChecked = true;
    }
    else if(value == 0.0f)
    {
        Singleton<GameInfo>.Instance.user.noChallenge = false;
        cb_NoChangeOff.isChecked = true;
    }

}
#endregion

public override void ReciveGuideElement(GuidElement element, bool isvisible)
{
    base.ReciveGuideElement(element, isvisible);
    // Guide elements with istalking 1 are skipped. Otherwise the guide highlights the help or
    // close button according to the element's UI guide type.
    if (element.Template.istalking != 1)
    {
        switch ((EUiGuideType)element.Template.uiEnumType)
        {
            case EUiGuideType.clickHelp:
                MonoSingleton<UIManager>.Instance.GetUI<UIGuide>(UINames.uiGuide).SetGuideVisible(isvisible, (EUiGuideType)element.Template.uiEnumType, this.gameObject,obj_help);
                break;
            case EUiGuideType.clickSettingInHallClose:
                MonoSingleton<UIManager>.Instance.GetUI<UIGuide>(UINames.uiGuide).SetGuideVisible(isvisible, (EUiGuideType)element.Template.uiEnumType, this.gameObject, obj_close);
                break;
            default:
                break;
        }
    }
}
}
