using UnityEngine;
using MsgDefine;
using Development;

#if UNUSED_DUPLICATE
// 阵营ID
public enum ECAMP
{
    ECAMP_BLUE = 1,         // 蓝阵营
    ECAMP_RED = 2,          // 红阵营
    ECAMP_MAX = 3                // 边界
};
#endif

// 战斗类型
public enum EFighterType
{
    EFighterType_Rival      = 0,     // 实时对战
    EFighterType_NewGuid    = 1,     // 新手引导
    EFighterType_Transcript = 2,     // 副本战斗
    EFighterType_playbox,

    // 数目
    EFighterType_Max
};

#if UNUSED_DUPLICATE
// 匹配类型
public enum EMatchType
{
    EMatchType_Quick        = 1,    // 快速匹配        
    EmatchType_Challenge    = 2,    // 好友挑战
    EMatchType_Max                    // 边界
};
#endif

/// <summary>
/// Static state for the current battle and challenge, with one of each at a time.
/// </summary>
public class FighterManager
{
    public static Fighter CurrFighter;
    public static GameChallenge CurrChallenge;
    /// <summary>
    /// 0 means there is no challenge target.
    /// </summary>
    public static uint CurrChallengeTarget = 0;
	public static bool IsCountdown =  false;		//是否显示战斗开始倒计时
    #region 属性
    /// <summary>
    /// EMatchType_Max marks that no match is in progress.
    /// </summary>
    public static EMatchType MatchType = EMatchType.EMatchType_Max;
	public static bool IsShieldChallenge = false;		//是否开启屏蔽挑战
    #endregion

    #region  方法



    public static void CreateFighter(EFighterType type, int id = 0, Msg_s2c_CombatInfo info = null)
    {
        // Any other type leaves CurrFighter unchanged.
        if (type == EFighterType.EFighterType_Rival)
        {
            CurrFighter  = new GameFighter(type, info);
        }
        else if (type == EFighterType.EFighterType_NewGuid)
        {
            CurrFighter = new GuideFighter(type,id);
        }
        else if (type == EFighterType.EFighterType_Transcript)
        {
            CurrFighter = new NativeFighter(type, id);
        }
    }

    public static void CancelFighter()
    {
        CurrFighter = null;
        MatchType = EMatchType.EMatchType_Max;
    }

    //收到响应挑战
    public static void ResponseCreateChallenge(Msg_s2c_ResponseCanChallenge msg)
    {
        // Replaces any earlier challenge without cancelling it.
        CurrChallenge = new GameChallenge(msg);
    }

    //收到挑战
    public static void RequstCreateCallenge(Msg_s2c_RequstChallenge msg)
    {
        CurrChallenge = new GameChallenge(msg);

    }

    /// <summary>
    /// Only local state is cleared; nothing is sent to the server.
    /// </summary>
    public static void CancleChallenge()
    {
        CurrChallenge = null;
        MatchType = EMatchType.EMatchType_Max;
        CurrChallengeTarget = 0;
    }

    // On GUI
    public static void ClientCancleChallenge()
    {
        if (CurrChallenge != null)
        {
            CurrChallenge.CancleChallenge();
        }
    }

    // 取消战斗发送信息
    public static void ClientCancleCombat()
    {
        // Throws when there is no current fighter.
        CurrFighter.CancelCombat();
    }

    // 战斗逃跑
    public static void FleeCombat()
    {
    }
    #endregion



}
