/*
 * Builds a role's skill set from a map of skill template IDs and answers lookups over it.
 * InitRoleSkills reads each skill's type from roleSkillTable and adds a RoleSkill to the role's
 * RoleSkill dictionary, keyed by type. The query methods then scan that dictionary, and the target
 * lookup picks the lowest-level skill among those that share a given MinLevel.
 */
using UnityEngine;
using DevelopEngine;
using Development;
using System.Collections.Generic;

public class RoleSkillsMgr
{
    /// <summary>
    /// Set only inside the loop of InitRoleSkills, so it stays null until that method has run with
    /// at least one entry; every query reads through it.
    /// </summary>
    private RoleNew role;

    private List<int> minLevels = new List<int>();
   
    public RoleSkillsMgr()
    {
        
    }

    /// <summary>
    /// Each key is a skill template ID and each value is passed to the RoleSkill constructor. Types
    /// outside the ten listed cases are skipped, and a second entry of the same type makes Add
    /// throw on the duplicate key.
    /// </summary>
    public void InitRoleSkills(Dictionary<int,int> roleSkills,RoleNew role)
    {
        foreach(KeyValuePair<int,int> pair in roleSkills)
        {
            ERoleSkillType type = (ERoleSkillType)GameTables.roleSkillTable.Get(pair.Key).SkillType;
            RoleSkill newRoleSkill = null;
            this.role = role;
            switch (type)
            {
                case ERoleSkillType.ERoleSkill_Gold:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Gold);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
                case ERoleSkillType.ERoleSkill_Rune:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Rune);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
                case ERoleSkillType.ERoleSkill_Will:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Will);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
                case ERoleSkillType.ERoleSkill_Mine:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Mine);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
                case ERoleSkillType.ERoleSkill_Piercing:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Piercing);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
                case ERoleSkillType.ERoleSkill_Hit:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Hit);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
                case ERoleSkillType.ERoleSkill_Venom:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Venom);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
                case ERoleSkillType.ERoleSkill_Flame:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Flame);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
                case ERoleSkillType.ERoleSkill_Ice:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Ice);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
                case ERoleSkillType.ERoleSkill_Lightning:
                    {
                        newRoleSkill = new RoleSkill(pair.Value, ERoleSkillType.ERoleSkill_Lightning);
                        role.RoleSkill.Add(type, newRoleSkill);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Returns every skill whose MinLevel equals the argument, or an empty list when none matches.
    /// </summary>
    public List<RoleSkill> GetRoleSkills(int minLevel)
    {
        List<RoleSkill> targetRoleSkills = new List<RoleSkill>();
        foreach(KeyValuePair<ERoleSkillType, RoleSkill> pair in role.RoleSkill)
        {
            RoleSkill rs = pair.Value;
            if(minLevel == rs.MinLevel)
            {
                targetRoleSkills.Add(rs);
            }
        }

        return targetRoleSkills;
    }

    /// <summary>
    /// Like the two methods below, it reads a member of the target skill, so it throws a
    /// NullReferenceException when no skill has this MinLevel.
    /// </summary>
    public ERoleSkillType GetTargetERoleSkillType(int minLevel)
    {
        RoleSkill targetRs = GetTargetRollSkill(minLevel);
        return targetRs.SkillType;
    }
    public int GetTargetSkillLevelTemplateId(int minLevel)
    {
        RoleSkill targetRs = GetTargetRollSkill(minLevel);
        return targetRs.RoleSkillTemplateId;
    }

    public int GetTargetSkillUpGold(int minLevel)
    {
        RoleSkill targetRs = GetTargetRollSkill(minLevel);
        return targetRs.GetPriceGold();
    }

    /// <summary>
    /// Among skills with this MinLevel, keeps the one with the lowest Level, and on equal levels
    /// the one with the smaller SkillType value. Example: with levels 3, 1 and 1, the two at level
    /// 1 remain, and the one with the smaller enum value wins. Returns null when no skill has this
    /// MinLevel.
    /// </summary>
    public RoleSkill GetTargetRollSkill(int minLevel)
    {
        RoleSkill targetRoleSkill = null;
        foreach (KeyValuePair<ERoleSkillType, RoleSkill> pair in role.RoleSkill)
        {
            RoleSkill rs = pair.Value;

            if (pair.Value.MinLevel == minLevel)
            {
                if (targetRoleSkill == null)
                {
                    targetRoleSkill = rs;
                }
                else if (rs.Level < targetRoleSkill.Level)
                    targetRoleSkill = rs;
                else if (rs.Level == targetRoleSkill.Level && rs.SkillType < targetRoleSkill.SkillType)
                    targetRoleSkill = rs;
            }
        }

        return targetRoleSkill;
    }

    public void SetRoleSkillTarget(int minLevel)
    {
       
    }

    /// <summary>
    /// Maps the template ID to its skill type through roleSkillTable and updates that skill's level
    /// in place.
    /// </summary>
    public void SetRoleSkillLevel(int tempId,int level)
    {
        RoleSkill skill = GetRoleSkill((ERoleSkillType)GameTables.roleSkillTable.Get(tempId).SkillType);
        skill.Level = level;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException when the role has no skill of this type.
    /// </summary>
    public RoleSkill GetRoleSkill(ERoleSkillType type)
    {
        RoleSkill skill = null;
        skill = role.RoleSkill[type];

        return skill;
    }
}
