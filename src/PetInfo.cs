/*
 * Holds one pet's template data and live state, and derives its numbers on demand rather than
 * storing them. The stat getters feed the start values and a level into Formula, so raising level
 * changes Hp, Mp and the speeds at once. Feeding and star-up materials, star caps and costs are
 * looked up in GameTables by PetType and star level. Comma-separated strings from those tables are
 * then paired up into PetMeterial objects.
 */
using DevelopEngine;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PetInfo
{
    #region 宠物静态信息
    public string petName;
    public string description;
    public string PetTypeDescription = "none";
    public string ModelName = "none";
    public string UiIcoName = "none";
    public string CombatIcoName = "none";
    public int PetType;
    public int PetCombatType;
    public int MaxStarLevel;
    public int DayFeedCount;
    public int DayFeedCd;
    //宠物缩放
    public float Scale;
    /// <summary>
    /// Maps skill id to a per-star value that GetSkillValue multiplies by starLevel. SetSkillList
    /// copies the non-zero keys into skillList.
    /// </summary>
    private Dictionary<int, float> skills = new Dictionary<int, float>();
    //宠物能力列表
    private List<int> skillList = new List<int>();
    #endregion
    #region 宠物动态信息
    //宠物等级最高值
    public int MaxLevel;
    //宠物动态信息
    public long uid;
    public int petid;
    public int level;
    //宠物升星等级
    private int starLevel;
    public int exp;
    public float startHp;
    public float startMp;
    public float startMovespeed;
    public float startDrawspeed;
    public float mpSpeed;
    public int FeedCount;
    public long LastFeedTime;
    //hp
    private float hp;
    //mp
    private float mp;
    //速度
    private float moveSpeed;
    //画线速度
    private float drawSpeed;
    private PetStarTemplate petStarTemplate;    
    public int PetIndex;
    /// <summary>
    /// Remaining cooldown in whole seconds. PetInfoSys lowers it by one each second while its
    /// counting is on, and stops at 0.
    /// </summary>
    public uint CDTimeSecond;
    #endregion
    #region 方法
    /// <summary>
    /// 设置能力列表
    /// </summary>
    public void SetSkillList()
    {
        // Appends without clearing skillList, so a second call adds every non-zero key again. Key
        // 0 is never added.
        foreach (var Key in Skills.Keys)
        {
            if (Key != 0)
            {
                skillList.Add(Key);
            }
        }
    }
    /// <summary>
    /// 获取等级对应的升级经验
    /// </summary>
    public int MaxLevelExp(int level)
    {
        return Formula.MaxLevelExp(level);
    }
    public float GetTargetHp(int level)
    {
        float tagreHp = 0;
        tagreHp = Formula.GetPetHp((int)startHp, level);
        return tagreHp;
    }
    public float GetTargetMp(int level)
    {
        float tagreMp = 0;
        tagreMp = Formula.GetPetMp((int)startMp, level);
        return tagreMp;
    }
    public float GetTargetMove(int level)
    {
        float tagreMove = 0;
        tagreMove = Formula.GetMoveSpeed(startMovespeed, level);
        return tagreMove;
    }
    public float GetTargetDraw(int level)
    {
        float tagreDraw = 0;
        tagreDraw = Formula.GetDrawSpeed(startDrawspeed, level);
        return tagreDraw;
    }
    /// <summary>
    /// hp
    /// </summary>
    public float Hp
    {
        get
        {
            // Recomputed on every read. The (int) cast drops startHp's fraction, so 15.9 is passed
            // to Formula as 15. Mp does the same with startMp, while the speed getters pass their
            // floats unchanged.
            return Formula.GetPetHp((int)startHp, level);
        }
    }
    //mp
    public float Mp
    {
        get
        {
            return Formula.GetPetMp((int)startMp, level);
        }
    }
    //速度
    public float MoveSpeed
    {
        get
        {
            return Formula.GetMoveSpeed(startMovespeed, level);
        }
    }
    //画线速度
    public float DrawSpeed
    {
        get
        {
            return Formula.GetDrawSpeed(startDrawspeed, level);
        }
    }
    public List<int> SkillList
    {
        get
        {
            return skillList;
        }
        set
        {
            skillList = value;
        }
    }
    /// <summary>
    /// 能力列表
    /// </summary>
    public Dictionary<int, float> Skills
    {
        get
        {
            return skills;
        }
        set
        {
            skills = value;
        }
    }
    public float GetSkillValue(int petSkillId)
    {
        // A stored value of 1.5 at star level 3 gives 4.5, and star level 0 gives 0. An id not in
        // Skills throws KeyNotFoundException.
        return Skills[petSkillId] * starLevel;
    }
    public int GetHp(int level)
    {
        return Formula.GetPetHp((int)startHp, level);
    }

    public int GetMP(int level)
    {
        return Formula.GetPetMp((int)startMp, level);
    }

    public float GetMoveSpeed(int level)
    {
        return Formula.GetMoveSpeed(startMovespeed, level);
    }

    public float GetDrawSpeed(int level)
    {
        return Formula.GetDrawSpeed(startDrawspeed, level);
    }
    //获取对应星级的宠物信息
    public PetStarTemplate PetStarTemplate
    {
        get
        {
            // Looks up the row again on each read, keyed by the current star level.
            return GameTables.petStarTable.Get(StarLevel);
        }
    }
    public int StarLevel
    {
        get
        {
            return starLevel;
        }
        set
        {
            starLevel = value;
        }
    }
    //吃的材料
    private string GetFeedMaterial()
    {
        string str = string.Empty;
        // Scans every pet row. When several rows match PetType and StarLevel the last one wins,
        // and when none match the result stays empty.
        foreach (PetTemplate pet in GameTables.petTable.Datas)
        {
            if (pet.PetType == PetType && pet.StarLevel == StarLevel)
            {
                str = pet.FeedMaterial;
            }
        }
        return str;
    }

    //升星材料
    private string GetUpStarMaterial()
    {
        string str = string.Empty;
        // Packs the type into the bits above 16 and the star level into the bits below; for
        // example, PetType 2 and star 3 give 131075.
        int id = (PetType << 16) + this.starLevel;

        str = GameTables.petStarUpTable.Get(id).UpStarMaterial;
        return str;
    }
    //喂需要的材料
    private string GetFeedMaterialCount()
    {
        string str = string.Empty;
        foreach (PetTemplate pet in GameTables.petTable.Datas)
        {
            if (pet.PetType == PetType && pet.StarLevel == StarLevel)
            {
                str = pet.FeedMaterialCount;
            }
        }
        return str;
    }

    //升星需要的材料
    private string GetUpStarMaterialCount()
    {
        string idStr = string.Empty;
        int id = (PetType << 16) + this.starLevel;

        idStr = GameTables.petStarUpTable.Get(id).UpStarMaterialCount;

        return idStr;
    }
    public int GetPotentialValue()
    {
        return Formula.GetPetPotentialValue(startHp, startMp, mpSpeed, startMovespeed, startDrawspeed);
    }
    //得到潜力值
    public string GetPotential()
    {
        return Formula.GetPetPotential(Formula.GetPetPotentialValue(startHp, startMp, mpSpeed, startMovespeed, startDrawspeed));
    }
    //得到宠物喂食所需要的材料
    public List<PetMeterial> GetMeterials()
    {
        string[] id = GetFeedMaterial().Split(new char[] { ',' });
        string[] materialNeedCount = GetFeedMaterialCount().Split(new char[] { ',' });
        List<PetMeterial> pet = new List<PetMeterial>();
        // Pairs the i-th id with the i-th count, so "101,102" and "3,5" give (101, 3) and (102,
        // 5). The counts string needs at least as many entries as the ids. An empty material
        // string makes int.Parse throw.
        for (int i = 0; i < id.Length; i++)
        {
            PetMeterial pi = new PetMeterial();
            pi.MeterialId = int.Parse(id[i]);
            pi.MeterialNeedCount = int.Parse(materialNeedCount[i]);
            pet.Add(pi);
        }
        return pet;
    }
    //得到宠物升星所需要的材料以及对应的个数
    public List<PetMeterial> GetUpStarMeterials()
    {
        string[] id = GetUpStarMaterial().Split(new char[] { ',' });
        string[] materialNeedCount = GetUpStarMaterialCount().Split(new char[] { ',' });
        List<PetMeterial> pet = new List<PetMeterial>();
        for (int i = 0; i < id.Length; i++)
        {
            PetMeterial pi = new PetMeterial();
            // Unlike GetMeterials, this fills MeterialItemId and turns a "none" entry into 1. So
            // "none" with "none" yields one material of id 1, needed once.
            if (id[i].Equals("none"))
            {
                id[i] = "1";
            }
            pi.MeterialItemId = int.Parse(id[i]);
            if (materialNeedCount[i].Equals("none"))
            {
                materialNeedCount[i] = "1";
            }
            pi.MeterialNeedCount = int.Parse(materialNeedCount[i]);
            pet.Add(pi);
        }
        return pet;
    }

    /// <summary>
    /// 获得经验值百分比
    /// </summary>
    public float GetExpPersent()
    {
        float persent = 0;
        // Uses float division; for example, 50 exp against a 200 threshold gives 0.25.
        persent = exp / (float)Formula.MaxLevelExp(level);
        return persent;
    }
    /// <summary>
    /// 判断宠物是否已满级
    /// </summary>
    public bool IsMaxLevel()
    {
        bool isMaxLevel = false;
        // The cap comes from the star-table row for the current star level. If that row's cap is
        // 20, level 20 or more counts as maxed.
        if (level >= GameTables.petStarTable.Get(starLevel).MaxLevel)
        {
            isMaxLevel = true;
        }
        return isMaxLevel;
    }
    //得到减少喂食等待时间所需的钻石数
    public int GetdeGreceCdDiamondCount()
    {
        // Converts the cooldown time left since LastFeedTime to whole seconds before asking
        // Formula for the price.
        return Formula.GetdeGreceCdDiamondCount(DayFeedCd, (int)ToolsBasic.GetCDSecondRemain(LastFeedTime, DayFeedCd));
    }
    /// <summary>
    /// 每日清除喂食数量
    /// </summary>
    public void ResetPetFeedCount()
    {
        FeedCount = 0;
    }
    /// <summary>
    /// 得到升星所需金币
    /// </summary>
    public int GetUpStarGoldCost()
    {
        int returnValue = 0;
        // Reads the gold cost of raising the pet from its current star level.
        PetStarTemplate ptt = GameTables.petStarTable.Get(starLevel);
        returnValue = ptt.UpStarGold;
        return returnValue;
    }
    #endregion
}
