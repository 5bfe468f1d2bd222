/*
 * Defines the player role. RoleExtendAttribute holds talent flags, while RoleNew holds profile,
 * currencies, pets, ranking lists, friends and per-role subsystems. The constructor passes user
 * info to UmengGame, then creates PetMgr and the item, combat, task and transcript systems, each
 * given this role. Level-based limits and the exp bar read GameTables.roleLevelTable by CurrLevel.
 * Shop data is built from GameTables.shopTable into the ShopTableInifoSys lists by
 * InitShopFromLocal, then patched from a server message by InitShopFromServer.
 */
using System;
using System.Collections.Generic;
using DevelopEngine;
using MsgDefine;
using UnityEngine;

/// <summary>
/// 角色扩展属性类
/// </summary>
public class RoleExtendAttribute
{
	/// <summary>
	/// 天赋：武器装备防御
	/// </summary>
	public bool ItemDefense;

	/// <summary>
	/// 逆向翻转天赋
	/// </summary>
	public bool ForwardInvert;

	/// <summary>
	/// 不能破坏天赋
	/// </summary>
	public bool IsCannotBreak;

	/// <summary>
	/// 移动消耗体力
	/// </summary>
	public bool MoveConsumePower;

	/// <summary>
	/// 无法行动
	/// </summary>
	public bool CannotMove;

	/// <summary>
	/// 最大移动速度
	/// </summary>
	public bool MaxMoveSpeed;

	/// <summary>
	/// 不能抽奖
	/// </summary>
	public bool CannotDraw;

	/// <summary>
	/// 特殊防壳
	/// </summary>
	public bool RoleSpecialDefense;

	/// <summary>
	/// 灵魂威力天赋
	/// </summary>
	public bool RoleSpecialPower;

	/// <summary>
	/// 双倍金币爆率
	/// </summary>
	public bool RoleSpecialDoubleGold;

	public RoleExtendAttribute()
	{
		
	}

	/// <summary>
	/// Each call draws a fresh value from UnityEngine.Random.Range(0, 1), whose float form includes
	/// both ends, and succeeds when it is at most 0.3. With RoleSpecialDefense set, about 30% of
	/// calls return true; with it clear, the result is false and nothing is drawn.
	/// </summary>
	public bool SpecialDefense()
	{
		if(RoleSpecialDefense)
		{
			float random  = UnityEngine.Random.Range(0.0f,1.0f);
			if(random <= 0.3f)
			{
				return true;
			}
		}
		return false;
	}
}

// player class
public class RoleNew
{
    private User m_user;

    private long roleUid;
	public long RoleUid{ set { roleUid = value; } get { return roleUid; } } 
    private int LineId;
    //角色ID（唯一）
    private int m_roleId;
    //头像
    private string m_headIco;

    private int m_currExp;
    //签名
    private string m_sign;
    //等级
    private int m_currLevel;
    
    private int m_maxLevel;
    //荣誉值
    private int m_honor;
    //荣誉排名
    private int m_honorRank;
    //昵称
    private string m_NickName;
    //性别
    private int m_sex;
    //好友上限
    private int m_friendMaxCount;

    //连续登录天数
    private int m_continueLogin;
    //本月累计登录天数
    private int m_monthTotalLogin;

    /// <summary>
    /// The ranking lists stay null until a caller assigns them through their properties.
    /// </summary>
    private List<MsgDefine.Struct_s2c_UserRankingInfo> allRankInfoList;
    public List<MsgDefine.Struct_s2c_UserRankingInfo> allRankList { set { allRankInfoList = value; } get { return allRankInfoList; } }

    private List<MsgDefine.Struct_s2c_UserRankingInfo> friendRankInfoList;
    public List<MsgDefine.Struct_s2c_UserRankingInfo> friendRankList { set { friendRankInfoList = value; } get {return friendRankInfoList;} }    
    
    //在线好友排行列表
    private List<MsgDefine.Struct_s2c_UserRankingInfo> friendOnlineRankInfoList;
    public List<MsgDefine.Struct_s2c_UserRankingInfo> friendOnlineRankList { set { friendOnlineRankInfoList = value; } get { return friendOnlineRankInfoList; } }

	private List<MsgDefine.Struct_s2c_UserRankingInfo> onLineRandomPlayerList;
	public List<MsgDefine.Struct_s2c_UserRankingInfo> OnLineRandomPlayerList { get{ return onLineRandomPlayerList;} set{onLineRandomPlayerList = value; } }

    private FeedPet m_feedPet; //宠物喂食状态

    private int m_nowPetCount;

    /// <summary>
    /// Gold and diamonds sit in DevelopEngine.Int wrappers, read and written only through Val by
    /// the Gold and Diamond properties.
    /// </summary>
    private DevelopEngine.Int m_gold = new DevelopEngine.Int();
    private DevelopEngine.Int m_diamond = new DevelopEngine.Int();


    private long m_targetPet = 0; //目标宠物
    public long TargetPet { get { return m_targetPet; } set { m_targetPet = value; } }

    /// <summary>
    /// Keyed by skill type, so a role holds at most one RoleSkill per type.
    /// </summary>
    private Dictionary<ERoleSkillType, RoleSkill> m_RoleSkill = new Dictionary<ERoleSkillType, RoleSkill>();
    public Dictionary<ERoleSkillType, RoleSkill> RoleSkill { get { return m_RoleSkill; } set { m_RoleSkill = value; } }

    private RoleSkillsMgr roleSkillsMgr = new RoleSkillsMgr();

   

    /// <summary>
    /// Created in the constructor; the PetMgr property can replace it.
    /// </summary>
    private PetMgr petMgr;

    //上阵宠物
    private List<PetInfo> m_pet_fight = new List<PetInfo>();
	//备战宠物
    private List<PetInfo> m_pet_meterial = new List<PetInfo>();


    /// <summary>
    /// All four are created by InitSystem, each constructed with this role.
    /// </summary>
    private ItemSystem m_ItemSystem;
    private CombatSystem m_combatSystem;
	private TaskSystem m_taskSystem;
	private TranscriptSystem m_transcriptSystem;

    /// <summary>
    /// Needs GameInfo's user to be loaded, because its userId is read first. At that point m_sex
    /// and m_currLevel still hold their default 0, so those zeros are what UmengGame receives.
    /// </summary>
    public RoleNew(List<MsgDefine.Struct_PetInfo> petsInfo)
	{
        //update umeng user info 
        UmengGame.SetUserInfo(Singleton<GameInfo>.Instance.user.userId.ToString(), m_sex, 0, MonoSingleton<GameConfig>.Instance.promotionPlatform.ToString());
        UmengGame.SetUserLevel(m_currLevel);

        petMgr = new PetMgr();

        // InitSystem runs last, so the subsystems are created after petMgr exists.
        InitSystem();
	}

    private uint m_opponentUid = 0;
    public uint OpponentUid
    {
        set {
            // A value of 0 is ignored, so once an opponent is set the uid cannot be cleared back
            // to 0 through this property.
            if (value > 0)
            {
                m_opponentUid = value;
            }
        }
        get {
            return m_opponentUid;
        }
    }

    /// <summary>
    /// One FriendSystem per friend uid.
    /// </summary>
    private Dictionary<uint, FriendSystem> m_friendSystemDic = new Dictionary<uint, FriendSystem>();
    /// <summary>
    /// Rebuilds the map from scratch. A uid listed twice makes Dictionary.Add throw, leaving only
    /// the uids added before it.
    /// </summary>
    private void InitFriendSystem(List<uint> uids)
    {
        m_friendSystemDic.Clear();
        foreach (uint uid in uids)
        {
            FriendSystem friendSys = new FriendSystem(uid);
            m_friendSystemDic.Add(uid, friendSys);
        }
    }

    public void AddFriend(uint uid)
    {
        // Unlike InitFriendSystem, a uid already present is skipped instead of throwing.
        if (!m_friendSystemDic.ContainsKey(uid))
        {
            FriendSystem friendSys = new FriendSystem(uid);
            m_friendSystemDic.Add(uid, friendSys);
        }
    }

    /// <summary>
    /// Computed from the two pet lists on each read, e.g. 3 fighting pets and 2 reserve pets give
    /// 5.
    /// </summary>
    public int M_nowPetCount { get { return Pet_fight.Count + Pet_meterial.Count; } set { m_nowPetCount = value; } }

    private int friend_nowPetCount;
    /// <summary>
    /// Same sum taken over the friend pet lists.
    /// </summary>
    public int Friend_nowPetCount { get { return friend_pet_fight.Count + friend_pet_meterial.Count; } set { friend_nowPetCount = value; } }

    private void InitSystem()
	{
		m_ItemSystem = new ItemSystem(this);
        m_combatSystem = new CombatSystem(this);
		m_taskSystem = new TaskSystem(this);
		m_transcriptSystem = new TranscriptSystem(this);

	}

	public User GetUser
	{
		get { return m_user; }
	}

    /// <summary>
    /// Read from the roleLevelTable row for CurrLevel on every access, as are PetMaxCount and
    /// OwningFriendLimit, so these limits follow CurrLevel at once.
    /// </summary>
    public int FriendMaxCount
    {
        get 
        { 
            return GameTables.roleLevelTable.Get(CurrLevel).FriendCount; 
        }
        set { m_friendMaxCount = value; }
    }
	public int ContinueLogin { get { return m_continueLogin; } set { m_continueLogin = value; } }
	public int MonthTotalLogin { get { return m_monthTotalLogin; } set { m_monthTotalLogin = value; } }
	public int PetMaxCount {
		get { 
		
			int count = GameTables.roleLevelTable.Get(CurrLevel).PetCount;
			return count; 	 
		}
	}
	/// <summary>
	/// Values of 0 or below are ignored here, while AddExp adds to m_currExp with no check, so a
	/// negative amount passed there lowers it.
	/// </summary>
	public int CurrExp { get{ return m_currExp;} set{ if(value>0)m_currExp = value; } }
    public string Sign { get { return m_sign; } set { m_sign = value; } }
    public int RoleId { get { return m_roleId; } set { m_roleId = value; } }
    public int HonorRank { get { return m_honorRank; } set { m_honorRank = value; } }
    public string NickName { get { return m_NickName; } set { m_NickName = value; } }
    public PetMgr PetMgr { set { petMgr = value; } get { return petMgr; } }
    public List<PetInfo> Pet_fight { get { return m_pet_fight; } set { m_pet_fight = value; } }
	public List<PetInfo> Pet_meterial { get { return m_pet_meterial; } set { m_pet_meterial = value; } }
    public RoleSkillsMgr RoleSkillsMgr { get { return roleSkillsMgr; } set { roleSkillsMgr = value; } }

	/// <summary>
	/// Negative values are dropped: spending 80 from 50 gold sets -30, which is ignored and leaves
	/// 50, so callers must check the balance themselves. 0 is accepted.
	/// </summary>
	public int Gold { get { return m_gold.Val; } set { if (value >= 0) m_gold.Val = value; } }
	public int Diamond { get { return m_diamond.Val; } set { if (value >= 0) m_diamond.Val = value; } }

	/// <summary>
	/// CurrLevel and Honor ignore 0 and negatives, so neither can be set to 0 here; CurrLevel is 0
	/// until first assigned.
	/// </summary>
	public int CurrLevel { get { return m_currLevel; } set { if (value > 0 )m_currLevel = value;  } }
	public int Honor { get { return m_honor; } set { if (value > 0)m_honor = value; } }


	/// <summary>
	/// These friend fields run parallel to the player's own pet fields and feed Friend_nowPetCount.
	/// </summary>
	private List<PetInfo> friend_pet_fight = new List<PetInfo>();
	public List<PetInfo> Friend_pet_fight {get { return friend_pet_fight; }set { friend_pet_fight = value; }}

	private List<PetInfo> friend_pet_meterial = new List<PetInfo>();
	public List<PetInfo> Friend_pet_meterial{get { return friend_pet_meterial; }set { friend_pet_meterial = value; }}

	private long friend_targetPet;
	public long Friend_targetPet{get { return friend_targetPet; }set { friend_targetPet = value; }}

    public int OwningFriendLimit
    {
        get { return GameTables.roleLevelTable.Get(CurrLevel).FriendCount; }
    }

    public ItemSystem ItemSystem { get{ return m_ItemSystem;} }
    public CombatSystem RCombatSystem { get {return m_combatSystem;} }

	public TaskSystem RTaskSystem{get{return m_taskSystem;}}

	public void AddExp(int exp)
	{
		m_currExp += exp;
	}
	//升级经验在进度条的比例
	public float UpgradeLevelExpPercent()
	{	
	
		// Needs a table row for the current level. The ratio is not clamped, e.g. 150 exp against
		// a row Exp of 600 gives 0.25.
		RoleLevelTemplate tempLate =  GameTables.roleLevelTable.Get(m_currLevel);
		
		return (((float)m_currExp/  (float)(tempLate.Exp))); 
	}

    //商城从服务器获取商品信息
    public void InitShopFromServer(MsgDefine.Msg_s2c_ShopInfo msg)
    {
        // Merges server prices and timers into the six category lists. The lists must already be
        // filled, as InitShopFromLocal does, since only entries whose Id matches a server ShopId
        // are changed.
        InitShopFromServerSub(msg.Eggs, MonoSingleton<ShopTableInifoSys>.Instance.EggList);
        InitShopFromServerSub(msg.Hots, MonoSingleton<ShopTableInifoSys>.Instance.HotList);
        InitShopFromServerSub(msg.Gains, MonoSingleton<ShopTableInifoSys>.Instance.GainList);
        InitShopFromServerSub(msg.Regains, MonoSingleton<ShopTableInifoSys>.Instance.RecoverList);
        InitShopFromServerSub(msg.Golds, MonoSingleton<ShopTableInifoSys>.Instance.BuyGoldList);
        InitShopFromServerSub(msg.Pays, MonoSingleton<ShopTableInifoSys>.Instance.BuyDiamondList);

        // StartCount is raised only after all six categories are merged.
        MonoSingleton<ShopTableInifoSys>.Instance.StartCount = true;
    }

    /// <summary>
    /// Compares every local entry with every server entry, and a server entry updates each local
    /// entry sharing its Id. ShopItemCount rises once per match, e.g. 4 egg matches and 2 hot
    /// matches raise it by 6. It is not reset here.
    /// </summary>
    private void InitShopFromServerSub(List<MsgDefine.StructShopItemInfo> infoList, List<ShopTableInfo> contentInfo)
    {

        foreach (ShopTableInfo ski in contentInfo)
        {
            foreach (MsgDefine.StructShopItemInfo sii in infoList)
            {
                if (ski.Id == sii.ShopId)
                {
                    //当前价格
                    ski.Price = sii.Price;

                    //是否上架
                    if (sii.IsPutAway == true)
                    {
                        // The server sends a bool, while ShopTableInfo stores 1 or 0.
                        ski.IsPutAway = 1;
                    }
                    else
                    {
                        ski.IsPutAway = 0;
                    }

                    // 0-n
                    ski.Discount = sii.Discount;
                    // Remaining discount time, remaining shelf time and cooldown are copied
                    // unchanged from the server.
                    ski.SurplusDiscountTime = sii.SurplusDiscountTime;
                    ski.SurplusPutAwayTime = sii.SurplusPutAwayTime;
                    ski.CdTime = sii.CdTime;
                    MonoSingleton<ShopTableInifoSys>.Instance.ShopItemCount++;
                }
            }
        }
    }

    //商城数据从本地获取
    public void InitShopFromLocal()
    {
        // ClearAll on ShopTableInifoSys runs before the rebuild, and each call creates fresh
        // entries from the table.
        MonoSingleton<ShopTableInifoSys>.Instance.ClearAll();
        foreach(ShopTemplate template in GameTables.shopTable.Datas)
		{
            // A new ShopTableInfo is made for each shopTable row and copied field by field from
            // the template.
            ShopTableInfo shopTableInfo = new ShopTableInfo();
			
                shopTableInfo.Id = template.ID;
                shopTableInfo.name = template.Name;
                shopTableInfo.IcoName = template.IcoName;
                shopTableInfo.describe = template.Description;
                shopTableInfo.ShowType = template.ShowType;
                
                shopTableInfo.Price = template.Price;
                shopTableInfo.PriceType = template.PriceType;
                shopTableInfo.MoneyValue = template.MoneyValue;
                shopTableInfo.FreeCount = template.FreeCount;
                shopTableInfo.IsBuyUse = template.IsBuyUse;

                shopTableInfo.IsPutAway = template.IsPutAway;
                shopTableInfo.Discount = template.Discount;
                shopTableInfo.DiscountWeekOfDays = template.DiscountWeekOfDays;
                shopTableInfo.PutawayWeekOfDays = template.PutawayWeekOfDays;
                shopTableInfo.IcoName = template.IcoName;
                shopTableInfo.FavorableIcoName = template.FavorableIcoName;
                shopTableInfo.ItemId = template.ItemId;
                shopTableInfo.PresentItemid = template.PresentItemid;

                shopTableInfo.Mulriple = template.Mulriple;
                shopTableInfo.isEquipment = template.IsEquipment;
                shopTableInfo.eggContent = template.eggContent;
                shopTableInfo.eggLeastLevel = template.eggLeastLevel;
                shopTableInfo.GiveCount  = template.GiveCount;
                shopTableInfo.isOnlyCD = template.IsOnlyCd;
                shopTableInfo.itemBackIconName = template.itemBackIconName;
                shopTableInfo.temCD = template.Cd;
                shopTableInfo.remarkDes = template.remarkDes;

                // ShowType picks the category list. A value matching none of the six cases is
                // logged as an error, and that row is left out of every list.
                switch ((EShopShowType)template.ShowType)
                {
                    case EShopShowType.Egg:
                        MonoSingleton<ShopTableInifoSys>.Instance.EggList.Add(shopTableInfo);
                        break;
                    case EShopShowType.Hot:
                        MonoSingleton<ShopTableInifoSys>.Instance.HotList.Add(shopTableInfo);
                        break;
                    case EShopShowType.Gain:
                        MonoSingleton<ShopTableInifoSys>.Instance.GainList.Add(shopTableInfo);
                        break;
                    case EShopShowType.Recover:
                        MonoSingleton<ShopTableInifoSys>.Instance.RecoverList.Add(shopTableInfo);
                        break;
                    case EShopShowType.BuyDiamond:
                        MonoSingleton<ShopTableInifoSys>.Instance.BuyDiamondList.Add(shopTableInfo);
                        break;
                    case EShopShowType.BuyGold:
                        MonoSingleton<ShopTableInifoSys>.Instance.BuyGoldList.Add(shopTableInfo);
                        break;
                    default:
                        Debug.LogError("错误！RoleNew InitShopFromLocal()方法 周某：商城模板表showType配置错误");
                        break;
                }   
		}

    }

}
