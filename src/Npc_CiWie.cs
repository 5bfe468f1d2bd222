using UnityEngine;

/// <summary>
/// Native-fight counterpart of CiWei: a hedgehog that stays where it is. Once enclosed it turns to
/// the opposing pet and shoots its spines (the skill) whenever that pet is within the skill's
/// ReleaseDistance and the skill is ready.
/// </summary>
public class Npc_CiWie : Npc_Animal
{
    private const string AnimSpecialName = "zizhu_Special";

    public override void Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        base.Init(uid, template, skillLevel, camp, manger);
        m_anim = GetComponentInChildren<Animation>();
    }

    public override bool ReleaseSkill()
    {
        PetControlBase target = GetTargetPet();
        if (m_skill == null || target == null)
        {
            return false;
        }

        if (Vector3.Distance(transform.position, target.transform.position) > m_skill.Template.ReleaseDistance)
        {
            return false;
        }

        if (m_skill.ReleaseSkill())
        {
            if (m_anim != null)
            {
                m_anim.CrossFade(AnimSpecialName, 0.1f);
            }
            return true;
        }
        return false;
    }
}
