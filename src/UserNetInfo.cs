/// <summary>
/// 用户网络信息
/// </summary>
public class UserNetInfo {
    /// <summary>
    /// 用户编号
    /// </summary>
    public uint userid;
    
    /// <summary>
    /// 用户名
    /// </summary>
    public string username;
    
    /// <summary>
    /// 性别
    /// </summary>
    public int sex;
    
    /// <summary>
    /// 所在区域
    /// </summary>
    public string lastregionName;
    
    /// <summary>
    /// 登录平台
    /// </summary>
    public int platform;
    
    /// <summary>
    /// 推广渠道
    /// </summary>
    public int promotionPlatform;
}
