using UnityEngine;
using System;
using DevelopEngine;

/// <summary>
/// 游戏声音相关名称
/// </summary>
public class GameSoundNames
{
    /// <summary>
    /// 战斗胜利声音　win1　data0　data1
    /// </summary>
    public static string battleWin = "battlewin";
    /// <summary>
    /// 战斗失败声音　
    /// </summary>
    public static string battleLose = "gamefailed";

    /// <summary>
    /// 绘图声音
    /// </summary>
    public static string drawing = "drawing";

    /// <summary>
    /// 消息来声音
    /// </summary>
    public static string messageCome = "massage";

    /// <summary>
    /// 物品装备声音
    /// </summary>
    public static string equipUp = "equipadd";

    /// <summary>
    /// 物品卸载声音
    /// </summary>
    public static string equipDown = "equipremove";

    /// <summary>
    /// 购买成功的声音
    /// </summary>
    public static string buy = "buySound";
    /// <summary>
    /// 按钮按下的声音
    /// </summary>
    public static string normalButton = "buttondown";

    /// <summary>
    /// 战斗背景声音
    /// </summary>
    public static string battleBack = "gamebackMusic";
    /// <summary>
    /// 登陆背景声音
    /// </summary>
    public static string loginBack = "login";
    /// <summary>
    /// 主界面主题声音
    /// </summary>
    public static string mainBackGround = "uibackMusic";

    /// <summary>
    /// Name for the shop screen's background music. These names are static fields, not constants,
    /// so any code can reassign them at run time.
    /// </summary>
    public static string shopBackGround = "uishopMusic";
}


/// <summary>
/// 游戏数据列表
/// </summary>
public class GameTables
{
    /// <summary>
    /// Every table here stays null until assigned; reading a field earlier throws on first member
    /// access.
    /// </summary>
    public static PetResolveTable petResolveTable = null;//宠物分解表

    public static PetSkillTable petSkillTable;//宠物绘图类型表
	public static PetStarTable petStarTable;//宠物星级上限表
	public static PetStarUpTable petStarUpTable;//宠物星级上限引导表
	public static PetTable petTable;//宠物表
	public static RoleLevelTable roleLevelTable;//人物等级表
	public static RoleTable roleTable;//人物表
	public static RoleSkillLevelTable roleSkillLevelTable;//人物技能表
	public static RoleSkillTable roleSkillTable;//人物技能类型表
	public static BuffTable buffTable;//增益/DeBuff表
	public static EvaluateTable evaluateTable;//评价表
	public static LevelTable levelTable;//关卡表
	public static LevelNpcTable levelNpcTable;//关卡NPC表
    public static LevelTaskTable levelTaskTable;//关卡任务表
	public static NpcTable npcTable;//npc表
	public static SkillTable npcSkillTable;//NPC技能表
	public static ShopTable shopTable;//商城表
    public static HelpTable helpTable;//帮组表
    public static ItemTable itemTable;//道具表
    public static NewGuidTable guidTable;//新手引导表
    public static UITransTable uitransTable;//UI坐标变换表
    public static EmotionTable emotionTable;//表情表
    public static TaskTable taskTable;//任务表
    public static LuckyDrawTable luckyDrawTable;//幸运大转盘表
    public static SensitiveWordsTable sensitiveWordsTable;//屏蔽字表

    /// <summary>
    /// 得到相应怪兽编辑回放的关卡ID
    /// </summary>
    /// <param name="targetTem">Target tem.</param>
    public static int getLevelGuideTranscriptIndex(LevelTemplate targetTem)
    {
        // Stays 0 when targetTem is not among the guide levels, so 0 means not found.
        int targetIndex = 0;
        //找到所有的剧情关卡
        System.Collections.Generic.List<LevelTemplate> guideLevelTemList = new System.Collections.Generic.List<LevelTemplate>();
        // Scans Datas directly, so levelTable must be assigned but need not be initialized.
        foreach (LevelTemplate item in GameTables.levelTable.Datas)
        {
            if (item.LevelSubType == (int)LevelTemplate.ELevelSubType.newGuideTranscript)
            {
                guideLevelTemList.Add(item);
            }
            
            
        }

        //从小到大排序
        guideLevelTemList.Sort(RankListRule);


        // The index is 1-based: the lowest ShowPriority gives 1. List.Sort is unstable, so rows
        // with equal ShowPriority may swap positions.
        for (int i = 0; i < guideLevelTemList.Count; i++)
        {
            if (guideLevelTemList[i].ID == targetTem.ID)
            {
                targetIndex = i + 1;
            }
        }

        return targetIndex;

    }

    //排序规则（从低到高）
    public  static int RankListRule(LevelTemplate a, LevelTemplate b)
    {
        // Orders guide levels by ShowPriority, lowest first, for List.Sort.
        if (a.ShowPriority > b.ShowPriority)
            return 1;
        if (a.ShowPriority < b.ShowPriority)
            return -1;
        else if (a.ShowPriority == b.ShowPriority)
            return 0;
        else
            return a.ShowPriority - b.ShowPriority;
    }
}
