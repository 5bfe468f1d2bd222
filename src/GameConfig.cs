/*
 * Holds global game settings as fields of a scene singleton; LoadConfig overwrites their inspector
 * or code defaults from the Config text asset. LoadConfig hands the asset's bytes to a
 * Configuration parser and reads keys from the game, network, Map, Param, Url, NPC and NameParm
 * sections, converting numbers with int.Parse or float.Parse. GetTeachText depends on
 * LoadingTeachText, which only LoadConfig fills, so it needs a successful load first.
 */
using System;
using System.Globalization;

using UnityEngine;
using DevelopEngine;

/// <summary>
/// 全局游戏配置数据
/// </summary>
public class GameConfig : MonoSingleton<GameConfig>
{
	//平台不同url需要修改
	public TextAsset Config;
	//版本
	public string version;
	//版本号验证
	public string copyright;
	//游戏名称
	public string gameName;
	//平台
	public int platform;
	//推广平台
	public int promotionPlatform;
	//是否调试
	public bool isDebug;
	//是否是充值调试
	public bool isPayDebug;
	
	/// <summary>
	/// Kept as the raw integer read from the isFpsShow key, rather than being converted to a bool
	/// like the other flags.
	/// </summary>
	public int isFpsShow;
	//记录服务器地址
	public string recordAddress;
	//记录服务器端口
	public int recordPort;
	//是否支持直接金钱购买物品
	public bool moneyItembuy;
	//游戏主客户端心跳包发送频率
	public float heartJump;

    #region 地图相关
    //摄像机的最小视野高度
    public float CameraMinH;
    //摄像机最大视野高度
    public float CameraMaxH;
    //摄像机相机视野移动
    public float CameraTop;    
    /// <summary>
    /// These bounds, like CameraTop, come from same-named keys in the Map section.
    /// </summary>
    public float CameraLeft;   
    public float CameraBottom; 
    public float CameraRight;  
    #endregion
	//最大关卡数
	public int MaxLevelCount;
	//加载页面教学字段
	public string[] LoadingTeachText;
	//闭合教学
	public string InGameGuideTextBiHe;
	//没有法力值提示
	public string InGameGuideTextNoMana;
    //全局摄像机位置
    public float GlobalPosX;
    /// <summary>
    /// Like GlobalPosX, each of these six floats is loaded from a same-named Map key and stays 0
    /// until LoadConfig succeeds.
    /// </summary>
    public float GlobalPosY;
    public float GlobalPosZ;
    public float GlobalRoX;
    public float GlobalRoY;
    public float GlobalRoZ;

	#region URL
	//用户建议
	public string url_suggest;
	//敏感词汇检测
	public string url_checkSensitiveName;
	//玩家订单
	public string url_getOrderCp;
	//ios验证服地址
	public string ios_verify_Url;
	//360apk下载地址
	public string downAPK360Url;
	//appstore 下载地址
	public string downIpaAppStore;
	//版本更新地址
	public string url_UpdateVersion;
    //地址库获取地址
    public string getAddressUrl;    
	#endregion


    #region 游戏内相关
    //游戏内货币转化比例
    public float ExchangeRatio;
	/// <summary>
	/// HP, MP, MoveSpeed and DrawSpeed keep these defaults until LoadConfig replaces them from
	/// same-named keys in the Param section.
	/// </summary>
	public float HP = 15;
	public float MP = 30;
	public float MoveSpeed = 55;
	public float DrawSpeed = 55;
	//过关所需最低限度分值
	public float FewestScores = 150;
	//经验系数越小经验收益越大
	public float ExpOne = 2;
	/// <summary>
	/// ExpTwo, HonorOne, HonorTwo, GoldOne and GoldTwo likewise load from same-named Param keys.
	/// GameOverAreaPersent is the last value LoadConfig reads.
	/// </summary>
	public float ExpTwo = 20;
	public float HonorOne = 10;
	public float HonorTwo = 50;
	public float GoldOne = 2;
	public float GoldTwo = 100;
    public float GameOverAreaPersent = 0.05f;
	//攻击力公式中的常量系数
	public float Damage = 10;
	//耐力伤害公式中的常量
	public float Energy = 100;
	//每秒需要付出的钻石
	public float TimePrice = 15;
	//金币扣除系数
	public float Gold = 1000;
	//钻石扣除系数
	public float Diamond = 10;
	//宠物潜力生成公式的常量
	public int potentialParam = 10;
    //重生钻石数量
    public int RebornDiamondNum = 20;    
    //新手引导副本id
    public int NewGuidLevelId = 100;
    //攻击范围画圈
    public string AttackRangeCircle = "Attack_fanweiguangquan";
    //魔法石效果的额外随机效果名
    public string AttackEffectDuMuGuai = "Attack_effect_dumuguai";
    /// <summary>
    /// Like AttackEffectDuMuGuai, these effect names are overwritten from same-named keys in the
    /// NPC section.
    /// </summary>
    public string AttackEffectHanBing = "Attack_effect_hanbing";
    public string AttackEffectLiuXue = "Attack_effect_liuxue";
    public string AttackEffectXiaoLvRen = "Attack_effect_xiaoluren";
    //画线内有魔法石，圈地无效字符
    public string CircleStone = "画线内有魔法石，圈地无效";
    #endregion

    #region 宠物和主角名称数据     
    /// <summary>
    /// These stay empty until LoadConfig reads the NameParm section.
    /// </summary>
    public string firstName = string.Empty;
    public string lastNameFemale = string.Empty;
    public string lastNameMale = string.Empty;
    #endregion

    /// <summary>
    /// 载入配置
    /// </summary>    
    public bool LoadConfig()
	{
        
		// If there is no asset, or Configuration.LoadConfig returns false, the method returns
		// false and every field keeps its previous value.
		if(Config != null)
		{
			Configuration conf = new Configuration();
			if(conf.LoadConfig(Config.bytes))
			{
			    version = conf.GetVal("game", "version");
			    copyright = conf.GetVal("game", "copyright");
			    gameName = conf.GetVal("game", "gameName");
			    // int.Parse and float.Parse throw on a malformed value, and the exception leaves
			    // this method. Fields assigned before that point keep their new values, while
			    // later ones stay untouched.
			    platform =int.Parse( conf.GetVal("game", "platform"));
			    promotionPlatform = int.Parse(conf.GetVal("game", "promotionPlatform"));
            	int debug = int.Parse( conf.GetVal("game", "isDebug"));
				// Only 1 and 0 change isDebug, and any other number leaves its earlier value.
				// isPayDebug and moneyItembuy below treat anything other than 1 as false.
				if(debug == 1)
				{
					isDebug = true;
				}
				else if(debug == 0)
				{
					isDebug = false;
				}
			    int payDebug = int.Parse(conf.GetVal("game", "isPayDebug"));
			    if (payDebug == 1)
			    {
			        isPayDebug = true;
			    }
			    else
			    {
			        isPayDebug = false;
			    }
				//货币支持
				int MoneyItemBuy = int.Parse(conf.GetVal("game", "moneyItembuy"));
				if(MoneyItemBuy == 1)
				{
					moneyItembuy = true;
				}
				else
				{
					moneyItembuy = false;
				}
				isFpsShow = int.Parse(conf.GetVal("game", "isFpsShow"));
				// The invariant culture makes a value such as 0.5 parse the same way on devices
				// whose locale uses a comma as the decimal separator.
				heartJump = float.Parse(conf.GetVal("game", "heartJumpSendSecond"), CultureInfo.InvariantCulture);
				//网络
				recordAddress = conf.GetVal("network", "recordaddress");

				//地图                    
				CameraMinH	 	= float.Parse(conf.GetVal("Map","CameraMinH"), CultureInfo.InvariantCulture);
				CameraMaxH		= float.Parse(conf.GetVal("Map","CameraMaxH"), CultureInfo.InvariantCulture);
				CameraTop		= float.Parse(conf.GetVal("Map","CameraTop"), CultureInfo.InvariantCulture);			
				CameraLeft		= float.Parse (conf.GetVal("Map","CameraLeft"), CultureInfo.InvariantCulture);
				CameraBottom	= float.Parse (conf.GetVal("Map","CameraBottom"), CultureInfo.InvariantCulture);
				CameraRight		= float.Parse (conf.GetVal("Map","CameraRight"), CultureInfo.InvariantCulture);
                GlobalPosX      = float.Parse(conf.GetVal("Map", "GlobalPosX"), CultureInfo.InvariantCulture);
                GlobalPosY      = float.Parse(conf.GetVal("Map", "GlobalPosY"), CultureInfo.InvariantCulture);
                GlobalPosZ      = float.Parse(conf.GetVal("Map", "GlobalPosZ"), CultureInfo.InvariantCulture);
                GlobalRoX       = float.Parse(conf.GetVal("Map", "GlobalRoX"), CultureInfo.InvariantCulture);
                GlobalRoY       = float.Parse(conf.GetVal("Map", "GlobalRoY"), CultureInfo.InvariantCulture);
                GlobalRoZ       = float.Parse(conf.GetVal("Map", "GlobalRoZ"), CultureInfo.InvariantCulture);
				//参数
				MaxLevelCount   = int.Parse(conf.GetVal("Param","MaxLevelCount"));
				string teachText = conf.GetVal("Param","LoadingTeachText");
				// A value of "tip a;tip b;tip c" yields three entries. A value with no semicolon
				// still yields a one-element array, so GetTeachText has an entry to pick once
				// loading has succeeded.
				LoadingTeachText = teachText.Split(new char[]{';'});
				InGameGuideTextBiHe = conf.GetVal("Param","InGameGuideTextBiHe");	
				InGameGuideTextNoMana = conf.GetVal("Param","InGameGuideTextNoMana");
			    url_checkSensitiveName = conf.GetVal("Url", "CheckSensiTiveNameUrl");
			    url_getOrderCp = conf.GetVal("Url", "get_order_cp_debug");
                url_suggest = conf.GetVal("Url", "URL_userSuggest");
                url_UpdateVersion = conf.GetVal("Url", "UpdateUrl");
                ios_verify_Url = conf.GetVal("Url", "ios_verify_Url");
			    downAPK360Url = conf.GetVal("Url", "downAPK360Url");				
				downIpaAppStore = conf.GetVal("Url", "downIpaAppStore");
                getAddressUrl = conf.GetVal("Url", "getAddressUrl");
                #region 游戏内参数
			    // This region overwrites the defaults declared above, so values in the asset take
			    // precedence over inspector values.
			    ExchangeRatio = float.Parse(conf.GetVal("Param", "ExchangeRatio"), CultureInfo.InvariantCulture);
			    HP = float.Parse(conf.GetVal("Param", "HP"), CultureInfo.InvariantCulture);
			    MP = float.Parse(conf.GetVal("Param", "MP"), CultureInfo.InvariantCulture);
			    MoveSpeed = float.Parse(conf.GetVal("Param", "MoveSpeed"), CultureInfo.InvariantCulture);
			    DrawSpeed = float.Parse(conf.GetVal("Param", "DrawSpeed"), CultureInfo.InvariantCulture);
			    FewestScores = float.Parse(conf.GetVal("Param", "FewestScores"), CultureInfo.InvariantCulture);
			    ExpOne = float.Parse(conf.GetVal("Param", "ExpOne"), CultureInfo.InvariantCulture);
			    ExpTwo = float.Parse(conf.GetVal("Param", "ExpTwo"), CultureInfo.InvariantCulture);
			    HonorOne = float.Parse(conf.GetVal("Param", "HonorOne"), CultureInfo.InvariantCulture);
			    HonorTwo = float.Parse(conf.GetVal("Param", "HonorTwo"), CultureInfo.InvariantCulture);
			    GoldOne = float.Parse(conf.GetVal("Param", "GoldOne"), CultureInfo.InvariantCulture);
			    GoldTwo = float.Parse(conf.GetVal("Param", "GoldTwo"), CultureInfo.InvariantCulture);
			    Damage = float.Parse(conf.GetVal("Param", "Damage"), CultureInfo.InvariantCulture);
			    Energy = float.Parse(conf.GetVal("Param", "Energy"), CultureInfo.InvariantCulture);
			    TimePrice = float.Parse(conf.GetVal("Param", "TimePrice"), CultureInfo.InvariantCulture);
			    Gold = float.Parse(conf.GetVal("Param", "Gold"), CultureInfo.InvariantCulture);
			    Diamond = float.Parse(conf.GetVal("Param", "Diamond"), CultureInfo.InvariantCulture);
			    potentialParam = int.Parse(conf.GetVal("Param", "potentialParam"));
			    NewGuidLevelId = int.Parse(conf.GetVal("Param", "NewGuidLevelId"));
			    AttackRangeCircle = conf.GetVal("NPC", "AttackRangeCircle");
			    AttackEffectDuMuGuai = conf.GetVal("NPC", "AttackEffectDuMuGuai");
			    AttackEffectHanBing = conf.GetVal("NPC", "AttackEffectHanBing");
			    AttackEffectLiuXue = conf.GetVal("NPC", "AttackEffectLiuXue");
			    AttackEffectXiaoLvRen = conf.GetVal("NPC", "AttackEffectXiaoLvRen");
			    CircleStone = conf.GetVal("NPC", "CircleStone");
			    #endregion
				// Each of these three strings is stored exactly as read, without splitting.
				firstName = conf.GetVal("NameParm", "firstName");
				lastNameFemale = conf.GetVal("NameParm", "lastNameFemale");
				lastNameMale = conf.GetVal("NameParm", "lastNameMale");                
                // This is the last key read, and returning true here is the only success path.
                GameOverAreaPersent = float.Parse(conf.GetVal("Param", "GameOverAreaPersent"), CultureInfo.InvariantCulture);
                return true;
            }
		}
		return false;
	}
	/// <summary>
	/// 得到随机显示的提示文字
	/// </summary>
	public string GetTeachText()
	{
	    // Random.Range with int arguments excludes the upper bound. With three entries the index
	    // is 0, 1 or 2, so it never runs past the array.
	    int index = UnityEngine.Random.Range(0, LoadingTeachText.Length);
	    return LoadingTeachText[index];
	}
}
