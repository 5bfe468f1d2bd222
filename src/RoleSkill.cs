/// <summary>
/// 技能类
/// </summary>
public class RoleSkill
{
    //技能类型
    private ERoleSkillType skillType;
    public ERoleSkillType SkillType { get { return skillType; } set { skillType = value; } }

    //等级
    private int level;

    //隶属对象
    private RoleNew m_role;
	
	//技能模板
	private RoleSkillTemplate m_roleSkillTemplate;

	//技能解锁等级
	private int minLevel;
	/// <summary>
	/// The MinLevel, RoleSkillTemplateId, IconName, Des and MaxLevel getters read the template
	/// found by SetSkillTemplate, so they need a matching table row.
	/// </summary>
	public int MinLevel { get { return m_roleSkillTemplate.MinUseLevel; } set { minLevel = value; } }

	private bool isCurrUpTarget;
	public bool IsCurrUpTarget { get { return isCurrUpTarget; } set { isCurrUpTarget = value; } }

	private int m_roleSkillTemplateId;
	public int RoleSkillTemplateId { get { return m_roleSkillTemplate.ID; } set { m_roleSkillTemplateId = value; } }

	//技能图标
	private string iconName;
    public string IconName { get { return m_roleSkillTemplate.SkillIco; } set { iconName = value; } }



    //技能描述
    private string des;
    public string Des { get { return m_roleSkillTemplate.Description; } set { des = value; } }
	public int Level { get { return level; } set { level = value; } }

	//技能效果当前值
	private float nowValue;
	/// <summary>
	/// NowValue goes through the virtual SkillEffectValue, so subclasses can change it. NextValue
	/// asks for level + 1, which is capped at MaxLevel, so at max level both values are equal.
	/// </summary>
	public float NowValue { get { return SkillEffectValue() ; } set { nowValue = value; } }
    
	//技能效果下一级值
    private float nextValue;
	public float NextValue { get { return GetSkillEffectValue(level + 1); } set { nextValue = value; } }
    

    //极限等级
    private int maxLevel;

    public int MaxLevel
    {
        get { return m_roleSkillTemplate.MaxLevel; }
        set { maxLevel = value; }
    }


    //isUsed 是否启用
    private bool isUsed;

    public RoleSkill(int level, ERoleSkillType skillType)
    {
        this.level = level;
        this.skillType = skillType;

        // Takes whatever GameInfo.Instance.PlayerRole holds at construction time.
        m_role = GameInfo.Instance.PlayerRole;
	
		SetSkillTemplate(skillType);
    }

	private void SetSkillTemplate(ERoleSkillType skillType)
	{
		// With no break, the last row whose SkillType matches wins; with no match the template
		// stays null.
		foreach (RoleSkillTemplate roleSkillTemplate in GameTables.roleSkillTable.Datas)
		{
			if ((int)skillType == roleSkillTemplate.SkillType)
			{
				m_roleSkillTemplate = roleSkillTemplate;
			}
		}
	}

    /// <summary>
    /// 技能效果值
    /// </summary>
    public virtual float SkillEffectValue()
    {
        return GetSkillEffectValue(level);
    }

    public float GetSkillEffectValue(int level)
    {
        float result = 0;
        // Levels above MaxLevel read the MaxLevel row: with MaxLevel 10, asking for 12 returns
        // level 10's value.
        if (level <= MaxLevel)
        {
            int skillLevelTempId = GetSkillLevelTempId((int)SkillType, level);
            result = GameTables.roleSkillLevelTable.Get(skillLevelTempId).SkillValue;
        }
        else
        {
            result = GameTables.roleSkillLevelTable.Get(GetSkillLevelTempId((int)SkillType, MaxLevel)).SkillValue;
        }
        return result;
    }

    /// <summary>
    /// 当前技能升级需要的金币
    /// </summary>
    public int GetPriceGold()
    {
		// The cost to level up is read from the row of the current level.
		int price = GameTables.roleSkillLevelTable.Get(GetSkillLevelTempId((int)SkillType, level)).LevelUpGold;
        return price;
    }

    private int GetSkillLevelTempId(int skillType, int level)
    {
        // Packs the skill type into the bits above 16 and the level into the low 16, e.g. type 3,
        // level 5 gives 3 * 65536 + 5 = 196613. Levels must stay below 65536 to keep keys
        // distinct.
        int result = (skillType << 16) + level;
        return result;
    }

    public void StrengthenSkill()
    {
    }
}
