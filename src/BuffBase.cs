/*
 * Shared behaviour for every buff and debuff. The constructor looks up the BuffTemplate and caches
 * the local main pet's extended attributes and the in-game UI. AddBuff picks the pet control for
 * the local side or the opponent and drives the icon, sound, item hint, notice and particle effect
 * from template fields. RemoveBuff undoes the effect and the icon. Template string fields use
 * "none" to mean absent. Subclasses call the base first, then change a flag on m_roleExtendAttr
 * only when isSelf is true.
 */
using System;
using Development;
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 道具相关的buff基类，功能 -- 添加buff功能，持续时间计算 购买层数购买次数 当前层数 等方法是否要放这里可以再考虑，主要看一下道具需不需要use buff
/// </summary>
/// PS,有些buff增加的魔力值要1秒增加多次，不知道这个放在哪}
///
/// BUFF其实是几大系统的并行放在一个文件夹方便管理，住战斗中作为动态变化在管理吧
public class BuffBase
{
    #region 父buff属性

    protected uint m_uId;
    protected int m_templateId;
    protected bool m_isBuffVaild = false;
    protected float m_CD;
    protected float m_durationTime;
    protected float m_effectValue;
    /// <summary>
    /// Instance attached to the local pet by AddBuffEffect; m_otherEffect holds the one attached to
    /// the opponent. RemoveBuffEffect destroys whichever matches isSelf.
    /// </summary>
    protected GameObject m_myEffect = null;
    protected GameObject m_otherEffect = null;
    protected BuffTemplate m_buffTemplate = null;
    protected float m_showTextRate = 0;
    /// <summary>
    /// Time accumulated since ShowText last spawned a text; it is reset to 0 each time one is
    /// shown.
    /// </summary>
    protected float m_showTextDeltaTime = 0;
    protected float m_originalValue = 0;

    /// <summary>
    /// Set by AddBuff; PlayBuffSound and StopBuffSound read its gameObject, so they need an earlier
    /// AddBuff.
    /// </summary>
    protected PetControlBase m_petControl;
    /// <summary>
    /// Always the local main pet's attributes, even for a buff applied to the opponent, which is
    /// why subclasses touch it only when isSelf is true.
    /// </summary>
    protected RoleExtendAttribute m_roleExtendAttr;

    private UIInGameNew m_uiIngame;
    /// <summary>
    /// Needs FighterManager.CurrFighter and its MainCombatPet to exist at construction. A missing
    /// template or in-game UI is only logged, and the object is still built.
    /// </summary>
    public BuffBase(uint id, int templateId)
    {
        m_uId = id;
        m_templateId = templateId;
        m_buffTemplate = GameTables.buffTable.Get(templateId);
        if (m_buffTemplate == null)
        {
            Debug.LogError("The buff template table is error!!! The templateId is = " + templateId);
        }

        m_roleExtendAttr = FighterManager.CurrFighter.MainCombatPet.ExtendAttr;
        m_isBuffVaild = false;

        m_uiIngame = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
        if (m_uiIngame == null)
        {
            Debug.LogError("In BuffBase UIInGame is null!!!");
        }
    }

    public bool IsBuffVaild
    {
        get { return m_isBuffVaild; }
    }

    public string BuffIco
    {
        get { return m_buffTemplate.BuffIcoName; }
    }

    protected bool IsShowText
    {
        get{return m_buffTemplate.IsText == 1;}
    }

    protected float ShowTextRate
    {
        get { return m_showTextRate; }
        // Negative values are ignored. A rate of 0, the default, turns ShowText off.
        set
        {
            if (value >= 0)
            {
                m_showTextRate = value;
            }
        }
    }
    #endregion

    #region buff 通用方法
    /// <summary>
    /// 添加游戏表现Buff,包括ICO显示，播放效果，播放声音
    /// </summary>
    public virtual void AddBuff(bool isSelf)
    {
        if (isSelf)
        {
            // Assigned before PlayBuffSound, which plays the sound on this control's gameObject.
            m_petControl = FighterManager.CurrFighter.MainCtl;
            PlayBuffSound();
            if (m_buffTemplate.BuffIcoName != "none")
            {
                m_uiIngame.buffManagerInGame.SetBuffActive(m_templateId, true);
            }

            //显示道具
            if (m_buffTemplate.TipPropsId != "none")
            {
                // TipPropsId is a comma-separated list of item ids, e.g. "3,7" becomes {3, 7}. Any
                // entry that is not an integer makes int.Parse throw.
                string[] propsSplitArr = m_buffTemplate.TipPropsId.Split(',');
                int[] propsId = new int[propsSplitArr.Length];
                for (int i = 0; i < propsSplitArr.Length; i++)
                {
                    propsId[i] = int.Parse(propsSplitArr[i]);
                }
                m_uiIngame.ChangeItemNotice(propsId);
            }
            UINotice notice = MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice");
            if (notice != null)
            {
                notice.ShowBuffNotice(m_templateId);
            }
        }
        else
        {
            m_petControl = FighterManager.CurrFighter.OtherCtl;
        }

        // Runs for both sides, after the side-specific UI work.
        AddBuffEffect(m_petControl.gameObject, isSelf);
    }

    //添加buff的特效
    public virtual void AddBuffEffect(GameObject target, bool isSelf)
    {
        GameObject effect = null;
        // If the effect prefab cannot be loaded, the error is logged and nothing is attached.
        if (m_buffTemplate.BuffEffectName != "none")
        {
            effect = MonoSingleton<ResouceManager>.Instance.GetBuffEffect(m_buffTemplate.BuffEffectName);
            if (effect == null)
            {
                Debug.LogError("Get buff effect is error!!!!Buff template Id " + m_buffTemplate.ID +
                    ", Buff effect name is " + m_buffTemplate.BuffEffectName);
                return;
            }
            // Mounts the effect on the child named by BuffEffectPosName when one is found;
            // otherwise it falls back to the pet's root object.
            var parentNode = GlobalDefine.FindTargetTransform(target.transform, m_buffTemplate.BuffEffectPosName);
            if (parentNode != null)
            {
                target = parentNode.gameObject;
            }

            // 谁身上的Buff，添加一个特效，特效肯定挂在人物上面的
            if (isSelf)
            {
                // Only the most recent effect per side is remembered, so a second AddBuff on the
                // same object replaces the reference.
                m_myEffect = NGUITools.AddChild(target, effect);
            }
            else
            {
                m_otherEffect = NGUITools.AddChild(target, effect);
            }
        }
    }

    /// <summary>
    /// Only undoes visuals; subclasses reset their own attribute flags after calling this.
    /// </summary>
    public virtual void RemoveBuff(bool isSelf)
    {
        RemoveBuffEffect(isSelf);
    }


    protected virtual void PlayBuffSound()
    {
        if (m_buffTemplate.buffSound != "none")
        {
            MonoSingleton<SoundManager>.Instance.playSound(m_petControl.gameObject, m_buffTemplate.buffSound, false);
        }
    }

    protected virtual void StopBuffSound()
    {
        if (m_buffTemplate.buffSound != "none")
        {
            MonoSingleton<SoundManager>.Instance.StopSound(m_petControl.gameObject, m_buffTemplate.buffSound);
        }
    }

    // 把Buff的效果删除
    protected virtual void RemoveBuffEffect(bool isSelf)
    {
        // The buff icon is hidden only on the local side because only the local side showed it.
        if (isSelf)
        {
            if (m_myEffect != null)
            {
                GameObject.Destroy(m_myEffect);
            }

            if (m_buffTemplate.BuffIcoName != "none")
            {
                m_uiIngame.buffManagerInGame.SetBuffActive(m_templateId, false);
            }
        }
        else
        {
            if (m_otherEffect != null)
            {
                GameObject.Destroy(m_otherEffect);
            }
        }
    }
    #endregion


    protected virtual void ShowText(Vector3 pos, string text, Color color, ESymbolType symbolType)
    {
        // Throttles floating text to at most one per rate interval. With a rate of 1 and frames of
        // 0.02 s, calls only add time until the total exceeds 1; the next call resets it to 0 and
        // spawns the text. The frame that spawns does not add its own deltaTime.
        if (m_showTextRate > 0)
        {
            if (m_showTextDeltaTime <= m_showTextRate)
            {
                m_showTextDeltaTime += Time.deltaTime;
            }
            else
            {
                m_showTextDeltaTime = 0;
                //根据Buff模版里是否填写了要显示 -1，30，等数值相关的特效文字，然后显示数字
                MonoSingleton<GameTextManager>.Instance.CreateDynamicTex(pos, text, color, symbolType);
            }
        }
    }
}
