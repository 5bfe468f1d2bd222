/*
 * Tracks a pet's level and experience pool. Experience is added freely, then a caller checks
 * IsPetUpgradeLevel and calls PetUpgradeLevel, which spends the threshold and raises the level by
 * one. The threshold for level L is (L*L + L + 1) * 50 and is recomputed after each level-up.
 */
using UnityEngine;


/// <summary>
/// 升级。宠物升级用到宠物等级，这个相对来说是比较麻烦的内容，可能用到的类有：宠物等级、宠物升级经验、宠物最大等级。宠物升级特点在于：
/// 1.需要经验，所以有经验池，每次增加经验，然后自动升级。
/// 2.升级后，再获得经验，又可以升级。升级可以是没有限制的。
/// 3.经验的获得方式有两种，一种是战斗，一种是玩养成系统。
/// 4.而升级经验是由宠物等级影响的，所以在设计的时候，可以用宠物等级乘以某个常量获得升级所需
/// </summary>
public class PetLevel
{
    /// <summary>
    /// Threshold multiplier: at level 2 the cost is (4 + 2 + 1) * 50 = 350 experience.
    /// </summary>
    private int EXP_COEFFICIENT = 50;

    private int m_petCurrLevel;
    private int m_petCurrExp;
    private int m_petUpgradeLevelExp;
    private int m_petMaxLevel;

    public PetLevel(int currExp, int currLevel, int maxLevel)
    {
        m_petCurrExp = currExp;
        m_petCurrLevel = currLevel;
        m_petUpgradeLevelExp = (m_petCurrLevel * m_petCurrLevel + m_petCurrLevel + 1) * EXP_COEFFICIENT;
        m_petMaxLevel = maxLevel;
    }

    public int PetCurrLevel
    {
        get { return m_petCurrLevel; }
    }

    public int PetCurrExp
    {
        get { return m_petCurrExp; }
    }

    /// <summary>
    /// 玩家获取任何和宠物有关系的活动后，获取宠物经验，然后调用PetAddExp()方法。
    /// </summary>
    /// <param name="exp"></param>
    public void PetAddExp(int exp)
    {
        m_petCurrExp += exp;
    }

    public bool IsPetUpgradeLevel()
    {
        // The comparison is strictly greater, so exactly 350 experience at level 2 reports no
        // upgrade.
        if (m_petCurrLevel < m_petMaxLevel && m_petCurrExp > m_petUpgradeLevelExp)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 玩家消耗X宠物，选择目标宠物后，目标宠物会获取该宠物所有经验，然后调用PetAddExp()方法获得经验值。然后调用IsPetUpgradeLevel()来判断是否需要跟新等级
    /// </summary>
    public void PetUpgradeLevel()
    {
        // Leftover experience carries into the next level. This method checks neither the
        // threshold nor the maximum, so it relies on IsPetUpgradeLevel having returned true, and
        // it can be repeated while that stays true.
        m_petCurrExp -= m_petUpgradeLevelExp;
        m_petCurrLevel++;
        m_petUpgradeLevelExp = (m_petCurrLevel * m_petCurrLevel + m_petCurrLevel + 1) * EXP_COEFFICIENT;
    }

    public float PetUpgradeLevelExpPercent()
    {
        // Fraction of the current threshold, e.g. 175 of 350 gives 0.5. It can exceed 1 until the
        // level-up is applied.
        return (float)m_petCurrExp / m_petUpgradeLevelExp;
    }

    public bool IsPetReachMaxLevel()
    {
        return m_petCurrLevel == m_petMaxLevel;
    }
}
