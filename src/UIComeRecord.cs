/*
 * Lists the pet's visit records. Opening the screen registers UpdateComeView with the message
 * manager so new records redraw the list. The back button returns to the pet info screen and
 * clears that hook. Each redraw destroys every existing row and creates one ItemCome per message,
 * passing this screen so rows can reach the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;

public class UIComeRecord : UIBase
{
    private const string itemPath = "Prefab/UI/UIItem/item_comeRecord";
    public UIPanel panel_content;
    private UnityEngine.Object ob;
    public UITable table_item;

    private ItemCome[] items;

    private PetInfo petInfo;

    List<ItemComeInfo> itemComeInfos = new List<ItemComeInfo>();

    public void initComeRecord(PetInfo petInfo)
    {

        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_LookVisitRecord);
		this.petInfo = petInfo;
        ob = Resources.Load(itemPath);
		MonoSingleton<MessageManager>.Instance.updateComeRecoredView = UpdateComeView;
        UpdateComeView();
        
    }

	private void UpdateComeView()
	{
		// Passing true also finds inactive rows, so none are left behind before the list is
		// rebuilt.
		items = table_item.GetComponentsInChildren<ItemCome>(true);
        foreach (ItemCome item in items)
        {
            Destroy(item.gameObject);
        }
        foreach (ComeMsg msg in MonoSingleton<MessageManager>.Instance.ComeMsgList)
        {
            InstantiateItem(msg);
        }
        table_item.repositionNow = true;
	}

    private void InstantiateItem(ComeMsg msg)
    {
        GameObject itemGo = (GameObject)Instantiate(ob);
        itemGo.transform.parent = this.table_item.transform;
        itemGo.transform.localPosition = new Vector3(0, 0, 0);
        itemGo.transform.localScale = new Vector3(1, 1, 1);
        ItemCome item = itemGo.GetComponent<ItemCome>();
        item.InitItem(msg, this);

    }

    private void OnBackClick()
    {
        MonoSingleton<UIManager>.Instance.ShowUI<UIPetInfo>("UI_PetInfo");
        SetVisible(false);
		// Cleared so the manager no longer calls into this hidden screen.
		MonoSingleton<MessageManager>.Instance.updateComeRecoredView = null;
    }
}
