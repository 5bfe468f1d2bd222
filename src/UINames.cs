/*
 * String constants that name each UI screen; they are passed to UIManager's GetUI, ShowUI, HideUI
 * and UnLoadUI to pick a screen. Being const, each value is compiled into the calling code, so any
 * caller must be rebuilt after a value changes. Compare values, not field names: several differ in
 * case or spelling from their field, as the comments below note.
 */
using UnityEngine;

public class UINames
{
public const string uiMainMenu = "UI_MainMenu";
public const string uiLoading = "UI_Loading";
public const string uiSelectLevel = "UI_SelectLevel";
public const string uiInGame = "UI_InGame";
public const string uiAccount = "UI_Account";
public const string uiPause = "UI_Pause";
/// <summary>
/// The value starts with lowercase "ui_", unlike most entries.
/// </summary>
public const string uiNickName = "ui_NickName";
public const string uiShopNotice = "UI_ShopNotice";
public const string uiQuickItemInShop = "UI_QuickItemInShop";
public const string uiSetting = "UI_Setting";
public const string uiDayAward = "UI_DayAward";
public const string uiMessageBox = "UI_MessageBox";
public const string uiNotice = "UI_Notice";
public const string uiBusyMessage = "UI_Busy";
public const string uiRegister = "UI_Register";
public const string uiLogin = "UI_Login";
public const string uiBackground = "UI_Background";
public const string uiSelectRegion = "UI_SelectRegion";
/// <summary>
/// The value starts with lowercase "ui_", like uiNickName.
/// </summary>
public const string uiMapping = "ui_Mapping";
public const string uiNetPause = "UI_NetPause";
public const string uiNetAccount = "UI_NetAccount";
public const string uiHelp = "UI_Help";
public const string uiStartAnimation = "UI_StartAnimation";
public const string uiBeginnerGuideBubble = "UI_BeginnerGuideBubble";
public const string uiBeginnerGuideCard = "UI_BeginnerGuideCard";
public const string uiBeginnerGuideLevel = "UI_BeginnerGuideLevel";
public const string uiClearanceCondition = "UI_ClearanceCondition";
public const string uiSearch = "UI_Search";
/// <summary>
/// This value has no underscore after "UI".
/// </summary>
public const string uiLeftNotice = "UILeftNotice";
/// <summary>
/// The value ends in a lowercase word.
/// </summary>
public const string uiEmptyCollider = "UI_emptyCollider";
public const string uiXiaoMiRegister = "UI_XiaoMiRegister";
public const string uimiInput = "UI_MiInput";
public const string uiMultiplayerGuide = "UI_MultiplayerGuide";
public const string uiLoginAndSwitch = "UI_LoginAndSwitch";
public const string uiServerNotice = "UI_ServerNotice";
public const string uiSettingMusic = "UI_SettingMusic";
/// <summary>
/// The letters of this value differ from the field name; lookups need this exact string.
/// </summary>
public const string uiUserLoginInfo = "UI_uesrLoginInfo";
public const string uiHall = "UI_Hall";
public const string uiCreateRole = "UI_CreateRole";
public const string uiNetMain = "UI_NetMain";
/// <summary>
/// The value does not match the field name; it is the string a lookup must use.
/// </summary>
public const string uiAutoMatchPlayer = "UI_waitPlayer";
/// <summary>
/// The value spells the name differently from the field.
/// </summary>
public const string uiChallengeFriend  = "UI_ChallengFriend";
public const string uiPreparePlay = "UI_PreparePlay";
public const string uiChat = "UI_Chat";
/// <summary>
/// The value uses lowercase "userInfo".
/// </summary>
public const string uiUserInfo = "UI_userInfo";
public const string uiSuggest = "UI_Suggest";
public const string uiPetMain = "UI_PetMain";
public const string uiPetInfo = "UI_PetInfo";
public const string uiShop = "UI_Shop";
public const string uiRole = "UI_Role";
public const string uiNetNotice = "UI_NetNotice";
public const string uiGetItem = "UI_GetItem";
public const string uiScanFriend = "UI_ScanFriend";
public const string uiComeRecord = "UI_ComeRecord";
public const string uiMail = "UI_Mail";
public const string uiShowItemBox = "UI_ShowItemBox";
public const string uiGuide = "UI_Guide";
public const string uiInputMessage = "UI_InputMessage";
public const string uiSettingInGame = "UI_SettingInGame";
public const string uiCelebrate = "UI_Celebrate";
public const string uiPopBox = "UI_PopBox";
public const string uiOnLinePlayer = "UI_OnLinePlayer";
/// <summary>
/// The value says "TrialGame" while the field says "TrialPlay".
/// </summary>
public const string uiTrialPlay = "UI_TrialGame";
public const string uiChatInGame = "UI_ChatInGame";
public const string uiTask = "UI_Task";
}
