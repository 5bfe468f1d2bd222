/*
 * Controls a building NPC whose skill cooldown ticks every frame and whose spin stays off until a
 * side claims it. On a claim it plays the attack sound. For the FengChe script it may also release
 * the skill at once, start spinning and attach the skill's effect at the release mount.
 */
using UnityEngine;
/// <summary>
/// 建筑脚本
/// </summary>
public class Npc_building : Npc_base {

    protected Spin m_spin;

    protected override void Loop(float dt)
    {

        if (m_skill != null)
        {
            m_skill.Loop(dt);
        }

    }

    public override void Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        base.Init(uid, template, skillLevel, camp, manger);
        m_skill = Skill_base.CreateSkill(this,m_template.SkillID, m_skillLevel);
         
        m_spin = transform.GetComponentInChildren<Spin>();

        if (m_spin != null)
        {
            // Disabled until HoldInShape, so the model stays still before being claimed.
            m_spin.enabled = false;
        }
    }

    public override void HoldInShape(ECAMP camp) 
    {
        base.HoldInShape(camp);

        PlayAttackSound();

        if (m_template.ScriptName == "FengChe")
        {
            // Only release type 0 fires the skill here on claim.
            if (m_template.ReleaseSkillType == 0)
            {
                m_skill.ReleaseSkill();
            }

            // Relies on Init having found a Spin in the children; FengChe buildings need one.
            m_spin.rotationsPerSecond = new Vector3(0.2f,0f,0f);
            m_spin.enabled = true;

            //添加特效
            if (m_skill.Template.SkillEffectName != "none")
            {
                GameObject effectPrefab = DevelopEngine.ResouceManager.Instance.GetSkill(m_skill.Template.SkillEffectName);
                if (effectPrefab != null)
                {
                    Transform trans = DevelopEngine.GlobalDefine.FindTargetTransform(transform, m_template.SkillReleasePos);
                    if (trans != null)
                    {
                        NGUITools.AddChild(trans.gameObject, effectPrefab);
                    }
                }
            }
        }
    }
}
