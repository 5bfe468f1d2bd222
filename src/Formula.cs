/*
 * Static formulas for level-scaled pet stats, level-up experience, the diamond cost to speed up a
 * cooldown, and a potential score with its colored tier label. Each stat formula returns the base
 * value at level 1; above level 1 it adds the base divided by its GameConfig divisor once for each
 * level past 1.
 */
using System;
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 计算公式
/// </summary>
public class Formula {

    #region Color


    /// <summary>
    /// Hex color prefixes for potential tiers 1 (lowest) to 7; GetPetPotential puts one in front of
    /// each tier label.
    /// </summary>
    private static string poColor_1 = "[676767]";
    private static string poColor_2 = "[1eb709]";
    private static string poColor_3 = "[0a92fb]";
    private static string poColor_4 = "[f47af3]";
    private static string poColor_5 = "[f86b04]";
    private static string poColor_6 = "[ff0000]";
    private static string poColor_7 = "[c909da]";
    #endregion

    /// <summary>
    /// 获取怪物生命值
    /// </summary>
    /// <param name="startHp">初始生命值</param>
    /// <param name="level">怪物等级</param>
    /// <returns>怪物生命值</returns>
    public static int GetPetHp(int startHp, int level) {
        int tempHp = 0;

        if (level == 1) {
            tempHp = startHp;
        } else {
            // The quotient is cast to int, so each level adds a whole amount: startHp 100, HP 20,
            // level 3 gives 5 * 2 + 100 = 110.
            tempHp = (int)(startHp / GameConfig.Instance.HP) * (level-1) + startHp;
        }

        return tempHp;
    }

    /// <summary>
    /// 获取怪物魔法值
    /// </summary>
    /// <param name="startMp">怪物初始魔法值</param>
    /// <param name="level">怪物等级</param>
    /// <returns>怪物魔法值</returns>
    public static int GetPetMp(int startMp, int level) {
        int tempMp = 0;

        if (level == 1) {
            tempMp = startMp;
        } else {
            // startMp 60, MP 20, level 4 gives 3 * 3 + 60 = 69.
            tempMp = (int)(startMp / GameConfig.Instance.MP) * (level - 1) + startMp;
        }

        return tempMp;
    }

    /// <summary>
    /// 获取移动速度
    /// </summary>
    /// <param name="startMS">初始移动速度</param>
    /// <param name="level">怪物等级</param>
    /// <returns>怪物移动速度</returns>
    public static float GetMoveSpeed(float startMS, int level) {
        float tempMs = 0f;
        if (level == 1) {
            tempMs = startMS;
        } else {
            tempMs = startMS + (startMS / GameConfig.Instance.MoveSpeed) * (level - 1);
            // Formatting and parsing both use the current culture, which rounds the result to one
            // decimal: startMS 2, MoveSpeed 10, level 4 gives 2.6.
            tempMs = Single.Parse(tempMs.ToString("0.0"));
        }

        return tempMs;
    }
    
    /// <summary>
    /// 获取绘制速度
    /// </summary>
    /// <param name="startDS">初始绘制速度</param>
    /// <param name="level">怪物等级</param>
    /// <returns>怪物绘制速度</returns>
    public static float GetDrawSpeed(float startDS, int level) {
        float tempDs = 0f;
        if (level == 1) {
            tempDs = startDS;
        } else {
            tempDs = startDS + (startDS / GameConfig.Instance.DrawSpeed) * (level - 1);
            tempDs = Single.Parse(tempDs.ToString("0.0"));
        }
        return tempDs;
    }

    /// <summary>
    /// 升级所需要经验值
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int MaxLevelExp(int level) {
        // Level 10: 2 * 15.85 + 100 = 131.7, truncated to 131.
        int maxExp = (int)(2 * Math.Pow((double)level, 1.2f) + 10 * level);
        // Rounds down to a multiple of 10, so 131 becomes 130.
        int temp = maxExp - maxExp % 10;
        return temp;
    }

    /// <summary>
    /// 获取加速cd使用的钻石数
    /// </summary>
    /// <param name="cd"></param>
    /// <param name="remainCd"></param>
    /// <returns></returns>
    public static int GetdeGreceCdDiamondCount(int cd,int remainCd) {
        // Seconds become minutes and are divided by TimePrice, then one is added before
        // truncating: 300 with TimePrice 1 gives 6, and 0 gives 1.
        return (int)(remainCd / 60f / GameConfig.Instance.TimePrice + 1f);
    }

    /// <summary>
    /// 获取怪物潜力
    /// </summary>
    /// <param name="startHp"></param>
    /// <param name="startMp"></param>
    /// <param name="mpSpeed"></param>
    /// <param name="moveSpeed"></param>
    /// <param name="drawSpeed"></param>
    /// <returns></returns>
    public static int GetPetPotentialValue(float startHp,float startMp,float mpSpeed,float moveSpeed,float drawSpeed) {
        //一级初始数据加上修正系数 然后减去300
        int value = (int)(startHp + startMp + (drawSpeed + moveSpeed + mpSpeed) * GameConfig.Instance.potentialParam - 300);
        // The cast truncates toward zero: 180.9 gives 180, and -12.7 gives -12.
        return value;
    }

    /// <summary>
    /// 获取怪物潜力字符串
    /// </summary>
    /// <param name="potential"></param>
    /// <returns></returns>
    public static string GetPetPotential(int potential) {
        string temp = string.Empty;
        // Bounds are inclusive and tested in rising order: negatives land in tier 1, 200 in tier
        // 3, and anything over 294 in tier 7.
        if (potential <= 149) {
            temp = poColor_1 + "平庸";
        } else if (potential <= 194) {
            temp = poColor_2 + "普通";
        } else if (potential <= 229) {
            temp = poColor_3 + "良好";
        } else if (potential <= 259) {
            temp = poColor_4 + "优秀";
        } else if (potential <= 279) {
            temp = poColor_5 + "稀有";
        } else if (potential <= 294) {
            temp = poColor_6 + "极品";
        } else {
            temp = poColor_7 + "传说";
        }
        return temp;
    }
}
