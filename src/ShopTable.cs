using UnityEngine;
using System;
using DevelopEngine;

/// <summary>
/// 商城表
/// </summary>
[Serializable]
public class ShopTemplate : BaseData
{ 
    /// <summary>
    /// 展现类别 0 彩蛋 1 热卖 2 获得 3 补充 4 金币获取 5 支付
    /// </summary>
    public int ShowType;

    /// <summary>
    /// 价格类型
    /// </summary>
    public int PriceType;

    /// <summary>
    /// 价格
    /// </summary>
    public int Price;

    public int MoneyValue;

    /// <summary>
    /// 限购数量,每天可以购买的数量
    /// </summary>
    public int FreeCount;

    /// <summary>
    /// 每天限购数量
    /// </summary>
    public int IsOnlyCd = 0;

    /// <summary>
    /// 冷却次数
    /// </summary>
    public int Cd;

    /// <summary>
    /// 购买是否装备的道具
    /// </summary>
    public int IsEquipment;

    /// <summary>
    /// 购买是否直接使用
    /// </summary>
    public int IsBuyUse;


    /// <summary>
    /// Private to ShopTemplate, so only its own members can use this enum; PriceType itself is a
    /// plain int.
    /// </summary>
    private enum EPriceType
    {
        /// <summary>
        /// Explicit values fix the numbers stored in table rows; reordering the members keeps them,
        /// renumbering them does not.
        /// </summary>
        EPriceType_RMB = 0,
        EPriceType_Stone = 1,
        EPriceType_Gold = 2,
    }

    /// <summary>
    /// Private like EPriceType; its values 0 to 5 follow the order listed on ShowType.
    /// </summary>
    private enum EShopShowType
    {
        EShopShowType_Egg = 0,
        EShopShowType_Hot = 1,
        EShopShowType_Gain = 2,
        EShopShowType_Regain = 3,
        EShopShowType_Gold = 4,
        EShopShowType_Pay = 5,
    }

    /// <summary>
    /// 是否下架
    /// </summary>
    public int IsPutAway=0;

    /// <summary>
    /// 折扣多少 
    /// </summary>
    public float Discount;

    /// <summary>
    /// 折扣商品星期(每周几)
    /// </summary>
    public string DiscountWeekOfDays = "none";

    /// <summary>
    /// 下架商品星期
    /// </summary>
    public string PutawayWeekOfDays = "none";

	/// <summary>
	/// 对应道具Id
	/// </summary>
	public int ItemId;

	/// <summary>
	/// 赠送道具Id
	/// </summary>
	public int PresentItemid;

    /// <summary>
    /// 一米币能买多少钻石
    /// </summary>
    public int Mulriple;
	/// <summary>
	/// icon
	/// </summary>
	public string IcoName = "none";
	public string FavorableIcoName = "none";
	/// <summary>
	/// 如果是宠物商店才有效果
	/// </summary>
	public string eggContent = "none" ;
	/// <summary>
	/// 如果是宠物商店才有效果
	/// </summary>
	public string eggLeastLevel = "none" ;

    /// <summary>
    /// 碎片的背景图标
    /// </summary>
    public string itemBackIconName = "none";

    /// <summary>
    /// 商品文字提示
    /// </summary>
    public string remarkDes = "none";

	//VIP回购
	public int NewItemId;//赠送的物品ID
	public int FirstPayPresentStone;//你赠送的物品（仅当ShowType为4的时候）
	public int EveryBuyCount;//你每次购买的数量 
	public int GiveCount;//我给你的数量
	public int MapShopId;//商店ID
	public int uiPrepareUiPriority;

}

/// <summary>
/// Empty subclass of DataForm&lt;ShopTemplate&gt;; a concrete type is what Unity can keep as a
/// ScriptableObject asset, which a generic class cannot be.
/// </summary>
public class ShopTable : DataForm<ShopTemplate>
{
}

/// <summary>
/// Buff表
/// </summary>
 [Serializable]
public class BuffTemplate : BaseData
{
	/// <summary>
	/// buff主类型
	/// </summary>
	public int BuffMainType;

	/// <summary>
	/// buff子类型
	/// </summary>
	public int BuffSubType;

	/// <summary>
	/// buff时间类型
	/// </summary>
	public int BuffTimeType;

	/// <summary>
	/// Buff图标
	/// </summary>
	public string BuffIcoName = "none";

	/// <summary>
	/// Buff特效
	/// </summary>
	public string BuffEffectName = "none";
    /// <summary>
    /// Buff特效文字
    /// </summary>
    public string BuffEffectPosName = "none";
    public string buffSound = "none";

    /// <summary>
    /// 间隔时间
    /// </summary>
    public float IntervalTime;

	/// <summary>
	/// 模型缩放
	/// </summary>
	public int ModelScale;

    /// <summary>
    /// 对应的tip道具Id
    /// </summary>
    public string TipPropsId = "none" ;

    /// <summary>
    /// 显示文字内容
    /// </summary>
    public string BuffNotice = "none";
    /// <summary>
    /// 是否显示文字
    /// </summary>
    public int IsText = 0;
    public int RoleAtrrId;
    public int PetAtrrId;
   
}

/// <summary>
/// BUFF表
/// </summary>
public class BuffTable : DataForm<BuffTemplate>
{
}


/// <summary>
/// 评价表
/// </summary>
 [Serializable]
public class EvaluateTemplate : BaseData
{
	/// <summary>
	/// 最小分数
	/// </summary>
	public int MinSocre;

	/// <summary>
	/// 最大分数
	/// </summary>
	public int MaxSocre;
	
	/// <summary>
	/// 获得经验系数
	/// </summary>
	public float ExpParam;

	/// <summary>
	/// 获得荣耀系数
	/// </summary>
	public float HonorParam;

	/// <summary>
	/// 获得金币系数
	/// </summary>
	public float GoldParam;

    /// <summary>
    /// 随机道具个数
    /// </summary>
    public int ItemRandCount;

    /// <summary>
    /// 奖励道具ID
    /// </summary>
    public string ItemIds = "none";
}
/// <summary>
/// Each row gives a MinSocre to MaxSocre band; this class adds no lookup by score and no check that
/// bands are ordered or non-overlapping.
/// </summary>
public class EvaluateTable : DataForm<EvaluateTemplate>
{
}




/// <summary>
/// 关卡NPC表
/// </summary>
 [Serializable]
public class LevelNpcTemplate : BaseData
{
	/// <summary>
	/// 关卡ID
	/// </summary>
	public int LevelId ;

	/// <summary>
	/// NPCID
	/// </summary>
	public int NpcId ;

	/// <summary>
	/// NPC位置
	/// </summary>
	public string NpcPositions = "none";


	/// <summary>
	/// NPC默认朝向
	/// </summary>
	public string NpcDir = "none";


	/// <summary>
	/// NPC技能等级
	/// </summary>
	public int NpcSkillLevel ;
}

/// <summary>
/// Only the row ID is indexed, so finding the NPC rows of one LevelId means scanning Datas.
/// </summary>
public class LevelNpcTable : DataForm<LevelNpcTemplate>
{
}


/// <summary>
/// 关卡表
/// </summary>
 [Serializable]
public class LevelTemplate : BaseData
{
    /// <summary>
    /// LevelSubType holds these values as an int. GameTables.getLevelGuideTranscriptIndex counts
    /// only rows equal to newGuideTranscript.
    /// </summary>
    public enum ELevelSubType
    {
        normalTranscript = 0,//普通关卡
        newGuideTranscript = 1,//引导关卡
    }

	/// <summary>
	/// 主场景名字
	/// </summary>
	public string LevelScenceName = "none" ;
 /// <summary>
 /// 红蓝线的高 
 /// </summary>
	public float LineHeight = 0;
    /// <summary>
    /// 是否是剧情关卡（影响Exp和Gold计算）
    /// </summary>
    public int IsTranscript;

    /// <summary>
    /// // 0普通关卡， 1 引导关卡 对应ELevelSubType
    /// </summary>
    public int LevelSubType;

    public int RoleLevelMin = 0;
    
    public int RoleLevelMax;
	/// <summary>
	/// 轨迹点
	/// </summary>
	public string Lines = "none" ;
	/// <summary>
	/// 红方出生点
	/// </summary>
	public string RedBornPos = "none" ;
	/// <summary>
	/// 蓝方出生点
	/// </summary>
	public string BlueBornPos = "none" ;
	/// <summary>
	/// 俯视相机位置
	/// </summary>
	public string CameraFirstPos = "none" ;

    /// <summary>
    /// 俯视相机旋转
    /// </summary>
    public string CameraFirstRotaion = "none" ;
    /// <summary>
    /// 俯视相机高度
    /// </summary>
    public float CameraFirstHeight = 0;
    /// <summary>
    /// 俯视相机角度
    /// </summary>
    public float CameraFirstAngle = 0;

	/// <summary>
	/// 平视相机位置
	/// </summary>
	public string CameraSecondPos = "none" ;

	/// <summary>
	/// 平视相机角度
	/// </summary>
	public string CameraSecondRotation = "none" ;
	

	/// <summary>
	/// 红方怪兽能量消耗定义
	/// </summary>
	public  float MpConsumeParam = 0;

	/// <summary>
	/// 能量条总值
	/// </summary>
	public int MaxPower = 0 ;

	/// <summary>
	/// 体力消耗参数，每一章节不同
	/// </summary>
	public float PowerRiseCoefficient = 0;

    /// <summary>
    /// 红方怪兽出生朝向
    /// </summary>
    public float RedBornRotationY = 0;

	/// <summary>
	/// 蓝方怪兽出生朝向
	/// </summary>
    public float BlueBornRotationY = 0 ;

    public string GridStartPos = "none";

    public float CameraLeft = 0;

    public float CameraRight = 0;

    public float CameraTop = 0;

    public float CameraBottom = 0;

    /// <summary>
    /// 方格子大小
    /// </summary>
    public int OneGridSize = 0;

    /// <summary>
    /// 方格末端坐标(结束坐标)
    /// </summary>
    public string GridEndPos = "none";

    /// <summary>
    /// 长按持续掉血参数
    /// </summary>
    public float IsHoldReduceHp = 0;

    /// <summary>
    /// 黄金总数
    /// </summary>
    public int GoldTotalCount = 0;

    /// <summary>
    /// 红色轨迹名字
    /// </summary>
    public string redLineName = "none";
    /// <summary>
    /// 蓝色轨迹名字
    /// </summary>
    public string blueLineName = "none";
    /// <summary>
    /// 绿色轨迹名字
    /// </summary>
    public string greenLineName = "none";

    /// <summary>
    /// 引导关介绍
    /// </summary>
    public string guideDescription = "none";

    /// <summary>
    /// 每个引导关卡的出场怪兽
    /// </summary>
    public string guideNpcTemIds = "none";

    /// <summary>
    /// 对于玩家成功后开放的任务ID（没有为0）
    /// </summary>
    public int taskId;

    /// <summary>
    /// 引导关卡顺序
    /// </summary>
    public int ShowPriority;
}

/// <summary>
/// getLevelGuideTranscriptIndex walks this table's Datas in array order rather than using the ID
/// lookup.
/// </summary>
public class LevelTable : DataForm<LevelTemplate>
{
}

/// <summary>
/// 关卡任务
/// </summary>
 [Serializable]
public class LevelTaskTemplate : BaseData
{
    /// <summary>
    /// 回合任务主类型  
    /// </summary>
    public int LevelTaskMainType;

    /// <summary>
    /// 回合任务类型  
    /// </summary>
    public int LevelTaskSubType;

    /// <summary>
    /// 回合任务完成条件 
    /// </summary>
    public float FinishCondition;

    /// <summary>
    /// 关卡任务奖励方式 
    /// </summary>
    public int AwardType;

    /// <summary>
    /// 奖励数量 
    /// </summary>
    public int AwardValue;

    /// <summary>
    /// 是否随机奖励
    /// </summary>
    public int AwardRandCount;

    /// <summary>
    /// 随机怪兽ID
    /// </summary>
    public int AwardRandIds;

    /// <summary>
    /// 多人关副本结算奖励所要完成的任务
    /// </summary>
    public int isCopyTask;

    /// <summary>
    /// 多人关副本任务奖励万分比
    /// </summary>
    public string copyAward = "none";

}

/// <summary>
/// Concrete ScriptableObject type for LevelTaskTemplate rows; lookups come from DataForm.
/// </summary>
public class LevelTaskTable : DataForm<LevelTaskTemplate>
{
}

/// <summary>
/// NPC表
/// </summary>
public class NpcScriptNames
{
    /// <summary>
    /// Being const, these values are fixed at compile time and can be switch case labels. Any
    /// comparison sees only the text, so a member can be renamed without changing behavior but a
    /// value cannot.
    /// </summary>
    public const string Windmill = "FengChe"; //风车
    public const string Rune = "FuWen";//符文
    public const string Mine = "KuangJing";//矿井
    public const string FlyShoes = "XiaoFeiXie";//小飞鞋
    public const string IcoWall = "BingQiang";//冰墙
    public const string Pepper = "FengNuDeLaJiao"; //风怒的辣椒
    public const string Onion = "FengNuDeYangCong";//风怒的洋葱
    public const string Mushroom = "ZhiHuanMoGu";//治愈蘑菇
    public const string Worm = "DuMuChong";//毒木虫
    public const string Orangutan = "XingXingTouShou";//星猩偷手
    public const string SoilWall = "TuQiang";//土墙
    public const string Trap = "XianJing";//陷阱
    public const string Box = "BaoXiang"; //宝箱
    public const string GreenSmallPerson = "LvXiaoRen";//绿小人
    public const string Peas = "DouDou";//豆豆
    public const string Zombie = "JiangShi";//僵尸
    public const string PoisonMushRoom = "DuGu";//毒菇
    public const string Hedgehog = "CiWei"; //刺猬
    public const string FireWall = "HuoQiang";//火墙
    public const string FallingStone = "YunShi";//陨石
    public const string IceBolt = "HanBingJian";//寒冰箭
    public const string Spikeweed = "DiCi";//地刺
    public const string Lightning = "ShanDian";//闪电
    public const string Gold = "JinBi"; //金币
    public const string FireTotem = "FireTotem";//火焰图腾
    public const string IceTotem = "IceTotem";//寒冰图腾
    public const string FightingTotem = "FightingTotem";//魔力图腾
    public const string EarthTotem = "EarthTotem";//大地图腾

}
/// <summary>
/// One row per NPC; NpcType, listed 0 to 5 above, is a plain int, so a row outside that range
/// matches no listed kind.
/// </summary>
[Serializable]
public class NpcTemplate : BaseData
{
    /// <summary>
    /// 0:光环类，1.补给类. 2.障碍类，3.机关类，4.法术，5 怪兽图腾
    /// </summary>
    public int NpcType;

    /// <summary>
    /// 光环是否区分阵营   (排斥类，0不区分，1 区分)
    /// </summary>
    public int IsDifferentiateCamp;

    /// <summary>
    /// 光环是否换阵营
    /// </summary>
    public int IsSwichCamp;

    /// <summary>
    /// 需要怪兽能量
    /// </summary>
    public float NeedPower;


    /// <summary>
    /// 仇恨切换时间 
    /// </summary>
    public float SwitchTime;

    /// <summary>
    /// 作用范围 
    /// </summary>
    public float WarArea;

    /// <summary>
    /// 物品移动速度
    /// </summary>
    public float Speed;

    /// <summary>
    /// 追踪速度
    /// </summary>
    public float FollowSpeed;

    /// <summary>
    /// 检查时间 
    /// </summary>
    public float CheckTime;

    /// <summary>
    /// 技能释放CD 
    /// </summary>
    public float CD;

    /// <summary>
    /// 持续时间 
    /// </summary>
    public float ContinueTime;

    /// <summary>
    /// 道具Id 物品道具表
    /// </summary>
    public int ItemId;

    /// <summary>
    /// 光环NPC类型,1 增益出生点光环,2 增益出生点周边光环,3 增 益队伍光环， 4 减益地方队伍光环,5 减益全体光环
    /// </summary>
    public int AureoleType;

    /// <summary>
    /// 施放技能的类型 （0 玩家操作，1 自动 ，2 AI）,针对法术
    /// </summary>
    public int ReleaseSkillType;

    /// <summary>
    /// 技能ID 
    /// </summary>
    public int SkillID;

    /// <summary>
    /// 释放技能位置
    /// </summary>
	public string SkillReleasePos = "none" ;

	/// <summary>
	/// 模型名字
	/// </summary>
	public string MainModelName = "none" ;

	/// <summary>
	/// 特效名字
	/// </summary>
	public string MainEffectName = "none";
    /// <summary>
    /// 特效位置向量
    /// </summary>
    public string MainEffectPointName = "none";

	/// <summary>
	/// 光环模型名字
	/// </summary>
	public string AureoModelName = "none";

	/// <summary>
	/// 光环作用
	/// </summary>
    public string AureolePosName = "none";

	/// <summary>
	/// 逻辑脚本名字
	/// </summary>
	public string ScriptName = "none";

	/// <summary>
	/// 冷却 icon
	/// </summary>
	public string CombatIcoName = "none";


    /// <summary>
    /// 角色属性Id
    /// </summary>
    public int RoleAttrId;


    /// <summary>
    /// 攻击声音
    /// </summary>
    public string AttackSound = "none" ;

    /// <summary>
    /// 命中声音
    /// </summary>
    public string BulletHitSound = "none";

    /// <summary>
    /// 点击显示提示
    /// </summary>
    public string CircleNpcTips = "none" ;
}
/// <summary>
/// Row lookup by ID comes from DataForm, which must be initialized first.
/// </summary>
public  class NpcTable : DataForm<NpcTemplate>
{

}
/// <summary>
/// NPC技能表
/// </summary>
[Serializable]
public class SkillTemplate : BaseData
{
    /// <summary>
    /// 技能类型：0 区域bomb 1 连锁效应 
    /// </summary>
    public int SkillType;

    /// <summary>
    /// 技能效果类型： 0 增益，1 减益
    /// </summary>
    public int SkillEffectType;

    /// <summary>
    /// 技能目标类型：0 给自己 1 给自己阵营  2 给敌方阵营 3 给所有
    /// </summary>
    public int SkillTargetType ;


    /// <summary>
    /// 技能效果持续时间 
    /// </summary>
    public string EffectContinueTimes = "none";


    /// <summary>
    /// 技能效果值 
    /// </summary>
    public string EffectValues = "none"; 


    /// <summary>
    /// CD时间 
    /// </summary>
    public float CD;


    /// <summary>
    /// 作用距离(范围)
    /// </summary>
    public float ReleaseDistance;


    /// <summary>
    /// 作用范围Guid 释放点半径 /// 范围，减益技能时候：30，增益：200
    /// </summary>
    public float AreaRadius;


    /// <summary>
    /// 技能持续时间秒
    /// </summary>
    public float SkillContinueTime;


    /// <summary>
    /// 技能影响次数 
    /// </summary>
    public float ReleaseCount;


    /// <summary>
    /// 技能特效名字
    /// </summary>
	public string SkillEffectName = "none";

	/// <summary>
	/// 施放后产生的技能效果
	/// </summary>
	public string OtherSkillEffectName = "none";

	/// <summary>
	/// 技能Buff作用Id列表
	/// </summary>
	public string SkillBuffIds = "none";

    /// <summary>
    /// 技能飞行速度
    /// </summary>
    public float FlySpeed;

	/// <summary>
	/// 技能施放时候尽量要准确的朝向目标物体Transform名字
	/// </summary>
	public string AttackTargetEffectName = "none" ;

    /// <summary>
    /// 技能施放夹角角度
    /// </summary>
    public float ReleaseAngle;

}


/// <summary>
/// GameTables keeps an instance of this type as npcSkillTable.
/// </summary>
public class SkillTable : DataForm<SkillTemplate>
{
}


/// <summary>
/// 幸运大转盘表
/// </summary>
[Serializable]
public class LuckyDrawTemplate : BaseData
{
    /// <summary>
    /// 显示图片名称
    /// </summary>
    public string ShowTexture = "none";

    /// <summary>
    /// 是否是大奖
    /// </summary>
    public int IsGood;

	/// <summary>
	/// 物品显示区域范围最小值
	/// </summary>
	public int MinRegion ;

	/// <summary>
	/// 物品显示区域范围最大值
	/// </summary>
	public int MaxRegion ;

    /// <summary>
    /// 奖励类型
    /// </summary>
    public int AwardType;

    /// <summary>
    /// 奖赏数量 
    /// </summary>
    public int AwardValue;

    /// <summary>
    /// 随机奖励几件
    /// </summary>
    public int AwardRandCount;

    /// <summary>
    /// “1|001102，2|002103”， 1代表1件，金币为非道具表里，随机抽取1件的逻辑为：随机数取10000的余数，与该随机怪兽数量比较，找到就行。
    /// </summary>
    public string AwardRandIds = "none";
}

/// <summary>
/// AwardRandIds stays raw text here; nothing in this class splits or validates it.
/// </summary>
public class LuckyDrawTable : DataForm<LuckyDrawTemplate>
{

}

/// <summary>
/// 新手引导表
/// </summary>

[Serializable]
public class NewGuidTemplate : BaseData
{
    /// <summary>
    /// Initialize only rejects duplicate IDs; the uniqueness of nextModeType within a modelGuidType
    /// noted below is up to the data.
    /// </summary>
    public int modelGuidType;
    /// <summary>
    //在type 下对应的指引步骤 , 它不可被重复
    /// </summary>
    public int nextModeType;
    /// <summary>
    /// 第一次到来的事件ID
    /// </summary>
    public int appearEventType;
    /// <summary>
    /// 消失的事件ID（支持多个）
    /// </summary>
    public int disappearEventType;

    /// <summary>
    /// 引导块结束
    /// </summary>
    public int isModuleFinish;

    public int nextEventId;
    /// <summary>
    /// 其他化事件
    /// </summary>
    public int otherEventType;

    /// <summary>
    /// 当箭头停留的时候显示事件来进度下一步
    /// </summary>
    public int stayTime;
    /// <summary>
    /// 说话的人
    /// </summary>
    public int talker;

    /// <summary>
    ///对应的是那个UI界面 代码为0的时候 引导和具体UI没有关系 不为0一一对应
    /// </summary>
    public int uiEnumType;

    /// <summary>
    /// 对话的世界坐标
    /// </summary>
    public int talkPos;
    /// <summary>
    /// 可否跳过
    /// </summary>
    public int canSkip;
    /// <summary>
    /// a=1则是对话框 
    /// </summary>
    public int istalking;
    /// <summary>
    /// 说话的内容
    /// </summary>
    public string talkContent = "none";

    /// <summary>
    /// 特定的名字用来替代控件名字 用在显示跳过所有的时候使用
    /// </summary>
    public string uiName = "none";

}

/// <summary>
/// GameTables holds this as guidTable. Like every DataForm, Get and the indexer return null for an
/// unknown ID instead of throwing.
/// </summary>
public class NewGuidTable : DataForm<NewGuidTemplate>
{

}
/// <summary>
/// 分解表
/// </summary>
[Serializable]
public class PetResolveTemplate : BaseData
{
    /// <summary>
    /// 分解的怪兽等级
    /// </summary>
    public int Level;
    /// <summary>
    /// 分解的怪兽阶 
    /// </summary>
    public int StarLevel;

    /// <summary>
    ///  分解 获得的材料数量
    /// </summary>
    public string ResolveMaterialCount = "none";

    /// <summary>
    /// 分解怪兽 获得的金币
    /// </summary>
    public int FeedGold;
 }

/// <summary>
/// GameTables holds this as petResolveTable, the one field there written with an explicit null.
/// </summary>
public class PetResolveTable : DataForm<PetResolveTemplate>
{

}

/// <summary>
/// 宠物绘图类型 
/// </summary>
[Serializable]
public class PetSkillTemplate : BaseData
{
    /// <summary>
    /// 宠物绘图大类型 
    /// </summary>
    public int SkillType;
    /// <summary>
    ///绘图大类型图标名字
    /// </summary>
    public string SkillIco = "none";

    public float MinValue;
    public float MaxValue;
 
}

/// <summary>
/// GameTables holds this as petSkillTable.
/// </summary>
public class PetSkillTable : DataForm<PetSkillTemplate>
{
}

/// <summary>
/// 宠物星级导数 
/// </summary>
[Serializable]
public class PetStarTemplate : BaseData
{
    /// <summary>
    /// 最大等级
    /// </summary>
    public int MaxLevel;

    /// <summary>
    /// 升阶猪力条 
    /// </summary>
    public int UpStarGold;

    /// <summary>
    /// 分解回收 得到的石头数量
    /// </summary>
    public int SellStone;
}
/// <summary>
/// One row per ID; MaxLevel, UpStarGold and SellStone are read as stored, with no range checks in
/// this class.
/// </summary>
public class PetStarTable : DataForm<PetStarTemplate>
{
}


/// <summary>
///  宠物星级导数 
/// </summary>
[Serializable]
public class PetStarUpTemplate : BaseData
{
    /// <summary>
    /// 怪兽类型
    /// </summary>
    public int PetType;
    /// <summary>
    /// 怪兽星级类型
    /// </summary>
    public int StarLevel;

    /// <summary>
    /// 进化所需材料ID
    /// </summary>
    public string UpStarMaterial = "none";

    /// <summary>
    ///进化所需材料个数
    /// </summary>
    public string UpStarMaterialCount = "none"; 

    /// <summary>
    /// 分解兽粮
    /// </summary>
    public int ResolveExp;


}
/// <summary>
/// GameTables holds this as petStarUpTable; lookup is by row ID only, not by PetType and StarLevel.
/// </summary>
public class PetStarUpTable : DataForm<PetStarUpTemplate>
{
}

/// <summary>
/// 宠物表
/// </summary>
[Serializable]
public class PetTemplate : BaseData
{
    public int PetType;

    /// <summary>
    /// 攻击系，防御系，魔法系，辅助系（0 2 1 3）
    /// </summary>
	public int PetCombatType;
    
    public int StarLevel;

	/// <summary>
	/// 怪兽最大进化阶段
	/// </summary>
	public int MaxStarLevel;

    /// <summary>
    /// 一天喂食次数
    /// </summary>
    public int DayFeedCount;

    /// <summary>
    /// 一天喂食次数
    /// </summary>
    public int DayFeedCd;

    /// <summary>
    /// 缩放
    /// </summary>
    public float Scale;
    
    public int Level;

	/// <summary>
	/// 技能数量
	/// </summary>
	public int SkillCount;

	/// <summary>
	/// 初始血量最小值
	/// </summary>
	public int MinHp;

	/// <summary>
	/// 初始血量最大值
	/// </summary>
	public int MaxHp;

	/// <summary>
	/// 怪兽初始能量最小值（最小一个阶差）
	/// </summary>
	public int MinMp;

	/// <summary>
	/// 怪兽初始能量最大值
	/// </summary>
	public int MaxMp;

	/// <summary>
	/// 怪兽能量恢复最小值
	/// </summary>
	public float MinMpSpeed;

	/// <summary>
	/// 怪兽能量恢复最大值
	/// </summary>
	public float MaxMpSpeed;

	/// <summary>
	/// 怪兽默认攻击范围最小值
	/// </summary>
	public float MinMoveSpeed;

	/// <summary>
	/// 怪兽默认攻击范围最大值
	/// </summary>
	public float MaxMoveSpeed;

	/// <summary>
	/// 怪兽绘图速度最小值
	/// </summary>
	public float MinDrawSpeed;

	/// <summary>
	/// 怪兽绘图速度最大值
	/// </summary>
	public float MaxDrawSpeed;

    

	/// <summary>
	/// 怪兽类型简介
	/// </summary>
	public string PetTypeDescription = "none" ;


    /// <summary>
    /// 模型名称
    /// </summary>
    public string ModelName = "none" ;

    /// <summary>
    /// 主图标
    /// </summary>
    public string UiIcoName = "none" ;


    /// <summary>
    /// 战斗icon
    /// </summary>
    public string CombatIcoName = "none" ;


    /// <summary>
    /// 绘图ID范围默认1+系数  ，0.7+系数3点   用|分割两挡值
    /// </summary>
    public string SkillRange = "none";


    /// <summary>
    /// 画图特效路径,半径数值的位置
    /// </summary>
	public string DrawLineEffectPos = string.Empty;

    /// <summary>
    /// 升级和进化所需的材料ID
    /// </summary>
    public string FeedMaterial = "none";

    /// <summary>
    /// 升级和进化所需要的材料数量
    /// </summary>
    public string FeedMaterialCount = "none";

    /// <summary>
    /// 怪兽出生声音
    /// </summary>
    public string CircleAreaSound = "none" ;

    /// <summary>
    /// 绘图声音
    /// </summary>
    public string DrawingSound = "none";

    /// <summary>
    /// 命中声音1 
    /// </summary>
    public string PetHitSound = "none" ;

    /// <summary>
    /// 怪兽绘图失败时候的声音
    /// </summary>
    public string DrawingNoMagic = "none" ;

	
}
    /// <summary>
    /// Top-level class despite its indentation; rows are keyed by BaseData.ID.
    /// </summary>
    public class PetTable : DataForm<PetTemplate>
{
}

/// <summary>
/// 升级表
/// </summary>
[Serializable]
public class RoleLevelTemplate : BaseData
{
	/// <summary>
	/// 经验
	/// </summary>
	public int Exp;
	/// <summary>
	/// 怪兽
	/// </summary>
	public int PetCount;
	/// <summary>
	/// 分享可解锁好友数量
	/// </summary>
	public int FriendCount;
}

    /// <summary>
    /// Top-level class despite its indentation; duplicate IDs log an error in Initialize and keep
    /// the first row.
    /// </summary>
    public class RoleLevelTable : DataForm<RoleLevelTemplate>
{
}


/// <summary>
/// Rows carry SkillType and Level, but only ID is indexed, so finding a row by those two means
/// scanning Datas.
/// </summary>
[Serializable]
public class RoleSkillLevelTemplate : BaseData
{
    /// <summary>
    /// 角色技能ID
    /// </summary>
    public int SkillType;

    /// <summary>
    /// 技能等级
    /// </summary>
    public int Level;

    /// <summary>
    /// 当前等级升级条件 
    /// </summary>
    public int LevelUpGold;

    /// <summary>
    /// 技能等级提供增益值
    /// </summary>
    public float SkillValue;
}
/// <summary>
/// Concrete asset type for RoleSkillLevelTemplate rows.
/// </summary>
public class RoleSkillLevelTable : DataForm<RoleSkillLevelTemplate>
{
}

/// <summary>
/// 人物技能表
/// </summary>
[Serializable]
public class RoleSkillTemplate : BaseData
{

    /// <summary>
    /// 角色技能ID
    /// </summary>
    public int SkillType;

    /// <summary>
    /// 技能最小使用等级
    /// </summary>
    public int MinUseLevel;

	/// <summary>
	/// 技能等级
	/// </summary>
	public int Level;

    /// <summary>
    /// 技能最大级数
    /// </summary>
    public int MaxLevel;


    /// <summary>
    /// 技能Icon名字
    /// </summary>
    public string SkillIco = "none";

}

/// <summary>
/// GameTables holds this as roleSkillTable; a row's MinUseLevel and MaxLevel are not checked
/// against each other here.
/// </summary>
public class RoleSkillTable : DataForm<RoleSkillTemplate>
{
}


/// <summary>
/// 人物表
/// </summary>
[Serializable]
public class RoleTemplate : BaseData
{
    public int Sex;

    /// <summary>
    /// 入门奖励
    /// </summary>
    public int Gold;
    /// <summary>
    /// 钻石
    /// </summary>
    public int Stone;

    public int Level;

    public int MaxLevel;

    /// <summary>
    /// 初始赠送的怪兽Id 1：虚铁神王，2：绿血小龟，3：黑土蘑菇
    /// </summary>
    public int InitPetId;

    /// <summary>
    /// 头像
    /// </summary>
    public string HeadIco = "none";
    /// <summary>
    /// 游戏临时头像
    /// </summary>
    public string InGameIco = "none";

    /// <summary>
    /// 角色选择图标
    /// </summary>
    public string SelectIco = "none";

    /// <summary>
    /// 增加属性ID读attr表 1001|1002|1003
    /// </summary>
    public string RoleAtrrs = "none";
    /// <summary>
    /// 初始赠送道具 ：602009|603009
    /// </summary>
    public string InitItems = "none";
    /// <summary>
    /// 初始赠送道具对应数量"3|2
    /// </summary>
    public string InitItemsCount = "none";

}

/// <summary>
/// InitItems and InitItemsCount are parallel |-separated lists, e.g. 602009|603009 with 3|2; this
/// class does not check that their lengths match.
/// </summary>
public class RoleTable : DataForm<RoleTemplate>
{
}


/// <summary>
/// 屏蔽字表
/// </summary>
public class SensitiveWordsTable : DataForm<SensitiveWordsTemplate>
{
    /// <summary>
    /// SensitiveWordsTemplate.wordType holds these as int. Both values apply to names and only
    /// talkAndName applies to chat, so a name check covers both, a chat check only 0.
    /// </summary>
    public enum ESensiTiveWordsType
    {
        talkAndName = 0,//(说话和名字)
        name =  1,//（只检测名字）
    }
}

/// <summary>
/// 屏蔽字模版
/// </summary>
[System.Serializable]
public class SensitiveWordsTemplate : BaseData
{
    /// <summary>
    /// 检测类型
    /// </summary>
    public int wordType;
    /// <summary>
    /// 屏蔽字
    /// </summary>
    public string content = "none";
}

/// <summary>
/// The nested enums give meaning to TaskTemplate's int columns; rows still hold raw numbers.
/// </summary>
public class TaskTable : DataForm<TaskTemplate>
{
    /// <summary>
    /// Stored in TaskTemplate.TaskMainType.
    /// </summary>
    public enum ETaskMainType
    {
        ETaskMainType_NewTask = 0,
        ETaskMainType_DayTask = 1, 
        ETaskMainType_ChumsTask = 2,
    }

    /// <summary>
    /// Stored in TaskTemplate.TaskCondition. Every member has an explicit value, so moving lines
    /// keeps the numbers that rows already use; the set runs 0 to 18 with no gaps.
    /// </summary>
    public enum ETaskConditionType
    {
        ETaskConditionType_HaveFriend = 0,
        ETaskConditionType_DoubleCombatSuccess = 1,
        ETaskConditionType_DoubleCombatEvaluate = 2,
        ETaskConditionType_PetUpStar = 3,
        ETaskConditionType_PetStar = 4,
        ETaskConditionType_PetResolve = 5,
        ETaskConditionType_PetSell = 6,
        ETaskConditionType_GlobalRanking = 7,
        ETaskConditionType_InfoBack = 8,
        ETaskConditionType_SingleCombatSuccess = 9,
        ETaskConditionType_BuyItem = 10,
        ETaskConditionType_RoleLevel = 11,
        ETaskConditionType_GetHonor = 12,
        ETaskConditionType_DoubleCombatSuccessWithFriend = 13,
        ETaskConditionType_RoleIntensify = 14,
		ETaskConditionType_FeedPet = 15,
		/// <summary>
		/// 拥有X个小伙伴
		/// </summary>
		ETaskConditionType_HaveLittleFriend = 16,
		/// <summary>
		/// X个小伙伴大于等于  * 级
		/// </summary>
		ETaskConditionType_LittleFriendLevel = 17,
		ETaskConditionType_BuyClassItem  = 18,
    }

	/// <summary>
	/// Stored in TaskTemplate.ValueCompareType. Less and More are strict, LessEqual and MoreEqual
	/// include equality.
	/// </summary>
	public enum EValueCompare
	{
		EValueCompare_Equal = 0,
		EValueCompare_Less = 1,
		EValueCompare_More = 2,
		EValueCompare_LessEqual = 3,
		EValueCompare_MoreEqual = 4,
	}
}

[Serializable]
public class TaskTemplate : BaseData
{
    /// <summary>
    /// 任务大类型 TaskTable
    /// </summary>
    public int TaskMainType;
    /// <summary>
    /// 任务条件类型 TaskTable
    /// </summary>
    public int TaskCondition;
	/// <summary>
	/// 任务条件执行类型 TaskTable
	/// </summary>
	public int TaskConditionCompareType;
	/// <summary>
	/// 任务条件值比较 TaskTable
	/// </summary>
	public int ValueCompareType;
    /// <summary>
    /// 任务条件所需值 0时未触发
    /// </summary>
    public int TaskConditionValue;
    /// <summary>
    /// 任务条件参数
    /// </summary>
    public int TaskConditionParam;
    /// <summary>
    /// 奖励类型 0：普通关卡任务统计，  1：图腾金币统计  2：成长任务 3：小明几级
    /// </summary>
    public int AwardType;
    /// <summary>
    /// 奖励等级
    /// </summary>
    public int AwardValue;
    /// <summary>
    /// 随机奖励几件
    /// </summary>
    public int AwardRandCount;

	/// <summary>
	///奖励描述
	/// </summary>
	public string AwardDescription = "none";

    /// <summary>
    /// 奖励怪兽ID
    /// </summary>
    public string AwardRandIds = "none";
}

/// <summary>
/// One row per control named in UIName; position and scale are kept as separate floats, so each
/// needs rebuilding into a Vector3 before use.
/// </summary>
[Serializable]
public class UITransTemplate:BaseData
{
    /// <summary>
    /// 物体的控件名称
    /// </summary>
    public string UIName = "none";
    /// <summary>
    /// 它的局部坐标
    /// </summary>
    public float localPosX;
    public float localPosY;
    public float localPosZ;
    /// <summary>
    /// 局部缩放比例值
    /// </summary>
    public float localScalX;
    public float localScalY;
    public float localScalZ;
}

/// <summary>
/// Concrete asset type; GameTables holds it as uitransTable.
/// </summary>
public class UITransTable:DataForm<UITransTemplate>
{

}
