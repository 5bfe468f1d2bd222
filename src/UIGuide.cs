/*
 * Runs the tutorial overlay. InitGuide collects every UIGuidItem highlight and the list of guide
 * types that turn on the blocking collider. SetGuideVisible shows one highlight and hides the
 * rest, or hides the highlight for one type. When showing, it shifts the target's collider 30
 * units along z; hiding shifts it back. SetTalkGuide switches to the GuideTalk bubble instead.
 * Skipping asks for confirmation, then unloads the overlay and tells the guide state it was
 * skipped.
 */
using UnityEngine;
using DevelopEngine;
using MsgDefine;

public class UIGuide : UIBase {
    public UISprite sp_focus;
    public BoxCollider bx;
    public UIButton btn_skipBtn;
    public GuideTalk guideTalk;
    /// <summary>
    /// Guide types that enable the bx blocker when shown; it is filled by InitGuide, and null means
    /// InitGuide has not run.
    /// </summary>
    private System.Collections.Generic.List<EUiGuideType> hasCollider;
    private UIGuidItem[] guideItems;
    public void InitGuide() {
        hasCollider = new System.Collections.Generic.List<EUiGuideType>();
        guideItems=gameObject.GetComponentsInChildren<UIGuidItem>(true);
        hasCollider.Add(EUiGuideType.quickGame);
        hasCollider.Add(EUiGuideType.goBackMainMenu);
        hasCollider.Add(EUiGuideType.clickShop);
        hasCollider.Add(EUiGuideType.openEgg1);
        hasCollider.Add(EUiGuideType.confirm);
        hasCollider.Add(EUiGuideType.openEgg2);
        hasCollider.Add(EUiGuideType.openEgg3);
        hasCollider.Add(EUiGuideType.scanPet);
        hasCollider.Add(EUiGuideType.clickPet);
        hasCollider.Add(EUiGuideType.feedPet);
        hasCollider.Add(EUiGuideType.degraceCD);
        hasCollider.Add(EUiGuideType.clickMainMenu);
        hasCollider.Add(EUiGuideType.clickRole);
        hasCollider.Add(EUiGuideType.clickUpSkill);
        hasCollider.Add(EUiGuideType.clickEquip);
        hasCollider.Add(EUiGuideType.startGame);
        hasCollider.Add(EUiGuideType.clickSettingInGame);
        hasCollider.Add(EUiGuideType.clickSettingInGameClose);
        hasCollider.Add(EUiGuideType.clickYaoganSetting);
        hasCollider.Add(EUiGuideType.clickSettingInHall);
        hasCollider.Add(EUiGuideType.clickSettingInHallClose);

        hasCollider.Add(EUiGuideType.clickHelp);
        hasCollider.Add(EUiGuideType.clickSingle);
    }
    /// <summary>
    /// Screens such as UIGetItem call this with their own root as parent and the control to
    /// highlight as obj.
    /// </summary>
    public void SetGuideVisible(bool isVisible,EUiGuideType type,GameObject parent,GameObject obj) {
        if (isVisible) {
            ShowGuide(type, parent, obj);
        }else {
            HideGuide(type, obj);
        }
    }
    /// <summary>
    /// Needs InitGuide to have run, because guideItems is only set there.
    /// </summary>
    public void HideAllGuide() {
        foreach(UIGuidItem item in guideItems) {
            item.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Returns at once if InitGuide never ran, so the collider is not shifted back in that case.
    /// Each show with a given obj must be matched by one hide, or the z offset builds up.
    /// </summary>
    private void HideGuide(EUiGuideType type,GameObject obj) {
        if(guideItems==null) {
            return;
        }
        if(obj!=null) {
            BoxCollider bx = obj.GetComponent<BoxCollider>();
            if(bx!=null) {
                bx.center = new Vector3(bx.center.x, bx.center.y, bx.center.z + 30);
            }
        }
        foreach(UIGuidItem item in guideItems) {
            if(item.type==type) {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the skip button only when the template allows skipping. The overlay's own collider and
    /// the talk bubble both follow isVisible. The bubble is filled only when it is shown.
    /// </summary>
    public void SetTalkGuide(GuidElement element,bool isVisible) {
        if(!gameObject.activeSelf) {
            gameObject.SetActive(true);
        }
        if(element.Template.canSkip==0) {
            btn_skipBtn.gameObject.SetActive(false);
        }else {
            btn_skipBtn.gameObject.SetActive(true);
        }
        collider.enabled = isVisible;
        guideTalk.gameObject.SetActive(isVisible);
        if(isVisible) {
            NewGuidTemplate guidTemplate = element.Template;
            guideTalk.InitTalk(guidTemplate.talkContent, guidTemplate.talker, guidTemplate.talkPos, element);
        }
    }

    public void SetSkipBtnVisible(bool isVisible) {
        btn_skipBtn.gameObject.SetActive(isVisible);
    }
    /// <summary>
    /// Calls InitGuide lazily the first time. It hides the skip button and the talk bubble, turns
    /// on the overlay collider, and turns bx on only for types in hasCollider.
    /// </summary>
    private void ShowGuide(EUiGuideType type,GameObject parent,GameObject obj) {
        if(!gameObject.activeSelf) {
            gameObject.SetActive(true);
        }
        if(hasCollider==null) {
            InitGuide();
        }
        btn_skipBtn.gameObject.SetActive(false);
        collider.enabled = true;//引导层的遮罩板碰撞器打开
        guideTalk.gameObject.SetActive(false);
        if(hasCollider.Contains(type)) {
            bx.enabled = true;
        }else {
            bx.enabled = false;
        }
        if(obj!=null) {
            // This local bx is the target's collider, not the bx field. Its centre moves 30 units
            // down z, and HideGuide undoes this.
            BoxCollider bx = obj.GetComponent<BoxCollider>();
            if(bx != null) {
                bx.center = new Vector3(bx.center.x, bx.center.y, bx.center.z - 30);
            }
        }

        // Only highlights whose type matches are active; every other highlight is turned off.
        foreach(UIGuidItem item in guideItems) {
            if(item.type == type) {
                item.gameObject.SetActive(true);
            }
            else {
                item.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Logs the skip event, then shows a message box; only its confirm button runs skip.
    /// </summary>
    public void OnSkipClick() {
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_SkipNewGuide);
       MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox(
           "提示", "是否跳过新手引导，若有疑问请查看帮助", "取消", null, "确定", () => {
               skip();
           });
    }
    /// <summary>
    /// The overlay is unloaded before SkipNewGuid is called with false.
    /// </summary>
    private void skip() {
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Guide");
        GameInfo.Guid.SkipNewGuid(false);
    }
    public void OnNewClick() {

    }
    public void OnOldClick() {

    }
    void OnHall3Skip() {

    }
    private void SetFocosPos(float x,float y) {
        sp_focus.transform.localPosition = new Vector2(x, y);
    }
    private void SetFocosVisible(bool isVisible) {
        if (isVisible) {
            sp_focus.gameObject.SetActive(true);
        }else {
            sp_focus.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Subtracts the localPosition of obj and of each ancestor up to, and including, the child
    /// directly under parent. With obj at (10,5,0) under A at (100,0,0) under parent, a zero pos
    /// becomes (-110,-5,0). parent must be an ancestor of obj.
    /// </summary>
    private Vector3 CountPos(GameObject parent, GameObject obj,Vector3 pos) {
        if(obj.transform.parent != parent.transform) {
            pos.x = pos.x-obj.transform.localPosition.x;
            pos.y = pos.y - obj.transform.localPosition.y;
            pos.z = pos.z - obj.transform.localPosition.z;
            pos = CountPos(parent, obj.transform.parent.gameObject, pos);
        }else {
            pos.x = pos.x - obj.transform.localPosition.x;
            pos.y = pos.y - obj.transform.localPosition.y;
            pos.z = pos.z - obj.transform.localPosition.z;
        }
        return pos;
    }
    /// <summary>
    /// Ends the tutorial for this user and saves the change, after unloading the overlay.
    /// </summary>
    private void BackToMainMenu() {
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Guide");
        Singleton<GameInfo>.Instance.user.shouldGuide = false;
        Singleton<GameInfo>.Instance.user.Save();
    }
    public enum EGuideTalkType {
        none = 0,
        left,
        right,
        top,
        bottom,
    }
}
