using UnityEngine;
using System;
using DevelopEngine;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// 道具表
/// </summary>
/// 
[Serializable]
public class ItemTemplate : BaseData
{

	/// <summary>
	/// 物品类型  1：材料道具 2：装备道具 3：背包物品
	/// </summary>
	public int ItemMainType;

	/// <summary>
	/// 物品子类型  1商城  2 胜利怪兽  3卡牌  4冰墙  5铁矿 6 遥控器  编辑和回放模式是：7运动鞋 8 水桶  9撬棒 
	/// 
	/// 小箱子（开出类型是金币或者怪兽）10金币宝箱 11怪兽宝箱  12怪兽碎片 13火焰宝箱   14冰冻宝箱
	/// 
	/// 装备道具子类型，0表示强化类，大于0表示装备类  0治愈之书（经验） 1 治愈之书（怪兽） 2 怪兽（更换） 3 怪兽（新增） 4时间结晶（行动tu ） 5 时间结晶（绘图）  6 等级提升
	/// 
	///  7风车  8闪电
	/// </summary>
	public int ItemSubType;

    /// <summary>
    /// 物品类型 0 默认  1单体分解 2人物 3怪兽 4绘图类 5场景 6技能
    /// </summary>
    public int ItemUseTagetType;

    /// <summary>
    /// 物品个人星级
    /// </summary>
    public int StarLevel;

    /// <summary>
    /// 物品冷却时间
    /// </summary>
    public float Cd;

    /// <summary>
    /// 物品特效值
    /// </summary>
    public float EffectValue;

    /// <summary>
    /// 持续时间 
    /// </summary>
    public float ContinueTime;

	/// <summary>
	/// 物品剩余时间
	/// </summary>
	public float RemainTime;

    /// <summary>
    /// 盒子随机数量
    /// </summary>
    public int BoxRandCount;

    /// <summary>
    /// 开盒子钥匙ID
    /// </summary>
    public int KeyId;

    /// <summary>
    /// 物品可以强化类型 1 人物 2 怪兽
    /// </summary>
    public int usedType;


    /// <summary>
    /// 盒子怪兽列表：300001|300002
    /// </summary>
    public string BoxItems = "none";

    /// <summary>
    /// 盒子怪兽数量列表
    /// </summary>
    public string BoxItemCounts = "none";

    /// <summary>
    /// 解除当前所有负面效果：Debuff表ID：10001|10002
    /// </summary>
    public string RelieveDebuffIds = "none" ;

    /// <summary>
    /// 影响BuffID列表：10001|10002
    /// </summary>
    public string BuffIds = "none" ;

    /// <summary>
    /// 强化使用快速植入
    /// </summary>
    public string QuickIco = "none";
    
    /// <summary>
    /// 单体分解怪兽
    /// </summary>
    public string PetIds= "none";


    /// <summary>
    /// 物品提示语
    /// </summary>
    public string ItemNotice = "none";
   
}
/// <summary>
/// Concrete non-generic subclass, so Unity can create and save it as a ScriptableObject asset.
/// </summary>
public class ItemTable : DataForm<ItemTemplate>
{
    /// <summary>
    /// Returns IDs of rows with ItemMainType 1 and the given StarLevel, in table order, or an empty
    /// list. Reads Datas, not the ID lookup, so Initialize is not needed first.
    /// </summary>
    public List<int> GetMaterialIdsByStarLevel(int starLevel)
    {
        // The query is deferred; ToList runs it once and returns an independent list.
        var materialIdsForStarLevel = from item in Datas where item.ItemMainType == 1 && item.StarLevel == starLevel select item.ID;
        return materialIdsForStarLevel.ToList();
    }
}
