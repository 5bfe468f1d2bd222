using UnityEngine;

/// <summary>
/// Native-fight counterpart of NpcMagic: a spell pickup. Enclosing it casts its skill once for the
/// capturing side, plays the attack sound and hides it; it stays in the manager, so its side still
/// counts.
/// </summary>
public class Ncp_magic : Npc_base
{
    public override void Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        base.Init(uid, template, skillLevel, camp, manger);
        m_skill = Skill_base.CreateSkill(this, m_template.SkillID, m_skillLevel);
        // Nothing to run before capture.
        m_isRun = false;
    }

    public override void HoldInShape(ECAMP camp)
    {
        base.HoldInShape(camp);

        if (m_skill != null)
        {
            m_skill.ReleaseSkill();
        }
        PlayAttackSound();

        gameObject.SetActive(false);
    }
}
