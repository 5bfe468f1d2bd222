/*
 * Implements a global skill with no cooldown: each release applies its buffs at once when the
 * effect type is 0, then reports success.
 */
using UnityEngine;
using DevelopEngine;

/// <summary>
/// 全局技能
/// </summary>
public class Skill_global : Skill_base {

    public Skill_global(Npc_base npc, SkillTemplate skillTemplate, int skillLevel)
        : base(npc, skillTemplate, skillLevel)
    {

    }

    public override void Loop(float dt)
    {
        base.Loop(dt);
    }

    public override bool ReleaseSkill()
    {
        if (m_template.SkillEffectType == 0)
        {
            CalEffect();
        }
        return base.ReleaseSkill();
    }
}
