/*
 * Single-target skill whose release applies its effect at once when the template marks it
 * immediate, then restarts the cooldown.
 */
using DevelopEngine;
using UnityEngine;

public class Skill_single : Skill_base
{
    public Skill_single(Npc_base npc, SkillTemplate skillTemplate, int skillLevel)
        : base(npc, skillTemplate, skillLevel)
    {
    }

    public override void Loop(float dt)
    {
        base.Loop(dt);
    }

    public override void CalEffect(GameObject effectTarget = null)
    {
        // The target argument is not passed on; the base call always uses its default.
        base.CalEffect();
    }

    public override bool ReleaseSkill()
    {
        // Returns false with no side effects while the cooldown is still running.
        if (m_cd <= 0)
        {
            if (m_template.SkillEffectType == (int)ESkillEffectType.ESkillEffect_Immediately)
            {
                CalEffect(null);
            }
            m_cd = m_template.CD;
            return true;
        }
        else
        {
            return false;
        }
    }
}
