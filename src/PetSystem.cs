/*
 * Base state shared by combat and material pets, built from a server pet record. The constructor
 * keeps the uid and pet id and creates the level tracker, whose maximum level is ten times the
 * star level, along with the star tracker. The level, experience and star properties read through
 * to those trackers. Feed count and cooldown are read from the pet table on each access, while the
 * gold, diamond and material costs are returned as stored.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetSystem
{
    /// <summary>
    /// Bounds for the PetID setter, which ignores values outside 1..6 and keeps the old id. The
    /// constructor assigns the record's id without this check.
    /// </summary>
    private const int MIN_PET_ID = 1;
    private const int MAX_PET_ID = 6;


    protected long m_uid;
    protected int m_petId;
    protected EPetFunctionType m_petFunctionType;
    protected EPetAnimalSpecies m_petAnimalSpecies;
    protected string m_petName;
    protected string m_petDescription;
    protected int m_petSellDiamond;
    protected float m_petModleScall;
    protected bool m_isOpenSpecialAttribute;


    protected float PowerRiseCoefficient;//战力增长基础常量
    protected string SkillRandomRange;//技能的功能范围，1代表增加1% - 100%的投掷技能强化系数（概率是随机的）, 2代表增加1%-3%的fever速率强化
    protected int SkillCount;//宠物技能个数
    protected int m_feedMaxTimes;//一日可喂5次
    protected int m_feedCD;//喂宠物的冷却时间
    protected int m_feedGold;
    protected int m_feedDiamond;
    protected string m_feedMaterial;
    protected string m_feedMaterialCount;
    protected PetLevel m_petLevel;
    protected PetStarLevel m_petStarLevel;
    protected PetTemplate m_petTemplate;

    protected Dictionary<int, int> m_feedMaterialDic = new Dictionary<int, int>();

    public PetSystem(MsgDefine.Struct_PetInfo petInfo)
    {
        m_uid = petInfo.uid;
        m_petId = petInfo.petid;

        //创建相关类
        m_petLevel = new PetLevel(petInfo.exp, petInfo.level, petInfo.starLevel * 10);
        m_petStarLevel = new PetStarLevel(petInfo.starLevel);
    }

    public long PetUid { get { return m_uid; } }

	/// <summary>
	/// 宠物和服务端约定为1，2，3，4，5，6
	/// </summary>
	public int PetID
	{
		get
		{
			return m_petId;

		}

		set
		{
			int tempPetId = value;
			if (tempPetId >= MIN_PET_ID && tempPetId <= MAX_PET_ID)
			{
				m_petId = tempPetId;
			}
		}
	}

	public string PetName
	{
		get
		{
			return m_petName;
		}
	}

    public string PetDescription
    {
        get
        {
            return m_petDescription;
        }
    }

    public int PetCurrExp
    {
        get
        {
            return m_petLevel.PetCurrExp;
        }
    }

    public int PetCurrLevel
    {
        get
        {
            return m_petLevel.PetCurrLevel;
        }
    }

    public int PetCurrStarLevel
    {
        get
        {
            return m_petStarLevel.PetCurrStarLevel;
        }
    }

    public int FeedTimes
    {
        get
        {
            // Each read looks up the row for the current m_petId and refreshes the cached field,
            // so a changed PetID shows on the next read.
            PetTemplate petTemplate = GameTables.petTable.Get(m_petId);
            m_feedMaxTimes = petTemplate.DayFeedCount;
            return m_feedMaxTimes;
        }
    }

    public int FeedCD
    {
        get
        {
            PetTemplate petTemplate = GameTables.petTable.Get(m_petId);
            m_feedCD = petTemplate.DayFeedCd;
            return m_feedCD;
        }
    }
    public int PetFeedGold
    {
        get
        {
            return m_feedGold;
        }
    }

    public int PetFeedDiamond
    {
        get
        {
            return m_feedDiamond;
        }
    }

    /// <summary>
    /// Returns the stored dictionary itself, so edits by a caller change this pet's feed materials.
    /// </summary>
    public Dictionary<int, int> PetFeedMaterials
    {
        get
        {
            return m_feedMaterialDic;
        }
    }
}
