/// <summary>
/// 宠物升星。宠物也有升级一说，不过逻辑和宠物升级类似。因为宠物升级导致战斗力一般是提高的，但是升级受制于宠物等级，于是当达到一定等级后，就只能解决宠物升级等级的瓶颈，即宠物升星。升星的特点：
/// 1.需要金钱积累，但金钱不多，大概几百万。
/// 2.需要至少一个某种星级的宠物。
/// 3.升星后，宠物看起来会好很多，还能几本收到11星。
/// 4.当升级达到当前星级宠物的最大等级的时候，才能申请升星。如果大于当前等级是不允许升星的。
/// 5.升星会使宠物的属性获得大幅提高，特殊情况下能激活某些关键属性。
/// 
/// 宠物升星用到的类包括：宠物升级金额、宠物升级消耗材料、宠物当前星级属性、宠物当前最大等级。
/// </summary>
public class PetStarLevel
{
    /// <summary>
    /// The star cap is fixed at 5 here and does not read MaxStarLevel from the pet table.
    /// </summary>
    private int MAX_STAR_LEVEL = 5;
    private int m_petCurrStarLevel;
    private int m_petMaxStarLevel;
    private int m_petUpgradeStarGold;
    private string m_petMaterialId;
    private string m_petMaterialCount;

    public PetStarLevel(int currStar)
    {
        m_petCurrStarLevel = currStar;
        m_petMaxStarLevel = MAX_STAR_LEVEL;
    }

    public int PetCurrStarLevel
    {
        get { return m_petCurrStarLevel; }
    }

    /// <summary>
    /// Returns true when the current star is below 5 and the pet is at its current maximum level.
    /// </summary>
    public bool IsPetUpgradeStarLevel(PetLevel petLevel)
    {
        if (m_petCurrStarLevel < m_petMaxStarLevel)
        {
            if (petLevel.IsPetReachMaxLevel())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 玩家申请宠物升星之前，先判断宠物是否达到最大等级，然后判断玩家消耗的物品是否足够，然后再申请升星。
    /// 升星的操作是：转换界面到一个宠物身上，宠物当前等级-1*5*wi2(wi2=当前等级的权重)，然后消耗X宠物，玩家消耗X*wi1*c1(wi1=宠物星级的权重，c1=常量)。
    /// 得到物品后，选择目标宠物后，目标宠物会获取该宠物所有经验，然后调用PetUpgradeStarLevel方法完成升星。
    /// </summary>
    public void PetUpgradeStarLevel()
    {
        // The star cap is not checked here; IsPetUpgradeStarLevel holds that rule.
        m_petCurrStarLevel++;
    }
}
