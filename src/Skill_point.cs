/*
 * Point-attack skill with no behaviour of its own: construction and each Loop tick defer to
 * Skill_base.
 */
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 点攻击技能
/// </summary>
public class Skill_point : Skill_base
{
    public Skill_point(Npc_base npc, SkillTemplate skillTemplate, int skillLevel)
        : base(npc, skillTemplate, skillLevel)
    {
    }

    public override void Loop(float dt)
    {
        base.Loop(dt);
    }
}
