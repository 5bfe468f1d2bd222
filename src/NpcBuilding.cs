using UnityEngine;
using System;
using DevelopEngine;

/// <summary>
/// Npc Building Enitity
/// </summary>
public class NpcBuilding : NpcBase {

    /// <summary>
    /// NPC Type
    /// </summary>
	protected int NpcType;

    /// <summary>
    /// Is differentiate camp
    /// </summary>
    protected int m_isDifferentiateCamp;

    /// <summary>
    /// Is can swich camp
    /// </summary>
    protected int m_isSwichCamp;

    /// <summary>
    /// Need power, 0 not show ui
    /// </summary>
    protected float m_needPower;

    /// <summary>
    /// Time needed switch camp
    /// </summary>
    protected float m_switchTime;

    /// <summary>
    /// Rotate speed
    /// </summary>
    protected float m_speed;

    /// <summary>
    /// True being in combat
    /// </summary>
    protected bool m_isInCombat;

    /// <summary>
    /// Animation of building self
    /// </summary>
    protected NpcBuildingAnimation m_anim;

    /// <summary>
    /// SKill effect gameobject
    /// </summary>
    protected GameObject m_skillEffect;

    /// <summary>
    /// Rotation velocity
    /// </summary>
    protected Vector3 m_rotationVelocity = Vector3.zero;

    public override void InitNpc(uint id, NpcTemplate template, ECAMP camp)
    {
        base.InitNpc(id, template, camp);
        NpcType = 0;
        // Copies the template settings so later code does not read the template.
        m_isDifferentiateCamp = template.IsDifferentiateCamp;
        m_isSwichCamp = template.IsSwichCamp;
        m_needPower = template.NeedPower;
        m_switchTime = template.SwitchTime;
        m_speed = template.Speed;
        m_isInCombat = false;

        m_campCircle = this.GetComponentInChildren<CampCircle>();

        // Adds a fresh animation component on each init; calling init twice adds two.
        m_anim = this.gameObject.AddComponent<NpcBuildingAnimation>();
        if (null == m_anim)
        {
            Debug.LogError("Npc Building Get NpcBuildingAnimation error !!!");
        }
    }

    /// <summary>
    /// Is true in combat
    /// </summary>
    protected override void InCombat()
    {
        if (m_isInCombat == false)
        {
            m_isInCombat = true;
        }
    }

    /// <summary>
    /// When arounded
    /// </summary>
    protected override void Arounded()
    {
        // The camp is set first so the aureole and notice use the new side.
        ChangeCamp();

        StartCombat();

        if (m_isSelf)
        {
            // Only the activating player sees the notice.
            ShowNotice(m_template);
        }
    }

    /// <summary>
    /// Add animation
    /// </summary>
    protected virtual void AddAnimation()
    {
        if (null != m_anim)
        {
            m_anim.StartAnimation(m_rotationVelocity);
        }
    }

    /// <summary>
    /// Changes the camp.
    /// </summary>
    protected virtual void ChangeCamp()
    {
        if (m_isSwitch == false)
        {
            // Without a switch the activating side takes the building: blue locally, red for the
            // opponent.
            m_camp = (m_isSelf) ? ECAMP.ECAMP_BLUE : ECAMP.ECAMP_RED;
        }
        else
        {
            m_camp = (m_isSelf) ? ECAMP.ECAMP_RED : ECAMP.ECAMP_BLUE;  //战斗派出的npc是红色的
        }

        ChangeAureole();
    }

    /// <summary>
    /// 添加NPC技能特效
    /// </summary>
    protected void AddSkillEffect()
    {
        // Needs a skill table entry for the template skill ID.
        int skillId = m_template.SkillID;
        SkillTemplate skillTemplate = GameTables.npcSkillTable.Get(skillId);

        //特效
        if (skillTemplate.SkillEffectName != "none")
        {
            
            m_skillEffect = MonoSingleton<ResouceManager>.Instance.GetSkill(skillTemplate.SkillEffectName);
            if (null != m_skillEffect)
            {
                Transform effectTran = SkillReleasePoint();
                if (null != effectTran)
                {
                    // The prefab reference is replaced by the created child, and the child starts
                    // hidden until ShowSkillEffect.
                    m_skillEffect = NGUITools.AddChild(effectTran.gameObject, m_skillEffect);
                    m_skillEffect.SetActive(false);
                }
            }
        }
    }

    protected void RemoveSkillEffect()
    {
        Destroy(m_skillEffect);
    }

    /// <summary>
    /// Requires AddSkillEffect to have created the effect first.
    /// </summary>
    protected void ShowSkillEffect(bool isShow)
    {
        m_skillEffect.SetActive(isShow);
    }
    
    /// <summary>
    /// Cjange aureole
    /// </summary>
    private void ChangeAureole()
    {
        //英雄誓约增益
        if (m_template.AureoleType == 1)
        {
            if (null != m_campCircle)
            {
                m_campCircle.ChangeCamp(m_camp);
            }
        }
    }
}
