/*
 * Builds the pre-match equipment list for UIPreparePlay. Entries flagged isEquipment from the
 * shop's egg, hot, gain and recover lists, in that order, are bound one per ItemNormal slot, and
 * each item's count change refreshes every slot and the quick bar.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrePareItemSys  {
	UIPreparePlay uiPreparePlay;
	List< ShopTableInfo > canBuyEquipItem;

	public PrePareItemSys(UIPreparePlay uiPreparePlay){
		this.uiPreparePlay=uiPreparePlay;
		InitItemSystem();
		canBuyEquipItem = new List<ShopTableInfo>();
	}

	private void InitItemSystem(){
		canBuyEquipItem = new List<ShopTableInfo>();
		initCanBuyEquipItem(DevelopEngine.MonoSingleton<ShopTableInifoSys>.Instance.EggList);
		initCanBuyEquipItem(DevelopEngine.MonoSingleton<ShopTableInifoSys>.Instance.HotList);
		initCanBuyEquipItem(DevelopEngine.MonoSingleton<ShopTableInifoSys>.Instance.GainList);
		initCanBuyEquipItem(DevelopEngine.MonoSingleton<ShopTableInifoSys>.Instance.RecoverList);
		InitItems(canBuyEquipItem,uiPreparePlay.ItemNormals);
	}

	private void initCanBuyEquipItem(List<ShopTableInfo> list)
	{
		foreach(ShopTableInfo itemInfo in list){
			if(itemInfo.isEquipment==1){
				canBuyEquipItem.Add(itemInfo);
			}
		}
	}

	private void InitItems(List<ShopTableInfo> infoList,ItemNormal[] itemArr){

		for(int i=0;i<itemArr.Length;i++){
			// Slots past the entry count are hidden, and entries past the slot count are not
			// shown.
			if(i<infoList.Count){
				itemArr[i].gameObject.SetActive(true);
				itemArr[i].InitItem(infoList[i],UpdateAllItemCountInView,uiPreparePlay.AddQuickItem);
				// Priority-1 items report themselves to UIPreparePlay as the equip guide target.
				if(itemArr[i].gameObject.activeSelf&&itemArr[i].shopTemplate.uiPrepareUiPriority==1){
					itemArr[i].SetGuideCallBack(uiPreparePlay.GuideCallBack,uiPreparePlay.OnEquipSucceed);
				}
				// The object name encodes the priority: priority 1 becomes item11.
				itemArr[i].gameObject.name="item"+(itemArr[i].shopTemplate.uiPrepareUiPriority+10);
			}else{
				itemArr[i].gameObject.SetActive(false);
			}

		}
		uiPreparePlay.panel_normal.GetComponent<UIGrid>().repositionNow=true;
	}

	private void UpdateAllItemCountInView(){
		foreach(ItemNormal item in uiPreparePlay.ItemNormals){
			item.UpdateItemCount();
		}
		uiPreparePlay.UpdateQuickItemCount();
	}
	
}
