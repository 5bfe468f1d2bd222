namespace DevelopEngine
{
    public enum ESpriteType
    {
        ESpriteType_Pet,
        ESpriteType_Npc
    }
    public enum PLAYERSTATE
    {
        PLAYERSTATE_IDLE,
        PLAYERSTATE_WALK,
        PLAYERSTATE_SPECIAL
    }
}

#region "Market Support
/// <summary>
/// 推广平台枚举 real
/// </summary>
public enum EGameProPlatForm
{
    none = 0,
    XiaoMi = 1,
    pro91 = 2,
    qihu360 = 3,
    appStore = 4,
    wandoujia = 5,
    uc = 6,
    takeMe = 7,
    qihu360_ds = 8,
    shengkongMobile = 9,
    taptap = 10,
    anzhi = 11,
    J100 = 12,
}

/// <summary>
/// 游戏所在平台 real
/// </summary>
public enum EGamePlatForm
{
    pc = 0,
    ios = 1,
    android = 2,
}

/// <summary>
/// UmengGame.Buy tests the literal 2 for gold prices, so EPriceType_Gold must stay 2.
/// </summary>
public enum EPriceType
{
    EPriceType_RMB = 0,
    EPriceType_Diamond = 1,
    EPriceType_Gold = 2,
};

public enum ENewGuidType
{
    ENewGuidType_StartGuid = 0,
    ENewGuidType_Shop = 1,
    ENewGuidType_Pet = 2,
    ENewGuidType_Role = 3,
    ENewGuidType_QuickItem = 4,
    ENewGuidType_None = 5,
}
public enum ENewGuidEventType
{
    /// <summary>
    /// Every member has an explicit number, so moving or inserting members does not change existing
    /// values.
    /// </summary>
    ENewGuidEventType_EnterMainUI = 0,
    ENewGuidEventType_NextStep = 1,
    ENewGuidEVentType_QuickStart = 2,
    ENewGuidEventType_EnterCombat = 3,
    ENewGuidEventType_MoveToTarget = 4,
    ENewGuidEventType_DrawLine = 5,
    ENewGuidEventType_FengCheHold = 6,
    ENewGuidEventType_CiWeiHold = 7,
    ENewGuidEventType_DrawHalfLine = 8,
    ENewGuidEventType_UseItem = 9,
    ENewGuidEventType_HitPlayer = 10,
    ENewGuidEventType_HitOther = 11,
    ENewGuidEventType_CombatFinish = 12,
    ENewGuidEventType_EnterShopUI = 13,
    ENewGuidEventType_EggBuySuccess = 14,
    ENewGuidEventType_EggOk = 15,
    ENewGuidEventType_SuperEggSeePet = 16,
    ENewGuidEventType_EnterPetSelectUI = 17,
    ENewGuidEventType_EnterPetInfoUI = 18,
    ENewGuidEventType_FeedPetSuccess = 19,
    ENewGuidEventType_AddCdSpeedSuccess = 20,
    ENewGuidEventType_EnterRoleUI = 21,
    ENewGuidEventType_IntensifyFinish = 22,
    ENewGuidEventType_EnterSupplementItemUI = 23,
    ENewGuidEventType_EquipSuccess = 24,
    ENewGuidEventType_GuidFinish = 25,
    ENewGuidEventType_TimeEvent = 26,

    ENewGuidEventType_clickSettingInGame = 27,
    ENewGuidEventType_clickYaoGanSwitch = 28,
    ENewGuidEventType_clickSettingInGameClose = 29,
    ENewGuidEventType_clickSettingInHall = 30,
    ENewGuidEventType_clickHelp = 31,
    ENewGuidEventType_clickHelpClose = 32,
    ENewGuidEventType_clickSettingInHallClose = 33,
    ENewGuidEventType_firstInGame = 34,
    ENewGuidEventType_SecondDrawLine = 35,
    ENewGuidEventType_clickSinglePlay = 36, 
}
public enum ENewGuidOtherEventType
{
    ENewGuidOtherEventType_None = 0,
    ENewGuidOtherEventType_CiWeiHuangQuan = 1,
    ENewGuidOtherEventType_WolfHoldFengChe = 2,
    ENewGuidOtherEventType_WolfHoldDiCi = 3,
    ENewGuidOtherEventType_WolfContinueMove = 4,
    ENewGuidOtherEventType_CanSecondDrawLine = 5,
    ENewGuidOtherEventType_CancelSettingCover = 6,
}
public enum EUiGuideType
{
    quickGame = 0,
    yaoganCircle = 1,
    petMpCircle = 2,
    backBtn = 3,
    useItem = 4,
    goBackMainMenu = 5,
    clickShop = 6,
    openEgg1 = 7,
    confirm = 8,
    openEgg2 = 9,
    openEgg3 = 10,
    scanPet = 11,
    clickPet = 12,
    feedPet = 13,
    degraceCD = 14,
    clickMainMenu = 15,
    clickRole = 16,
    clickUpSkill = 17,
    startGame = 18,
    clickEquip = 19,

    clickSettingInGame = 20,
    clickYaoganSetting = 21,
    clickSettingInGameClose = 22,
    clickSettingInHall = 23,
    clickHelp = 24,
    clickHelpClose = 25,
    clickSettingInHallClose = 26,
    clickSingle = 27,
    NULL = 28,
    goToBattle = 29,
}
#endregion

// Register forms: sex as sent (1 female, 2 male, MsgPlatformLogionRet.sex) and area
public enum ESex { female = 1, male = 2 }
public enum EArea { North }
// Captain kinds of PetTemplate.PetType, numbered after EPetAnimalSpecies
public enum CreatureType { CreatureType_HeroCaptain = 6, CreatureType_MysticCaptain, CreatureType_LegendCaptain, CreatureType_EpicCaptain }
// Msg_s2c_UseItemRet.UseRet
public enum ECommaonMsgTyoe { ECT_UseSucceed, ECT_CDLimit, ECT_ExpendLimit }
// NewGuidTemplate.istalking
public enum EIsTalkingGuide { Talking = 1 }

/// <summary>
/// 角色所属阵营
/// </summary>
public enum ECAMP
{
    /// <summary>
    /// A same-named ECAMP with the same members exists in MsgDefine and takes precedence inside
    /// that namespace. Casting between the two keeps its meaning only while the member order
    /// matches.
    /// </summary>
    ECAMP_RED,
    ECAMP_BLUE,
    ECAMP_GREEN,
}

namespace MsgDefine
{
    #region
    /// <summary>
    /// 角色所属阵营 real
    /// </summary>
    public enum ECAMP
    {
        ECAMP_RED,
        ECAMP_BLUE,
        ECAMP_GREEN,

    }
    #endregion
}
namespace Development.Network
{
    /// <summary>
    /// 消息源类型 real
    /// </summary>
    public enum EmsgFrom
    {
        EmsgFrom_Client,    /*!< 客户端 */
        EmsgFrom_Center,    /*!< 中心服务器 */
        EmsgFrom_Db,        /*!< DB服务器 */
        EmsgFrom_Game,      /*!< Game服务器 */
        EmsgFrom_Gate,      /*!< Gate服务器 */
        EmsgFrom_Login,     /*!< Login服务器 */
        EmsgFrom_GlobalDb,

        /// <summary>
        /// EmsgFrom_None takes value 7, one past the last real source.
        /// </summary>
        EmsgFrom_None
    }
}
namespace Development.Network.Tcp
{
    /// <summary>
    /// tcp服务器连接请求返回 real
    /// </summary>
    public enum EConnectRet
    {
        /// <summary>
        /// EConnect_Success is 0, so a default-initialized result reads as success.
        /// </summary>
        EConnect_Success,	/*!< 成功 */	
        EConnect_Fail,		/*!< 失败 */
        EConnect_None,
    }
}

#if UNUSED_DUPLICATE
/// <summary>
/// 手势方向
/// </summary>
public enum MoveDir
{
    left,
    right,
    up,
    down,
}
#endif

public enum ContinuousGesturePhase
{
    None,
    Started,
    Updated,
    Ended
}

public enum GestureRecognitionState
{
    Ready,          /*!< Recognizer is ready to receive input. */
    Started,        /*!< Recognizer has received input. */
    InProgress,     /*!< Recognizer is tracking ongoing input. */
    Failed,         /*!< Recognizer has failed to recognize a valid gesture from the input. */
    Ended,          
    /// <summary>
    /// Recognized is an alias of Ended, so both names share one value. A switch cannot list both as
    /// cases, and ToString may return either name.
    /// </summary>
    Recognized = Ended  /*!< Recognizer has successfully recognized a gesture. */
};

public enum GestureResetMode
{
    Default,
    NextFrame,
    EndOfTouchSequence,
}

namespace AnimationOrTween
{
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward are -1 and +1, so the value can act as a sign for the play
        /// direction.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    }

    public enum DisableCondition
    {
        /// <summary>
        /// These values match Direction: DisableAfterReverse is -1 like Reverse, and
        /// DisableAfterForward is 1 like Forward.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
public enum FingerHoverPhase
{
    /// <summary>
    /// None is 0, so an unset phase reads as None.
    /// </summary>
    None, 
    Enter,
    Exit,
}

public enum FingerMotionPhase
{
    None, 
    Started,
    Updated,
    Ended,
}
public enum EJoyStickType
{
    arrayKey,
    JoyStick,
}
public enum EJoyDir
{
    /// <summary>
    /// Four straight directions come first, then four diagonals, then EJoyDir_M last with value 8.
    /// </summary>
    EJoyDir_L,
    EJoyDir_R,
    EJoyDir_T,
    EJoyDir_B,
    EJoyDir_TL,//左上
    EJoyDir_LB,//左下
    EJoyDir_BR,//右下
    EJoyDir_RT,//右上
    EJoyDir_M
};
public enum ESkillType
{
    ESkillType_Single_Attrack,
    ESkillType_Area_Attrack,
    ESkillType_Line_Attrack,
    ESkillType_Target_Point,
    ESkillType_Track_Attack,
    ESkillType_Obstacle,
    ESkillType_Global_Skill,
    ESkillType_MultiPoint_Skill,
};
public enum ESkillTargetType
{
    ESkillTargetType_Self,
    ESkillTargetType_Enemy
};
public enum ESkillEffectType
{
    ESkillEffect_Immediately,
    ESkillEffect_Trigger
};
public enum ESkillReleaseType
{
    ESkillReleaseType_Auto,
    ESkillReleaseType_Trigger,
};
public enum ERoleSkillType
{
    ERoleSkill_Gold,
    ERoleSkill_Rune,
    ERoleSkill_Will,
    ERoleSkill_Mine,
    ERoleSkill_Piercing,
    ERoleSkill_Hit,
    ERoleSkill_Venom,
    ERoleSkill_Flame,
    ERoleSkill_Ice,
    ERoleSkill_Lightning,
};
public enum EItemUsedType
{
    EItemUsedType_none,
    EItemUsedType_noDraw,
};
public enum EBuffMainType
{
    EBuffMainType_Buff,
    EBuffMainType_DeBuff
};
public enum EItemMainType
{
    EItemMainType_Buff,
    EItemMainType_Material,
    EItemMainType_Bomb,
    EItemMainType_GiftBox,
    EItemMainType_Egg,
    EItemMainType_Box,
    EItemMainType_Other,
};
public enum EItemBoxSubType
{
    EItemBoxSubType_Once,
    EItemBoxSubType_Rand
};
public enum EItemOtherSubType
{
    EItemOtherSubType_Gold,
    EItemOtherSubType_RelieveDebuff,
    EItemOtherSubType_RebornHp,
    EItemOtherSubType_Boxkey,
    EItemOtherSubType_Stone,
}
public enum EBuffTimeType
{
    EBuffTimeType_Once,
    EBuffTimeType_Contiue,
    EBuffTimeType_Perpetual,
    EBuffTimeTYpe_Trriger,
    EBuffTimeTYpe_Interval,
};
public enum EBuffSubType
{
    EBuffSubType_MpSpeed,
    EBuffSubType_MoveSpeed,
    EBuffSubType_DrawSpeed,
    EBuffSubType_AddMp,
    EBuffSubType_Invincible,
    EBuffSubType_Rage,
    EBuffSubType_Gold

};
public enum EDeBuffSubType
{
    EDeBuffSubType_MoveSpeed,
    EDeBuffSubType_DrawSpeed,
    EDeBuffSubType_Hp,
    EDeBuffSubType_Mp,
    EDeBuffSubType_DrawLineInvain,
    EDeBuffSubType_DirReverse,
    EDeBuffSubType_CanNotBreak,
    EDeBuffSubType_CanNotMove,
    EDeBuffSubType_MoveLoseMp
};
public enum ELevelTaskMainType
{
    ELevelTaskMainType_Collection_Gold,  //	//金币收集大于n，n：数值人民币，【s】金币详见下方金币掉落规则
    ELevelTaskMainType_Evaluate,//   //	//评价达到n：s：字母等级等级，{S, A, B, C, D}
    ELevelTaskMainType_Honor,//    //	//荣誉大于n：s：荣誉详见下方个人能力表
    ELevelTaskMainType_Hp,//    //	//不损失/损失少于n血：s：n百分比 0
    ELevelTaskMainType_OpponentHarm,//    //	//概率加倍的道具数量少于n
    ELevelTaskMainType_NpcTotalCount,//    //	//k时条件内物品(包括动物但不包括食物)吃下少于n个：s：近期内存(10秒)中吃下的物品数
    ELevelTaskMainType_NpcTypeCount,//    //	//k时条件内，吃下指定类型(同表1 ELevel.json)的物品少于n个（注意类型不是编号）：s：吃下的指定类型物品数（目前吃下总量）
    ELevelTaskMainType_AreaProportion,//    //	//占领的总绘制面积超过n：s：n代表的百分比（int）
    ELevelTaskMainType_Time,//    //	//10秒内
};




public enum EMatchType
{
    EmatchType_Match,
    EmatchType_Challenge,
	EmatchType_Combat,
    /// <summary>
    /// EMatchType_Max is 3, the count of the members before it.
    /// </summary>
    EMatchType_Max,
}
public static class GameEffectNames
{
    public const string SmallAnimalDead = "XiaodongwuSiwang";
    public const string RoleDead = "juese_siwang";
    public const string RoleReBorn = "mubei_01";
    public const string ItemDefence = "CFX3_MagicAura_A"; 
    public const string SleepEffect = "STATUS_Sleep";

    public const string elemDisAppear = "buff_xiaoshi_01";
    public const string munaiyiChusheng = "";
    public const string munaiyiShifa = "";
    public const string munaiyiSiwang = "";

    public const string IceTrap = "IceTrap";//冰冻陷阱
    public const string TriggeredIceTrap = "TriggeredIceTrap";
    public const string Unabomber = "Unabomber";//大炸弹
    public const string BombExplosion = "Explosion";

    public const string Shanzhu = "buff_shanzhu";
    public const string Caomei = "buff_caomei";
    public const string Lajiao = "buff_lajiao";
    public const string Yingtao = "buff_yingtao";
    public const string Yangcong = "buff_yangcong";
    public const string MoGU = "zhihuanmogu";

    public const string RShanzhu = "buff_shanzhu_R";
    public const string RCaomei = "buff_caomei_R";
    public const string RLajiao = "buff_lajiao_R";
    public const string RYingtao = "buff_yingtao_R";
    public const string RYangcong = "buff_yangcong_R";
}

public enum EAI_STATE
{
	EAI_STATE_Idle,
	EAI_STATE_Free_Move,
	EAI_STATE_Area_Free_Move,
	EAI_STATE_Free_Follow,
	EAI_STATE_Rest,
	EAI_STATE_Attrack,
	/// <summary>
	/// EAI_STATE_Max is 6, the number of states before it.
	/// </summary>
	EAI_STATE_Max,
}


// 好友消息类型
public enum EChatMsgType
{
	EChatMsgType_World,
	EChatMsgType_Private,
	EChatMsgType_System,
	EChatMsgType_InGame,
	/// <summary>
	/// EChatMsgType_Max is 4, the number of message types before it.
	/// </summary>
	EChatMsgType_Max,
}
// 个人能力字段类型
public enum EGeneralAttrType
{
	EGeneralAttrType_None,
}

public enum EItemTargetType
{
    EItemTargetType_Self,
    EItemTargetType_Enemy
};

public enum ENpcType
{
    ENpcType_Builidng,
    ENpcType_Item,
    ENpcType_Magic,
    ENpcType_Animal,
    ENPCType_Share,
    /// <summary>
    /// ENpcMainType_Max is 5, the number of types before it.
    /// </summary>
    ENpcMainType_Max,
};

public enum EPetAnimalSpecies
{
	EPetAnimalSpecies_Snail,
	EPetAnimalSpecies_Hamsters,
	EPetAnimalSpecies_Cat,
	EPetAnimalSpecies_Rabbit,
	EPetAnimalSpecies_Bear,
	EPetAnimalSpecies_Wolf,
	/// <summary>
	/// EPetAnimalSpecies_Max is 6, the number of species before it.
	/// </summary>
	EPetAnimalSpecies_Max,
};

// 物品副表中，能力字段类型
public enum EHideAttrType
{
	EHideAttrType_None,
}
public enum EUIBusyType
{
	/// <summary>
	/// The level rises with the value: 0 shows no notice, 1 is ordinary and 2 is important.
	/// </summary>
	NO_NOTICE = 0,
	ONE_NOTICE,		// 一般级别 出现网络连接风火轮
	TWO_NOTICE,		// 重要级别	只能发非常重要的命令，例如退出游戏
}

public enum ENetMainTabType
{
	ENetMainTabType_RandList,
	ENetMainTabType_Friend,
}

#if UNUSED_DUPLICATE
public enum EFighterType
{
    EFighterType_NetWork,
    EFighterType_NewGuid,
    EFighterType_Transcript,
}
#endif

public enum EFoodType
{
    EFoodType_UpgradeLevel,
    EFoodType_UpgradeStar
}

public enum EDItem_inHallType
{
	/// <summary>
	/// Numbering starts at 1, so a zero-initialized field holds no named member.
	/// </summary>
	allRankItem = 1,
	friendRankItem = 2,
}

public enum EShopMainType
{
	normal,
	charge,
}
public enum EShopShowType
{
	Egg,
	Hot,
	Gain,
	Recover,
	BuyGold,
	BuyDiamond,
}
// 物品兑换真实货币的状态类型
public enum ETradeState
{
    /// <summary>
    /// ETradeState_UnPay is 0, so a new trade reads as unpaid by default.
    /// </summary>
    ETradeState_UnPay,
    ETradeState_PayFail,
    ETradeState_PaySuccess
}

public enum EUserTypeToMine
{
    /// <summary>
    /// Numbering starts at 1, so a zero-initialized field holds no named member.
    /// </summary>
    mySelf = 1,
    isFriend = 2,
    isNotFirend = 3,
}
// 服务器选择状态类型
public enum ERegion_serverState
{
    /// <summary>
    /// Numbering starts at 1, so a zero-initialized field holds no named member.
    /// </summary>
    recommend = 1,
    hot = 2,
    maintain = 3,
}

public enum EMailMsgType
{
    system,
    friend,
}

public enum EMsgItemType
{
    other,
    mine,
    system,
    personal,
}
public enum EChatTabType
{
    world,
    priv,
}

public enum EDayAwardState
{
    /// <summary>
    /// awarded is 0, so a default-initialized state reads as already awarded.
    /// </summary>
    awarded,
    canAward,
    cantAward,
}
public enum EDayAwardType
{
    normal,
    gold,
    diamond,
}
public enum EAwardType
{
    EAwardType_Gold,
    EAwardType_Stone,
    EAwardType_Exp,
    EAwardType_Honor,
    EAwardType_Item,
    EAwardType_Pet,
	EAwardType_ShareScore,
}
public enum EPetFunctionType
{
    EPetFunctionType_Fighter,
    EPetFunctionType_Material
}
public enum EPetCombatType
{
    EPetCombat_Combat,
    EPetCombat_Material,
}
public enum EPetSkillType
{
	EPetSkill_GoldAddition,         //# 宠物技能金币加成
	EPetSkill_MpSpeedAddition,      //# 宠物技能神力加成

	EPetSkill_PiercingHurtReduction,    //# 刺伤伤害减免
	EPetSkill_HitHurtReduction,         // #撞击伤害减免
	EPetSkill_VenomHurtReduction,       // #毒伤害减免
	EPetSkill_IceHurtReduction,         // #冰伤害减免
	EPetSkill_LightningHurtReduction,   // #雷伤害减免
	EPetSkill_FlameHurtReduction,       // #火伤害减免

	/// <summary>
	/// EPetSkill_MaxPetSkill is 8, because two bonus skills and six damage reductions come before
	/// it.
	/// </summary>
	EPetSkill_MaxPetSkill
}
#if UNUSED_DUPLICATE
public enum EPowerType
{
    /// <summary>
    /// Names are one above their values: one is 0 and six is 5.
    /// </summary>
    one,
    two,
    three,
    four,
    five,
    six,
}
#endif
public enum ESymbolType
{
	ESymbolType_Plus,
	ESymbolType_Minus,
	/// <summary>
	/// ESymbolType_None is 2, not 0, so a default-initialized symbol is Plus.
	/// </summary>
	ESymbolType_None,
}

#if UNUSED_DUPLICATE
internal enum EspSubState
{
	upAlpha,
	downAlpha,
	stop,
}
public enum EspMainState
{
	show,
	wait,
	end,
	sleep,
}
#endif
internal enum EiphoneScreenType
{
	/// <summary>
	/// Numbering starts at 1, so a zero-initialized field holds no named member.
	/// </summary>
	wide = 1,
	middle = 2,
	narrow = 3,
}
#if UNUSED_DUPLICATE
public enum Dir
{
	portrait,
	landscape,
}
#endif
