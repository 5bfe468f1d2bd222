/*
 * Implements an area skill. When it is off cooldown, it applies its buffs at once for effect type
 * 0, restarts the cooldown and shows a timed effect above the targeted pet.
 */
using System;
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 范围型技能
/// </summary>
public class Skill_area : Skill_base
{
    public Skill_area(Npc_base npc, SkillTemplate skillTemplate, int skillLevel) : base(npc, skillTemplate, skillLevel)
    {

    }

    public override void Loop(float dt)
    {
        base.Loop(dt);
    }

    public override bool ReleaseSkill()
    {
        // Returns false with no side effects while cooling down.
        if (m_cd <= 0)
        {
            if (m_template.SkillEffectType == 0)
            {
                CalEffect();
            }
            m_cd = m_template.CD;
            m_isStartCd = true;
            // GetSkillEffect spawns the effect at the previous release point; AddAreaEffect moves
            // it once the target is known.
            AddAreaEffect();
            return true;
        }

        return false;
    }


    protected void AddAreaEffect()
    {
        GameObject effect = GetSkillEffect();
        if (effect != null)
        {
            PetControlBase target = GetTargetPet(); //目标玩家

            if (target != null)
            {
                // The effect shows 2 units above the target pet. If there is no target, the
                // created effect is destroyed at once.
                m_releasePoint = target.transform.position + new Vector3(0, 2.0f, 0);
                effect.transform.position = m_releasePoint;

                // Lives for the template's continue time, in seconds.
                UnityEngine.Object.Destroy(effect, m_template.SkillContinueTime);               
            }
            else
            {
                UnityEngine.Object.Destroy(effect);
            }
        }
    }
}
