/*
 * Shows the pets just created. It instantiates the pet grid prefab, finds each pet's full PetInfo
 * through the player's PetMgr by uid, and fills the ItemGetPet slots in message order. It then
 * raises the tutorial event for buying an egg on the UI_GetItem screen. The click handlers open
 * the pet screen or close the popup, and closing can also move the tutorial on.
 */
using UnityEngine;
using MsgDefine;
using System.Collections.Generic;
using DevelopEngine;

public class UIGetItemPet : MonoBehaviour {
    private UIPanel panel;
    private ItemGetPet[] items;
    private List<PetInfo> petList;
    private string objPath="Prefab/UI/UIGetItem/obj_GetItem_Pet";
	public void InitPet(List<Struct_PetInfo> pets) {
        petList = new List<PetInfo>();
        Object obj = Resources.Load(objPath);
        GameObject go = (GameObject)GameObject.Instantiate(obj);
        go.transform.parent = gameObject.transform;
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        panel = go.GetComponentsInChildren<UIPanel>(true)[0];
        foreach(Struct_PetInfo item in pets) {
            // Each pet is looked up by uid, so every created pet must already be registered with
            // PetMgr.
            petList.Add(Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetPetInfo(item.uid));
        }
        items=panel.GetComponentsInChildren<ItemGetPet>(true);
        for(int i=0;i<items.Length;i++) {
            if(i<petList.Count) {
                items[i].InitPet(petList[i]);
                items[i].gameObject.SetActive(true);
                // Renames the slot to the text of PetCombatType followed by 5 minus StarLevel; a
                // 3-star pet, for example, ends in "2".
                items[i].name= string.Empty + petList[i].PetCombatType + (5 - petList[i].StarLevel);
            }
            else {
                items[i].gameObject.SetActive(false);
            }
        }
        // Raised only after the slots are filled, so the tutorial step that follows sees the pets.
        MonoSingleton<UIManager>.Instance.GetUI<UIGetItem>("UI_GetItem").OnEvent(ENewGuidEventType.ENewGuidEventType_EggBuySuccess);
	}
    /// <summary>
    /// Orders pets by PetType. With equal types, the higher StarLevel sorts later. It never returns
    /// 0, because equal stars give -1.
    /// </summary>
    private int RankPetRule(PetInfo a, PetInfo b) {
        if(a.PetType<b.PetType) {
            return -1;
        }
        else if(a.PetType>b.PetType) {
            return 1;
        }
        else {
            if(a.StarLevel>b.StarLevel) {
                return 1;
            }
            else {
                return -1;
            }
        }
    }

    /// <summary>
    /// Shows the busy indicator, unloads every UI except the net main screen, then builds and shows
    /// the pet screen in mine mode, and finally hides the busy indicator.
    /// </summary>
    private void OnPetClick() {       
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_PetClick);
        MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
        MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
        MonoSingleton<UIManager>.Instance.GetUI<UIPetMain>("UI_PetMain").InitPetMain(UIPetMain.EUIPtemainType.mine);
        MonoSingleton<UIManager>.Instance.ShowUI<UIPetMain>("UI_PetMain");
        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");

    }
    private void OnCloseClick() {
        // While the tutorial is running, the egg-confirmed event is raised before UI_GetItem is
        // unloaded.
        if(!GameInfo.Guid.IsFinish) {
            MonoSingleton<UIManager>.Instance.GetUI<UIGetItem>("UI_GetItem").OnEvent(ENewGuidEventType.ENewGuidEventType_EggOk);
        }
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_GetItem");
    }

}
