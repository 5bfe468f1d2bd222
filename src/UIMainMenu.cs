/*
 * Drives the login main menu. It shows the user name and the chosen region, and marks the region
 * as under maintenance when the user's region message has server state 3. Its button handlers open
 * settings, region selection or user info, or start the game. Several handlers branch on the
 * configured platform: Android hands off to the platform object, while iOS and PC open screens or
 * log in through LoginMsgLoop. Opening another screen turns the particle effect off, and both init
 * methods turn it back on. initMainMenuInfo sets the two label positions that ShowRegion reads, so
 * it has to run before initMainMenuRegionInfo; until then both positions are zero vectors.
 */
using UnityEngine;
using DevelopEngine;
public class UIMainMenu : UIBase
{
public UILabel labUser;
public UILabel labRegion;
public ParticleSystem particle;
public UISprite sp_maintain; // 区服维护时显示

/// <summary>
/// Region label position for any server state other than 3; assigned in initMainMenuInfo.
/// </summary>
private Vector3 initRegionPos;
/// <summary>
/// Label position used while server state is 3. It is 29 units further left than initRegionPos and
/// is used together with the visible sp_maintain sprite.
/// </summary>
private Vector3 mainTainRegionPos;

public void initMainMenuInfo(string userName, string regionName)
{
    initRegionPos = new Vector3(-40f, -1f, -1f);
    mainTainRegionPos = new Vector3(-69f, -1f, -1f);

    labUser.text = userName;
    particle.gameObject.SetActive(true);
    // A null region name means no region is chosen yet. The label gets the white prefix and a
    // fixed suffix, and server state is not checked.
    if (regionName == null)
    {
        labRegion.transform.localPosition = initRegionPos;
        sp_maintain.gameObject.SetActive(false);
        labRegion.text = UISelectRegion.serverWhite + "大区";
    }
    else
    {
        ShowRegion(regionName);
    }
}

private void ShowRegion(string regionName)
{
    // State 3 gives the gray prefix, the shifted position and a visible maintenance sprite; any
    // other state gives the white prefix and the normal position. StartGame uses the same test to
    // block entry.
    if (Singleton<GameInfo>.Instance.user.regionMsg.serverState == 3)
    {
        labRegion.text = UISelectRegion.serverGray + regionName;
        labRegion.transform.localPosition = mainTainRegionPos;
        sp_maintain.gameObject.SetActive(true);
    }
    else
    {
        labRegion.text = UISelectRegion.serverWhite + regionName;
        labRegion.transform.localPosition = initRegionPos;
        sp_maintain.gameObject.SetActive(false);
    }
}

public void initMainMenuRegionInfo(string regionName)
{
    ShowRegion(regionName);
    particle.gameObject.SetActive(true);
}

#region Action
/// <summary>
/// Connection result callback. On failure it hides the busy message and shows a disconnect notice.
/// On success it registers a new user with the configured platform and promotion platform, using
/// the normal auto-register type.
/// </summary>
private void OnConnectRet(bool ret)
{
    if (ret == false)
    {
        MonoSingleton<UIManager>.Instance.HideUI(UINames.uiBusyMessage);
        UINotice uiUiNotice = MonoSingleton<UIManager>.Instance.GetUI<UINotice>(UINames.uiNotice);
        uiUiNotice.ShowNotice("与服务器断开连接，请重试");
        return;
    }
    else
    {
        MonoSingleton<LoginMsgLoop>.Instance.registNewUser(MonoSingleton<GameConfig>.Instance.platform, MonoSingleton<GameConfig>.Instance.promotionPlatform, LoginMsgLoop.EAutoRegistType.normal);
    }
}

private void OnSetting()
{
    UISetting uiSetting = MonoSingleton<UIManager>.Instance.GetUI<UISetting>(UINames.uiSetting);
    uiSetting.initSetting(UISetting.ESettingType.inLogin);
    particle.gameObject.SetActive(false);
}

private void OnSwitchRegion()
{
    // The region list is handed to the selector before ShowUI, so the list is filled in when the
    // screen appears.
    MonoSingleton<UIManager>.Instance.GetUI<UISelectRegion>(UINames.uiSelectRegion).InitSelectRegion(Singleton<GameInfo>.Instance.user.regionList);
    MonoSingleton<UIManager>.Instance.ShowUI<UISelectRegion>(UINames.uiSelectRegion);
    particle.gameObject.SetActive(false);
}

private void OnUserInfo()
{
    // Platforms not matched by the switch do nothing. Android leaves the particle on, while iOS
    // and PC hide it after opening the user info screen.
    switch ((EGamePlatForm)MonoSingleton<GameConfig>.Instance.platform)
    {
        case EGamePlatForm.android:
            MonoSingleton<MainGame>.Instance.platFormAndroid.OnUserInfoSwitch();
            break;
        case EGamePlatForm.ios:
            MonoSingleton<UIManager>.Instance.GetUI<UIUserInfo>(UINames.uiUserInfo).InitUserInfo();
            MonoSingleton<UIManager>.Instance.ShowUI<UIUserInfo>(UINames.uiUserInfo);
            particle.gameObject.SetActive(false);
            break;
        case EGamePlatForm.pc:
            MonoSingleton<UIManager>.Instance.GetUI<UIUserInfo>(UINames.uiUserInfo).InitUserInfo();
            MonoSingleton<UIManager>.Instance.ShowUI<UIUserInfo>(UINames.uiUserInfo);
            particle.gameObject.SetActive(false);
            break;
    }
}

private void StartGame()
{
    // Under maintenance, the method shows a notice and returns early. No analytics event is sent
    // and the particle stays on.
    if (Singleton<GameInfo>.Instance.user.regionMsg.serverState == 3)
    {
        MonoSingleton<UIManager>.Instance.GetUI<UINotice>(UINames.uiNotice).ShowNotice("该服务器正在维护");
        return;
    }
    // The Umeng start-click event is recorded only once the maintenance check has passed.
    UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_StartGameClick);
    switch ((EGamePlatForm)MonoSingleton<GameConfig>.Instance.platform)
    {
        case EGamePlatForm.android:
            MonoSingleton<MainGame>.Instance.platFormAndroid.OnStartGame();
            break;
        case EGamePlatForm.ios:
            LoginIngame();
            break;
        case EGamePlatForm.pc:
            LoginIngame();
            break;
    }
    // The particle is hidden after the switch for every platform, including ones the switch does
    // not match.
    particle.gameObject.SetActive(false);
}

private void LoginIngame()
{
    // The ranking flag is set on MainGame before the login request goes out with the stored name,
    // password and the phone data value.
    MonoSingleton<MainGame>.Instance.updateAllRankingWhenStart = true;
    MonoSingleton<LoginMsgLoop>.Instance.LoginGame(Singleton<GameInfo>.Instance.user.userName, Singleton<GameInfo>.Instance.user.password, ExternalFunction.getPhoneData("3"));
}

#endregion

/// <summary>
/// When shown, the menu plays its TweenPosition forward and also shows the shared background UI.
/// </summary>
public override void SetVisible(bool isVisible)
{
    base.SetVisible(isVisible);
    if (isVisible)
    {
        //播放界面动画
        gameObject.GetComponent<TweenPosition>().Play(true);

        MonoSingleton<UIManager>.Instance.ShowUI<UIBackGround>(UINames.uiBackground);
    }
}
}
