/*
 * Defines the common NPC skill: cooldown countdown, effect display, buff application and removal,
 * and a factory that maps a template's skill type to a subclass. CreateSkill looks up the template
 * and builds the subclass. Subclasses start the cooldown in ReleaseSkill, and Loop counts it down.
 * CalEffect resolves a target pet from the NPC's camp and the template's target type, then adds
 * one buff per configured id and records the ids so RemoveBuffs can strip them later.
 */
using System.Collections.Generic;
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 技能基类
/// </summary>
public class Skill_base
{
    public delegate void AttrackDelegate();

    /// <summary>
    /// Called at the start of each CalEffect, before any check can return.
    /// </summary>
    public AttrackDelegate AttrackCallBack;

    protected SkillTemplate m_template;
    public SkillTemplate Template
    {
        get { return m_template; }
    }
    //技能等级
    protected int m_skillLevel;
    protected Npc_base m_npc;
    public Npc_base Npc
    {
        get { return m_npc; }
    }

    protected GameObject m_skillEffect;

    //释放点
    protected Vector3 m_releasePoint;

    //冷却
    protected float m_cd;
    public float CD
    {
        get { return m_cd; }
    }

    //是否开始冷却
    protected bool m_isStartCd;

    /// <summary>
    /// Ids of buffs added by the latest CalEffect. Each call clears the list first, so buffs from
    /// earlier calls are no longer tracked.
    /// </summary>
    protected List<uint> m_buffIds = new List<uint>();
    public Skill_base(Npc_base npc,SkillTemplate skillTemplate,int skillLevel)
    {
        m_skillLevel = skillLevel;
        this.m_cd = 0;
        this.m_isStartCd = false;
        m_npc = npc;
        m_template = skillTemplate;
    }

    public void InitEffect()
    {
        AddSkillEffect();
    }

    protected void AddSkillEffect()
    {
        if (m_template.SkillEffectName != "none")
        {
            m_skillEffect = ResouceManager.Instance.GetSkill(m_template.SkillEffectName);
            if (m_skillEffect != null)
            {
                Transform trans = SkillReleasePoint();
                if(trans != null)
                {
                    // The loaded prefab reference is replaced by its instance, which stays hidden
                    // until ShowEffect(true).
                    m_skillEffect = NGUITools.AddChild(trans.gameObject, m_skillEffect);  
                    m_skillEffect.SetActive(false);    
                }
            }
        }
    }

    public Transform SkillReleasePoint()
    {
        if (m_template != null)
        {
            // The mount name comes from the NPC's template, not the skill's.
            Transform trans = GlobalDefine.FindTargetTransform(m_npc.transform, m_npc.Template.SkillReleasePos);
            if (trans != null)
            {
                return trans;
            }
        }
        return null;
    }

    public void ShowEffect(bool isShow)
    {
        if (m_skillEffect != null)
        {
            m_skillEffect.SetActive(isShow);          
        }
    }

    /// <summary>释放技能</summary>
    public virtual bool ReleaseSkill()
    {
        // The base skill has no cooldown and reports success on every call.
        return true;
    }

    /// <summary>循环</summary>
    public virtual void Loop(float dt)
    {
        if (m_isStartCd)
        {
            // For example, a 3-second cooldown ticked at 0.5 per call reaches zero after six
            // calls; the value is then clamped to 0 and counting stops.
            m_cd -= dt;

            if (m_cd <= 0)
            {
                m_cd = 0;
                m_isStartCd = false;
            }
        }
    }

    protected GameObject GetSkillEffect()
    {
        // Returns a new instance on each call, placed at the current release point; the caller
        // owns it and must destroy it.
        GameObject bulletPrefab = ResouceManager.Instance.GetPrefab("Skill/" + m_template.SkillEffectName);
        if (bulletPrefab == null)
        {
            return null;
        }
        bulletPrefab = Object.Instantiate(bulletPrefab) as GameObject;
        bulletPrefab.name = m_template.SkillEffectName;
        bulletPrefab.transform.position = m_releasePoint;

        return bulletPrefab;
    }

    public virtual void CalEffect(GameObject effecttarget = null)
    {
        if (AttrackCallBack != null)
        {
            AttrackCallBack();
        }

        m_buffIds.Clear();

        List<int> ids = GameGlobal.StringToInts(m_template.SkillBuffIds);
        List<float> values = GameGlobal.StringToFloats(m_template.EffectValues);
        List<float> continueTimes = GameGlobal.StringToFloats(m_template.EffectContinueTimes);
        // The three lists are parallel, one entry per buff. Any length mismatch stops with no
        // buffs added; for example, ids "1,2" with a single value.
        if (ids.Count != values.Count || ids.Count != continueTimes.Count)
        {
            Debug.Log("skill buff id value continue count not same id = " + m_template.ID);
            return;
        }
        Fighter fighter = FighterManager.CurrFighter;
        // No buffs are applied without a fighter or during transcript fights.
        if (fighter == null || fighter.FighterType == EFighterType.EFighterType_Transcript)
        {
            return;
        }

        GameObject target = null;
        // Target type 0 means the NPC's own side and 1 the opposing side. Blue's own pet is the
        // main one, and green's is the other one. Any other camp uses the passed object, and other
        // target types leave the target null.
        if (m_npc.Camp == ECAMP.ECAMP_BLUE)
        {
            if (m_template.SkillTargetType == 0)
            {
                target = fighter.MainCtl.gameObject;
            }
            else if (m_template.SkillTargetType == 1)
            {
                target = fighter.OtherCtl.gameObject;
            }
        }
        else if (m_npc.Camp == ECAMP.ECAMP_GREEN)
        {
            if (m_template.SkillTargetType == 0)
            {
                target = fighter.OtherCtl.gameObject;
            }
            else if (m_template.SkillTargetType == 1)
            {
                target = fighter.MainCtl.gameObject;
            }
        }
        else
        {
            target = effecttarget;
        }

        if (target == null)
        {
            return;
        }

        PetControlBase pet = target.GetComponent<PetControlBase>();
        if (pet == null)
        {
            return;
        }

        for (int i = 0;i< ids.Count;++i)
        {
            // Values scale linearly with skill level: a value of 5 at level 3 gives 15.
            float value = values[i] * m_skillLevel;
            uint buffUID = fighter.BuffMgr.AddBuff(target, ids[i], continueTimes[i], value, 0f);
            m_buffIds.Add(buffUID);
        }
    }

    /// <summary>
    /// 删除释放技能产生的所有buff
    /// </summary>
    public void RemoveBuffs()
    {
        if (m_buffIds.Count != 0)
        {
            foreach (uint id in m_buffIds)
            {
                Fighter fighter = FighterManager.CurrFighter;
                if (fighter == null || fighter.FighterType == EFighterType.EFighterType_Transcript)
                {
                    // Returning here keeps the tracked ids, so a later call can try again.
                    return;
                }
                Buff_base buff = fighter.BuffMgr.GetBuff(id);
                if (buff != null)
                {
                    buff.RemoveBuff();
                }
            }
            m_buffIds.Clear();
        }
    }

    /// <summary>创建技能</summary>
    public static Skill_base CreateSkill(Npc_base npc, int skillId, int skillLevel)
    {
        Skill_base skill = null;

        SkillTemplate tem = GameTables.npcSkillTable.Get(skillId);
        if (tem == null)
        {
            Debug.LogError("npc skill error id = " + skillId);
            // Callers get null for an unknown id and for skill types with no case below, so they
            // must check the result before use.
            return skill;
        }

        switch ((ESkillType)tem.SkillType)
        {
            case ESkillType.ESkillType_Area_Attrack:
                {
                    skill = new Skill_area(npc, tem, skillLevel);
                    break;
                }
            case ESkillType.ESkillType_Global_Skill:
                {
                    skill = new Skill_global(npc, tem, skillLevel);
                    break;               
                }
            case ESkillType.ESkillType_Line_Attrack:
                {
                    skill = new Skill_line(npc, tem, skillLevel);
                    break;
                }
            case ESkillType.ESkillType_Single_Attrack:
                {
                    skill = new Skill_single(npc, tem, skillLevel);
                    break;
                }
            case ESkillType.ESkillType_Target_Point:
                {
                    skill = new Skill_point(npc, tem, skillLevel);
                    break;
                }
            case ESkillType.ESkillType_Track_Attack:
                {
                    skill = new Skill_track(npc, tem, skillLevel);
                    break;
                }
            default:
                break;
        }

        return skill;
    }

    /// <summary>
    /// 技能效果目标
    /// </summary>
    protected PetControlBase GetTargetPet()
    {
        //自己还是别人
        PetControlBase targetPet = null;
        if (m_template.SkillTargetType == 1) //与自己阵营相反生物
        {
            if (m_npc.Camp == ECAMP.ECAMP_BLUE)
            {
                targetPet = FighterManager.CurrFighter.OtherCtl;
            }
            else if (m_npc.Camp == ECAMP.ECAMP_GREEN)
            {
                targetPet = FighterManager.CurrFighter.MainCtl;
            }
        }
        else //自己
        {
            if (m_npc.Camp == ECAMP.ECAMP_BLUE)
            {
                targetPet = FighterManager.CurrFighter.MainCtl;
            }
            else if (m_npc.Camp == ECAMP.ECAMP_GREEN)
            {
                targetPet = FighterManager.CurrFighter.OtherCtl;
            }
        }

        // Any camp other than blue or green yields null.
        return targetPet;
    }
}
