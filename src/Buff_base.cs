/*
 * Holds the shared lifecycle of a buff. StartBuff stores the target and values, applies the effect
 * once, and then acts by the template's time type: 0 reverts at once, 1 keeps the buff for a fixed
 * duration, and 4 also reapplies it every interval. Loop counts down the remaining time and the
 * interval. RemoveBuff queues removal with Buff_Manager, reverts the effect and hides the UI icon,
 * while subclasses extend BuffEffect and RemoveEffect to change the target's stats.
 */
using UnityEngine;
using System;
using DevelopEngine;

public class Buff_base
{
    protected uint m_id;

    /// <summary>
    /// Seconds left before the buff ends, counted down by Loop.
    /// </summary>
    protected float m_surplus;

    /// <summary>
    /// Seconds left until the next interval application, used for time type 4.
    /// </summary>
    protected float m_cd;

    protected BuffTemplate m_template;

    protected bool m_isStart;

    protected float m_continueTime;
    protected float m_EffectValue;
    protected float m_npcAddion;

    protected GameObject m_target;

    protected Buff_Manager m_manager;

    protected float m_initValue;

    protected GameObject m_effect;
    protected UIInGameNew m_uiIngame;

    public Buff_base(uint id, BuffTemplate template,Buff_Manager manager)
    {
        m_id = id;
        m_manager = manager;
        m_template = template;
        m_isStart = false;
    }

    public uint BuffId
    {
        get
        {
            return m_id;
        }
    }

    public int BuffTempId
    {
        get
        {
            return m_template.ID;
        }
    }

    public GameObject Target
    {
        get
        {
            return m_target;
        }
    }

    /// <summary>
    /// Buff_Manager stores every time type except 0; Loop counts down only types 1 and 4.
    /// </summary>
    public bool IsNeedLoop
    {
        get
        {
            return m_template.BuffTimeType == 0 ? false : true;
        }
    }

    public virtual void Loop(float deltaTime)
    {
        if(m_isStart)
        {
            if (m_template.BuffTimeType == 1)
            {
                // Once m_surplus is at or below 0, RemoveBuff queues removal. The manager drops
                // the entry at its next Update before ticking again, so this branch fires once.
                if (m_surplus > 0)
                {
                    m_surplus -= deltaTime;
                }
                else
                    RemoveBuff();
            }
            else if (m_template.BuffTimeType == 4)
            {
                // For example, continueTime 3 with IntervalTime 1 gives the application at start,
                // then one more each time about a second passes, until m_surplus runs out.
                if (m_surplus > 0)
                {
                    m_surplus -= deltaTime;

                    if (m_cd > 0f)
                    {
                        m_cd -= deltaTime;
                    }
                    else
                    {
                        BuffEffect();
                        m_cd = m_template.IntervalTime;
                    }
                }
                else
                    RemoveBuff();
            }
        }
    }

    protected virtual void BuffEffect()
    {
        if (m_template.BuffTimeType == 0)
            return;

        // Once the manager has stored this buff, later calls skip the visual and icon. The first
        // call from StartBuff comes before AddBuff stores it, so these are attached once.
        if (m_manager.GetBuff(m_id) != null)
            return;

        AddBuffEffect(m_target);

        MainPetControl mainpet = m_target.GetComponent<MainPetControl>();
        // A BuffIcoName of "none" means no icon, and icons are shown only for a main pet target.
        if (m_template.BuffIcoName != "none" && mainpet != null)
        {
            m_uiIngame.buffManagerInGame.SetBuffActive(m_template.ID, true);
        }
    }

    /// <summary>
    /// 播放Buff音效
    /// </summary>
    protected void PlayBuffSound()
    {
        DevelopEngine.MonoSingleton<SoundManager>.Instance.playSound(
                  m_target, m_template.buffSound, false, 100);
    }

    public void StartBuff(GameObject target,float continueTime,float effectvalue,float npcAddion)
    {
        // Fetched first because BuffEffect and RemoveBuff use it for the icon.
        m_uiIngame = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");

        m_target = target;
        m_continueTime = continueTime;
        m_EffectValue = effectvalue;
        m_npcAddion = npcAddion;

        BuffEffect();

        if (target.layer == LayerMask.NameToLayer("Player"))
        {
            PlayBuffSound();
        }

        // Time type 0 is instant: the effect applied above is reverted right away, and m_isStart
        // stays false.
        if (m_template.BuffTimeType == 0)//瞬间
        {
            RemoveBuff();
        }
        else if (m_template.BuffTimeType == 1)
        {
            m_isStart = true;
            m_surplus = m_continueTime;
        }
        else if (m_template.BuffTimeType == 4)
        {
            m_isStart = true;
            m_surplus = m_continueTime;
            m_cd = m_template.IntervalTime;
        }
    }

    public void RemoveBuff()
    {
        // Only looping buffs are in the manager's dictionary, so only they are queued.
        if (IsNeedLoop)
            m_manager.RemoveBuff(m_id);

        RemoveEffect();

        MainPetControl mainpet = m_target.GetComponent<MainPetControl>();

        if (m_template.BuffIcoName != "none" && mainpet != null)
        {
            m_uiIngame.buffManagerInGame.SetBuffActive(m_template.ID, false);
        }
    }

    /// <summary>
    /// 移除效果
    /// </summary>
    protected virtual void RemoveEffect()
    {
        if (m_template.BuffTimeType == 0)
            return;
 
        if (m_effect!= null)
        {
            UnityEngine.Object.Destroy(m_effect);
            m_effect = null;
        }
    }

    /// <summary>
    /// 添加停留在相应位置上的特效
    /// </summary>
    protected void AddBuffEffect(GameObject target)
    {
        GameObject buffEffect = null;

        if (m_template.BuffEffectName != "none")
        {
            buffEffect = DevelopEngine.MonoSingleton<DevelopEngine.ResouceManager>
                .Instance.GetBuffEffect(m_template.BuffEffectName);

            if(buffEffect == null)
            {
                Debug.LogError("Get buff effect is error!!!!Buff template Id " + m_template.ID +
                      ", Buff effect name is " + m_template.BuffEffectName);
                return;
            }

            // A mount point named in the template is searched for under the target; if none is
            // found, the visual goes on the target itself.
            Transform posTrans = GlobalDefine.FindTargetTransform(target.transform, m_template.BuffEffectPosName);

            if (posTrans != null)
            {
                 target = posTrans.gameObject;
            }  

            // Kept in m_effect so that RemoveEffect can destroy it.
            m_effect = NGUITools.AddChild(target, buffEffect);
        }
    }

}
