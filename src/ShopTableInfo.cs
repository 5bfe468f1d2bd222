/// <summary>
/// 游戏内商店信息
/// </summary>
public class ShopTableInfo
{
    public int Id;
    public string name;
    public string describe;
    /// <summary>
    /// "none" marks an unset text field, the same marker the table string parsers check for.
    /// </summary>
    public string DiscountWeekOfDays = "none";
    public string PutawayWeekOfDays = "none";
    /// <summary>
    /// 展示类型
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
    /// <summary>
    /// 钱数量
    /// </summary>
    public int MoneyValue;
    /// <summary>
    /// 小贴图
    /// </summary>
    public string IcoName = "none";
    public string FavorableIcoName = "none";
    /// <summary>
    /// 每日免费
    /// </summary>
    public int FreeCount;
    /// <summary>
    /// 是否是买完就使用
    /// </summary>
    public int IsBuyUse;
    /// <summary>
    /// 是否上架
    /// </summary>
    public int IsPutAway;
    /// <summary>
    /// 折扣
    /// </summary>
    public float Discount;
    /// <summary>
    /// 时间折扣
    /// </summary>
    public float temCD;
    /// <summary>
    /// 备注
    /// </summary>
    public string remarkDes;
    /// <summary>
    /// 物品id
    /// </summary>
    public int ItemId;
    /// <summary>
    /// 倍数
    /// </summary>
    public int Mulriple;
    /// <summary>
    /// 折扣后的物品id
    /// </summary>
    public int NewItemId;
    /// <summary>
    /// 赠送物品id
    /// </summary>
    public int PresentItemid;
    /// <summary>
    /// 是否是装备
    /// </summary>
    public int isEquipment;
    /// <summary>
    /// 下架倒计时
    /// </summary>
    public uint SurplusPutAwayTime;
    /// <summary>
    /// 折扣倒计时
    /// </summary>
    public uint SurplusDiscountTime;
    /// <summary>
    /// cd倒计时
    /// </summary>
    public uint CdTime;
    /// <summary>
    /// 是否是只在购买好有CD
    /// </summary>
    public int isOnlyCD;
    /// <summary>
    /// Debug动物蛋时的几率
    /// </summary>
    public int GiveCount;
    /// <summary>
    /// 美术设计的背板图
    /// </summary>
    public string itemBackIconName = "none";
    /// <summary>
    /// 物品
    /// </summary>
    public ItemNormal item;
    /// <summary>
    /// 内容与等级
    /// </summary>
    public string eggContent = "none";
    public string eggLeastLevel = "none";
}
