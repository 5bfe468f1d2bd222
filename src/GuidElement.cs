/*
 * A single step of the new-player guide, built from one NewGuidTemplate and owned by a GuidModule.
 * The module forwards game events and per-frame ticks to it. A matching appear event shows the
 * step by handing this element to the UI named in the template. A matching disappear event, a
 * timeout or a skip hides it one frame later. Hiding marks the step finished for good, may finish
 * the module, may open the next step by ID through GameInfo.Guid, and may trigger an extra action
 * on the current guide fighter.
 */
using UnityEngine;
using System.Collections;
using DevelopEngine;
using System.Collections.Generic;
/// <summary>
/// Each instance moves one way through three states: waiting (neither flag set), shown
/// (m_isAppear), and finished (m_isFinish). Once finished, OnEvent and OnLoop ignore it.
/// </summary>
public class GuidElement
{
    protected NewGuidTemplate m_template;
    protected GuidModule m_guidModule;
    protected bool m_isFinish;
    protected bool m_isAppear;
    /// <summary>
    /// Seconds the step has been shown; used only when the disappear event is the time event, and
    /// reset to zero when it fires.
    /// </summary>
    protected float m_changeTime;
    public GuidElement(NewGuidTemplate template, GuidModule module)
    {
        m_template = template;
        m_guidModule = module;
        m_isFinish = false;
        m_isAppear = false;
        m_changeTime = 0;
    }
    public NewGuidTemplate Template
    {
        get
        {
            return m_template;
        }
    }
    /// <summary>
    /// Returns true only when this call makes the step appear, which lets GuidModule.OnEvent stop
    /// at the first step that claims the event. A disappear match returns false, so other steps
    /// still see the same event. If one event type is both the appear and the disappear type, the
    /// first call shows the step and a later call hides it.
    /// </summary>
    public bool OnEvent(ENewGuidEventType type)
    {
        if (m_isFinish)
        {
            return false;
        }
        if (!m_isAppear && (int)type == m_template.appearEventType)
        {
            OnAppear();
            return true;
        }
        if (m_isAppear && (int)type == m_template.disappearEventType)
        {
            OnDisAppear();
        }
        return false;
    }
    /// <summary>
    /// Passes this element to the open UI whose name is in the template, with visible telling it to
    /// show or hide the guide. Names not listed here, and UIs that GetUI returns as null, are
    /// skipped with no error, so a step can change state with nothing drawn.
    /// </summary>
    protected void UIOpearate(bool visible)
    {
        switch (m_template.uiName)
        {
            case "UI_Hall":
                {
                    UIHall hall = MonoSingleton<UIManager>.Instance.GetUI<UIHall>(m_template.uiName);
                    if (hall != null)
                    {
                        hall.ReciveGuideElement(this,visible);
                    }
                }
                break;
            case "UI_InGame":
                {
                    UIInGameNew inGame = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>(m_template.uiName);
                    if (inGame != null)
                    {
                        inGame.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_Account":
                {
                    UIAccount account = MonoSingleton<UIManager>.Instance.GetUI<UIAccount>(m_template.uiName);
                    if (account != null)
                    {
                        account.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_Shop":
                {
                    UIShop shop = MonoSingleton<UIManager>.Instance.GetUI<UIShop>(m_template.uiName);
                    if (shop != null)
                    {
                        shop.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_PetMain":
                {
                    UIPetMain petMain = MonoSingleton<UIManager>.Instance.GetUI<UIPetMain>(m_template.uiName);

                    if (petMain != null)
                    {
                        petMain.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_PetInfo":
                {
                    UIPetInfo petInfo = MonoSingleton<UIManager>.Instance.GetUI<UIPetInfo>(m_template.uiName);
                    if (petInfo != null)
                    {
                        petInfo.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_Role":
                {
                    UIRole uiRole = MonoSingleton<UIManager>.Instance.GetUI<UIRole>(m_template.uiName);
                    if (uiRole != null)
                    {
                        uiRole.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_NetMain":
                {
                    UINetMain net = MonoSingleton<UIManager>.Instance.GetUI<UINetMain>(m_template.uiName);
                    if (net != null)
                    {
                        net.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_GetItem":
                {
                    UIGetItem getItem = MonoSingleton<UIManager>.Instance.GetUI<UIGetItem>(m_template.uiName);
                    if (getItem != null)
                    {
                        getItem.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_PreparePlay":
                {
                    UIPreparePlay play = MonoSingleton<UIManager>.Instance.GetUI<UIPreparePlay>(m_template.uiName);
                    if (play != null)
                    {
                        play.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_SettingInGame":
                {
                    UISettingInGame settingInGame = MonoSingleton<UIManager>.Instance.GetUI<UISettingInGame>(m_template.uiName);
                    if (settingInGame != null)
                    {
                        settingInGame.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_Setting":
                {
                    UISetting setting = MonoSingleton<UIManager>.Instance.GetUI<UISetting>(m_template.uiName);
                    if (setting != null)
                    {
                        setting.ReciveGuideElement(this, visible);
                    }
                }
                break;
            case "UI_Help":
                {
                    UIHelp help = MonoSingleton<UIManager>.Instance.GetUI<UIHelp>(m_template.uiName);
                    if (help != null)
                    {
                        help.ReciveGuideElement(this, visible);
                    }
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Public so GuidModule.OnNext can show a step by ID even if its appear event never came; it
    /// does not check m_isFinish.
    /// </summary>
    public virtual void OnAppear()
    {
        m_isAppear = true;
        //打开相应UI
        UIOpearate(true);
    }
    /// <summary>
    /// Waits until the end of the current frame before changing any state, so until then m_isAppear
    /// is still true and the step still counts as shown. The order is: mark finished, hide the UI,
    /// report the step ID, let the module finish before the next step is opened, and run the extra
    /// action last.
    /// </summary>
    IEnumerator DisAppear(bool isSkip = false)
    {
        yield return new WaitForEndOfFrame();
        m_isAppear = false;
        m_isFinish = true;
        //关闭相应页面
        UIOpearate(false);
        //统计GA
        UmengGame.NewGuide(m_template.ID);
        // isModuleFinish == 1 goes through GuidModule.Finish to GuidManager.MoveNext, which
        // records the module as finished.
        if (m_template.isModuleFinish == 1)
        {
            m_guidModule.Finish();
        }
        // A nonzero nextEventId is a template ID; the manager hands it to the current module,
        // which shows that step directly.
        if (m_template.nextEventId != 0)
        {
            if (GameInfo.Guid != null)
            {
                GameInfo.Guid.OnNext(m_template.nextEventId);
            }
        }
        //其他操作
        OnOtherEvent();
    }
    public virtual void OnDisAppear(bool isSkip = false)
    {
        // Runs the coroutine on the MainGame singleton, because this class is not a MonoBehaviour
        // and cannot start one itself.
        MonoSingleton<MainGame>.Instance.StartCoroutine(DisAppear(isSkip));
    }
    public virtual void OnLoop()
    {
        if(m_isFinish || !m_isAppear)
        {
            return;
        }
        // Only the time disappear type is counted here. Example: stayTime 3 at a steady 0.02 s per
        // frame reaches 3 after 150 frames and then hides the step.
        if(m_template.disappearEventType == (int)ENewGuidEventType.ENewGuidEventType_TimeEvent)
        {
            m_changeTime += Time.deltaTime;
            if(m_changeTime >= m_template.stayTime)
            {
                // Reset before hiding so the counter starts from zero if the step is shown again.
                m_changeTime = 0;
                OnDisAppear();
            }
        }
    }
    public virtual void OnNext()
    {
        OnDisAppear();
    }
    /// <summary>
    /// Steps whose canSkip is not 1 ignore skip requests. The hide is deferred a frame, while the
    /// manager is told at once.
    /// </summary>
    public virtual void OnSkipGuid()
    {
        if (m_template.canSkip == 1)
        {
            OnDisAppear(true);
            m_guidModule.SkipGuid();
        }
    }
    public virtual void OnOtherEvent()
    {
        //需要执行的额外代码
        if (m_template.otherEventType == (int)ENewGuidOtherEventType.ENewGuidOtherEventType_None)
        {
            return;
        }

        // Extra actions apply only when the current fighter is a GuideFighter; otherwise the step
        // ends with nothing more done.
        if (FighterManager.CurrFighter  as GuideFighter == null)
        {
            return;
        }
        GuideFighter gf = FighterManager.CurrFighter as GuideFighter;

        // Each other-event type maps to one GuideFighter call; values not listed fall to default
        // and do nothing.
        switch ((ENewGuidOtherEventType)m_template.otherEventType)
        {
            case ENewGuidOtherEventType.ENewGuidOtherEventType_CiWeiHuangQuan:
                gf.CiWeiCircle(true);
                break;
            case ENewGuidOtherEventType.ENewGuidOtherEventType_WolfHoldFengChe:
                gf.WolfHoldFengChe();
                break;
            case ENewGuidOtherEventType.ENewGuidOtherEventType_WolfHoldDiCi:
                gf.WolfHoldDiCi();
                break;
            case ENewGuidOtherEventType.ENewGuidOtherEventType_WolfContinueMove:
                gf.WolfContinueMove();
                break;
            case ENewGuidOtherEventType.ENewGuidOtherEventType_CanSecondDrawLine:
                gf.CanSecondDrawLine();
                break;
            case ENewGuidOtherEventType.ENewGuidOtherEventType_CancelSettingCover:
                gf.CancelSettingCover();
                break;
            default:
                break;
        }
    }
}
