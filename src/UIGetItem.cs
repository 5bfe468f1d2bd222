/*
 * Shows the reward popup in one of four layouts: new pets, items only, currency only, or items
 * plus currency. Each InitGetItem overload hides the panels it does not use before filling and
 * showing the one it does. ReciveGuideElement lets the tutorial highlight this popup's confirm or
 * view-pet control, or show a talk bubble, through the UI_Guide screen.
 */
using UnityEngine;
using DevelopEngine;
using MsgDefine;

public class UIGetItem : UIBase {
    public UIGetItemPet obj_pet;
    public UIGetItemItemValue obj_itemValue;
    public UIGetItemItem obj_item;
    public UIGetItemValue obj_value;
    public GameObject obj_confirm;
    public GameObject obj_scanPet;
    public void InitGetItem(Msg_s2c_s2d_CreatePet msg) {
        obj_itemValue.gameObject.SetActive(false);
        obj_item.gameObject.SetActive(false);
        obj_value.gameObject.SetActive(false);
        obj_pet.InitPet(msg.pets);
        obj_pet.gameObject.SetActive(true);
    }

    /// <summary>
    /// An empty item list always gives the currency panel, even if gold, stone and exp are all
    /// zero. Items with all three amounts zero give the item panel. Anything else gives the
    /// combined panel.
    /// </summary>
    public void InitGetItem(Msg_s2c_ShowBoxItems msg) {
        obj_pet.gameObject.SetActive(false);
        if(msg.items.Count==0) {
            obj_itemValue.gameObject.SetActive(false);
            obj_item.gameObject.SetActive(false);
            obj_value.InitValue(msg.Gold, msg.Stone, msg.Exp);
            obj_value.gameObject.SetActive(true);
        }else if(msg.Gold==0&&msg.Stone==0&&msg.Exp==0){
            obj_itemValue.gameObject.SetActive(false);
            obj_value.gameObject.SetActive(false);
            obj_item.InitItem(msg.items);
            obj_item.gameObject.SetActive(true);
        } else {
            obj_value.gameObject.SetActive(false);
            obj_item.gameObject.SetActive(false);
            obj_itemValue.InitItemValue(msg.Gold, msg.Stone, msg.Exp, msg.items);
            obj_itemValue.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Talk steps, where istalking is 1, go to the talk bubble. Other steps are matched by their UI
    /// type. The confirm step is only ever shown, so a hide request for it does nothing. The
    /// view-pet step passes both show and hide through. Other types are ignored.
    /// </summary>
    public void ReciveGuideElement(GuidElement element, bool isvisible) {
        if(element.Template.istalking==1) {
            MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetTalkGuide(element, isvisible);
        }
        else {
            switch((EUiGuideType)element.Template.uiEnumType) {
                case EUiGuideType.confirm:
                    if(isvisible) {
                        MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, (EUiGuideType)element.Template.uiEnumType, gameObject, obj_confirm);
                    }
                    break;
                case EUiGuideType.scanPet:
                        MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, (EUiGuideType)element.Template.uiEnumType, gameObject, obj_scanPet);
                    break;
            }
        }
    }
}
