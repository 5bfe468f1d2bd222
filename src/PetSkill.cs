/*
 * Holds a pet's skill effects by skill type and answers lookups, returning 0 for any type it does
 * not hold. The star level at which skills open is fixed at 3 by the constructor.
 */
using System.Collections.Generic;

/// <summary>
/// 宠物技能强化。技能强化等级由宠物技能等级这个类来控制，当申请升级的时候，消耗精力和宠物技能强化所需物品，获得下一级的技能效果。
/// </summary>
public class PetSkill
{
    protected float m_petSkillValue;
    protected int m_PetSkillOpenStarLevel;

    private Dictionary<EPetSkillType, float> m_petSkillsDic = new Dictionary<EPetSkillType, float>();
    public EPetSkillType PetSkillType = EPetSkillType.EPetSkill_MaxPetSkill;

    public PetSkill(Dictionary<EPetSkillType, float> petSkills)
    {
        foreach (var pair in petSkills)
        {
            // The pairs are copied into this object's own dictionary, so later adds or removes on
            // the caller's dictionary do not affect it.
            m_petSkillsDic.Add(pair.Key, pair.Value);
        }
        m_PetSkillOpenStarLevel = 3;
    }

    public int PetSkillOpenStarLevel
    {
        get
        {
            return m_PetSkillOpenStarLevel;
        }
    }

    public float PetSkillEffect(EPetSkillType type)
    {
        if (m_petSkillsDic.ContainsKey(type))
        {
            return m_petSkillsDic[type];
        }

        return 0;
    }

    public void PetSkillStrengthen()
    {
    }
}
