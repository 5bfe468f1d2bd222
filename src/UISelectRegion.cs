/*
 * Region picker that fills a fixed set of RegionItem slots from the server's region list and shows
 * the currently chosen region with normal or maintenance styling. ClickByItem is handed to every
 * visible item as its callback, so a click goes from RegionItem to ClickByItem to OnClickCommit.
 * That path stores the chosen region, saves the user and updates the main menu before the picker
 * unloads itself.
 */
using UnityEngine;
using DevelopEngine;
using System.Collections.Generic;

public class UISelectRegion : UIBase
{

    public UILabel lab_currentRegionName;
    public UIGrid grid_regions;
    RegionItem[] items;
	string regionName;
    public UISprite sp_maintain;
    public Vector3 normalRegionNamePos;
    public Vector3 maintainRegionNamePos;
	public static string serverGray = "[8d8d8d]";
	public static string serverWhite = "[ffffff]";
    ERegionType currentRegionType;

    enum ERegionType
    {
        normal,
        maintain
    }
    public void InitSelectRegion(List<MsgDefine.MsgRegionInfoToClient> regionList)
    {
        // These overwrite the public position fields on every init, so values set in the Inspector
        // do not survive.
        normalRegionNamePos = new Vector3(3, -6, -2);
        maintainRegionNamePos = new Vector3(-27, -6,-2);
        
        // Passing true includes inactive children, so slots hidden by a previous init are reused.
        items = grid_regions.GetComponentsInChildren<RegionItem>(true);
        ShowCurrRegion();

		regionName = Singleton<GameInfo>.Instance.user.regionMsg.regionName;

		for(int i = 0 ; i < items.Length; i++)
		{
			items[i].gameObject.name = "item" + (i + 10);
			// Regions beyond the number of slots are not shown; with 5 slots and 3 regions, slots
			// 3 and 4 are hidden.
			if(i < regionList.Count)
			{
				items[i].gameObject.SetActive(true);
				items[i].InitRegionItem(regionList[i], ClickByItem);
			}else
			{
				items[i].gameObject.SetActive(false);
			}
		}

        grid_regions.repositionNow = true;

    }

    void ShowCurrRegion()
    {
        // Any state other than maintain, recommend or hot leaves currentRegionType as it was,
        // which is normal before the first assignment.
        switch ((ERegion_serverState)Singleton<GameInfo>.Instance.user.regionMsg.serverState)
        {
            case ERegion_serverState.maintain:
                currentRegionType = ERegionType.maintain;
                break;
            case ERegion_serverState.recommend:
            case ERegion_serverState.hot:
                currentRegionType = ERegionType.normal;
                break;
        }

        if (currentRegionType == ERegionType.normal)
        {
            lab_currentRegionName.text = serverWhite + Singleton<GameInfo>.Instance.user.regionMsg.regionName;
            lab_currentRegionName.transform.localPosition = normalRegionNamePos;
            sp_maintain.gameObject.SetActive(false);
        }
        else if (currentRegionType == ERegionType.maintain)
        {
            lab_currentRegionName.text = serverGray + Singleton<GameInfo>.Instance.user.regionMsg.regionName;
            lab_currentRegionName.transform.localPosition = maintainRegionNamePos;
            sp_maintain.gameObject.SetActive(true);
        }
    }
    void ClickByItem(string regionName, int regionId)
    {
        this.regionName = regionName;
        ShowCurrRegion();
        // ShowCurrRegion runs before regionId is set, so it styles the label from regionMsg as it
        // stands at that moment.
        Singleton<GameInfo>.Instance.user.regionId = regionId;
        Singleton<GameInfo>.Instance.user.setRegionMyInfo();
        OnClickCommit();
    }
    void OnClickCommit()
    {
        Singleton<GameInfo>.Instance.user.Save();
        // Android shows the promotion login name, while iOS and PC show the user name. On any
        // other platform the main menu is not reinitialized, though the picker still unloads.
        switch ((EGamePlatForm)MonoSingleton<GameConfig>.Instance.platform)
        {
            case EGamePlatForm.android:
                MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>("UI_MainMenu").initMainMenuInfo(MonoSingleton<MainGame>.Instance.promotionLoginName, Singleton<GameInfo>.Instance.user.regionName);
                break;
            case EGamePlatForm.ios:
                MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>("UI_MainMenu").initMainMenuInfo(Singleton<GameInfo>.Instance.user.userName, Singleton<GameInfo>.Instance.user.regionName);
                break;
            case EGamePlatForm.pc:
                MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>("UI_MainMenu").initMainMenuInfo(Singleton<GameInfo>.Instance.user.userName, Singleton<GameInfo>.Instance.user.regionName);
                break;
        }

        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_SelectRegion");
    }
    void OnCancle()
    {
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_SelectRegion");
    }
}
