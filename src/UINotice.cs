/*
 * Shows short text notices in two places. A centered banner is used by ShowNotice and
 * ShowNoticeWithType, and a center-bottom banner is fed from a queue by the NPC, item, buff and
 * stone methods. Update takes one queued entry at a time and gives each m_noticeShowTime seconds,
 * counted by the static m_deltaTime. The centered banner stays fully visible for Interal seconds,
 * fades over DisapearTime seconds, then unloads the notice UI. IsShow gates that fade; SetVisible
 * sets it, and the queued paths clear it right after showing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DevelopEngine;
public class UINotice : UIBase
{
public enum EShowNoticeType
{
    normal,
    newGuide
}
public float DisapearTime = 5.0f;//消逝时间
public float Interal = 1.0f;//持续时间

public UISprite sp_bgC;/// 背景
public UILabel lab_c; /// 显示文字

public UISprite sp_bgcb;
public UILabel lab_cb;

public GameObject obj_center;
public GameObject obj_centerBottom;

private float changeTime = 0;//计时
private bool IsShow = false;
private Color colorBackInitColor; /// 初始背景颜色
private Color colorTextInitColor; /// 初始文字颜色
private Color sptempColor;
private Color labtempColor;
private string backgroundName;
private Vector3 originalPos;
private UISprite sp_targetSp;
private UILabel lab_targetLab;

/// <summary>
/// Seconds each queued notice stays before it is hidden or the next one is taken.
/// </summary>
private float m_noticeShowTime = 2.5f;

private Queue<string> m_dangerNoticeQue = new Queue<string>();

/// <summary>
/// Because this is static, every UINotice instance shares one countdown, and the value outlives any
/// single instance.
/// </summary>
private static float m_deltaTime = 0;

void Update()
{
    // A new entry is dequeued only after the previous countdown has reached zero or below, so
    // queued notices never overlap.
    if((m_dangerNoticeQue.Count > 0)&&(m_deltaTime <= 0))
    {
        m_deltaTime = m_noticeShowTime;
        string temp = m_dangerNoticeQue.Dequeue();
        ShowNoticeInGame(temp);
        IsShow = false;
    }
    
    if(m_deltaTime > 0)
    {
        m_deltaTime -= Time.deltaTime;
        if(m_deltaTime <= 0)
        {
            if (lab_cb != null)
            {
                lab_cb.alpha = 0;
            }
            if (sp_bgcb != null)
            {
                sp_bgcb.alpha = 0;
            }
        }

        // While there is no current fighter, the bottom banner is kept hidden for the whole
        // countdown, but the queue still advances.
        if(FighterManager.CurrFighter == null)
        {
            if (lab_cb != null)
            {
                lab_cb.alpha = 0;
            }
            if (sp_bgcb != null)
            {
                sp_bgcb.alpha = 0;
            }
        }
    }
    
    if (IsShow == true)
    {
        changeTime += Time.deltaTime;
        // With the defaults Interal 1 and DisapearTime 5, the banner is fully opaque from 0 to 1
        // s, fades from 1 to 6 s, and the UI unloads once changeTime reaches 6.
        if (changeTime >= (Interal + DisapearTime))
        {
            //关闭
            MonoSingleton<UIManager>.Instance.UnLoadUI(UINames.uiNotice);
            return;
        }
        if (changeTime >= Interal)
        {
            // Alpha drops linearly by 1/DisapearTime per second, which is 0.2 per second at the
            // default. It reaches about zero just as the unload threshold is hit.
            lab_targetLab.alpha -= 1.0f / DisapearTime * Time.deltaTime;
            sp_targetSp.alpha -= 1.0f / DisapearTime * Time.deltaTime;
        }
    }
}
/// <summary> 展示一条信息 </summary>
/// <param name="text"></param>
public void ShowNotice(string text)
{
    ShowNoticeWithType(text, EShowNoticeType.normal);
}

public void ShowNoticeWithType(string text, EShowNoticeType type)
{
    switch (type)
    {
        case EShowNoticeType.normal:
            break;
        case EShowNoticeType.newGuide:
            {
                // Only newGuide moves the centered banner, to y 240. Nothing here moves it back,
                // so later normal notices keep whatever position it last had.
                obj_center.transform.localPosition = new Vector3(0, 240, 0);
            }
            break;
        default:
            break;
    }
    obj_centerBottom.SetActive(false);
    obj_center.SetActive(true);

    lab_targetLab = lab_c;
    sp_targetSp = sp_bgC;

    lab_targetLab.alpha = 1f;
    sp_targetSp.alpha = 1f;

    lab_c.text = text;
    // Resetting changeTime restarts the fade, even if an earlier notice was partway through
    // fading.
    changeTime = 0;

    // The background width is the label width plus 200, so a 300-wide label gives an x scale of
    // 500. The y scale is kept as it was.
    sp_bgC.transform.localScale = new Vector3(ToolsBasic.GetLabelWidth(lab_c) + 200, sp_bgC.transform.localScale.y, 1);

    MonoSingleton<UIManager>.Instance.ShowUI<UINotice>(UINames.uiNotice);
}

public void ShowNoticeInGame(string text)
{
    obj_centerBottom.SetActive(true);
    obj_center.SetActive(false);

    lab_targetLab = lab_cb;
    sp_targetSp = sp_bgcb;

    lab_targetLab.alpha = 1f;
    sp_targetSp.alpha = 1f;

    // Unlike the centered path, this path does not reset changeTime or change the banner position.
    lab_cb.text = text;

    MonoSingleton<UIManager>.Instance.ShowUI<UINotice>(UINames.uiNotice);
}

public override void SetVisible(bool isVisible)
{
    base.SetVisible(isVisible);
    if (isVisible == true)
    {
        IsShow = true;
    }
    else
    {
        IsShow = false;
    }
}

/// <summary>
/// 展示NPC及场景播出蜜语
/// </summary>
/// <param name="npcTemplate"></param>
public void ShowNpcNotice(NpcTemplate npcTemplate)
{
    // The string "none" in the template marks "no tip". Only this method skips text that is
    // already waiting in the queue.
    if (npcTemplate != null && npcTemplate.CircleNpcTips != "none")
    {
        if (!m_dangerNoticeQue.Contains(npcTemplate.CircleNpcTips))
            m_dangerNoticeQue.Enqueue(npcTemplate.CircleNpcTips);
        
        // ShowUI is called only when the object is inactive. IsShow is then cleared so the fade
        // timer does not unload it.
        if (gameObject.activeSelf == false)
        {
            MonoSingleton<UIManager>.Instance.ShowUI<UINotice>(UINames.uiNotice);
            IsShow = false;
        }
    }
}

/// <summary>
///  道具提示
/// </summary>
public void ShowPropsNotice(int templateId)
{
    ItemTemplate itemTemplate = GameTables.itemTable.Get(templateId);
    if (itemTemplate != null && itemTemplate.ItemNotice != "none")
    {
        // Item, buff and stone notices are queued without a duplicate check. Each call shows the
        // UI and clears IsShow.
        m_dangerNoticeQue.Enqueue(itemTemplate.ItemNotice);
        MonoSingleton<UIManager>.Instance.ShowUI<UINotice>(UINames.uiNotice);
        IsShow = false;
    }
}

/// <summary>
/// BUFF提示
/// </summary>
public void ShowBuffNotice(int templateId)
{
    BuffTemplate buff = GameTables.buffTable.Get(templateId);
    if (buff != null && buff.BuffNotice != "none")
    {
        m_dangerNoticeQue.Enqueue(buff.BuffNotice);
        MonoSingleton<UIManager>.Instance.ShowUI<UINotice>(UINames.uiNotice);
        IsShow = false;
    }
}

/// <summary>
/// 魔力石剩余次数提示
/// </summary>
public void ShowStoneNotice(string str)
{
    m_dangerNoticeQue.Enqueue(str);
    MonoSingleton<UIManager>.Instance.ShowUI<UINotice>(UINames.uiNotice);
    IsShow = false;
}
}
