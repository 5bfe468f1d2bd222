using DevelopEngine;
using UnityEngine;

/// <summary>
/// 第三方功能
/// </summary>
public class ExternalFunction {
    #region IOS
#if PLATFORM_IOS
    //ios对应的函数
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void initIosView();
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void startShareView();
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _PressBuyButton(string url,string gName,string gMethodName);
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern string _GetPhoneData(string getType);
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void startWebView(string url);
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _buyIAP(int itemID);
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _checkRemainOrder();
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _finishTransByID(string transID);
#endif

    #endregion

    #region Android

    #region share

    /// <summary>
    /// 分享到微信
    /// </summary>
    public static void shareWX(string shareTpye,string shareDes,string gameObjectName,string methodName) {
        AndroidJavaClass jc = new AndroidJavaClass("cn.galbetec.drawingSprites.FirstHand");
        jc.CallStatic("startShareActivity", shareTpye, shareDes, gameObjectName, methodName);
    }

    #endregion

    #region 购买石贝（支付宝）

    /// <summary>
    /// 购买石贝
    /// </summary>
    /// <param name="url">该支付请求的接口，合作方的服务器。</param>
    /// <param name="goName">请求之后，字符串的返回值，所在控件的名称</param>
    /// <param name="goMethodName">回调函数</param>
    public static void payMoney(string url, string goName, string goMethodName) {
        AndroidJavaClass jc = new AndroidJavaClass("cn.galbetec.drawingSprites.FirstHand");
        jc.CallStatic("startBuyActivity", url, goName, goMethodName);
    }

    #endregion

    #region 获得本机手机号码
    /// <summary>
    /// 获得本机手机号码
    /// </summary>
    /// <param name="type">请求字符串类型，PhoneNum 表示手机号码</param>
    /// <returns></returns>
    public static string getPhoneData(string type) {
        string transfer = string.Empty;
        AndroidJavaClass jc = new AndroidJavaClass("cn.galbetec.drawingSprites.FirstHand");
        transfer = jc.CallStatic<string>("getPhoneStateString",type);
        return transfer;
    }
    #endregion

    #region 打开外部浏览器
    /// <summary>
    /// 打开外部浏览器
    /// </summary>
    /// <param name="url">网址</param>
    public static void openExternalWeb(string url) {
        AndroidJavaClass jc = new AndroidJavaClass("cn.galbetec.drawingSprites.FirstHand");
        jc.CallStatic("startExternalWeb", url);
    }
    #endregion

    #region 小米计费
    /// <summary>
    ///  小米消耗点接口调用
    /// </summary>
    /// <param name="orderID">服务器返回给cp的订单号</param>
    /// <param name="cpUserInfo">角色扩展信息</param>
    /// <param name="price">价格，单位：分</param>
	public static void buyStone_MI(string orderID, string cpUserInfo, string price) {
		AndroidJavaClass jc = new AndroidJavaClass("cn.galbetec.ds.FirstHand");
		jc.CallStatic("buyStone_MI", orderID, cpUserInfo, price);
	}

    /// <summary>
    /// 小米联网消耗点接口调用
    /// </summary>
    /// <param name="orderID">服务器返回给cp的订单号</param>
    /// <param name="cpUserInfo">角色扩展信息</param>
    /// <param name="price">价格，单位：分</param>
    /// <param name="Strparams">联网验签数据</param>
	public static void buyStoneOnline_MI(string orderID, string cpUserInfo, string price,string Strparams) {
		AndroidJavaClass jc = new AndroidJavaClass("cn.galbetec.ds.FirstHand");
		jc.CallStatic("buyStoneONLINE_MI", orderID, cpUserInfo, price,Strparams);
	}

	/// <summary>
	/// 小米登录
	/// </summary>
	public static void login_MI() {
		AndroidJavaClass jc = new AndroidJavaClass("cn.galbetec.ds.FirstHand");
		jc.CallStatic("loginMI");
	}
    #endregion

    #endregion

    #region IOS

    #region 购买石贝
    //iOS客商户端购买内购物品
    /// <summary>
    /// IOS购买石贝
    /// </summary>
    /// <param name="itemID"> 订单ID</param>
    public static void buyIAP(int itemID) {
#if PLATFORM_IOS && !UNITY_EDITOR
            _buyIAP(itemID);
#endif
    }
    #endregion
    #region CheckOrder
    //check unfinished order 查询未完成订单
    //iOS客户端检查当前未完成订单
	public static void checkOrder() {
#if PLATFORM_IOS && !UNITY_EDITOR
            _checkRemainOrder();
#endif
	}
    #endregion
    #region finish IAP transcation
    /// <summary>
    /// 关闭交易
    /// </summary>
    /// <param name="transID"></param>
    public static void finishTransByID(string transID) {
#if PLATFORM_IOS && !UNITY_EDITOR
            _finishTransByID(transID);
#endif
    }
    #endregion

    #endregion

    #region QHCHlSDK使用

    public static void login_360(bool isSingle) {
        string type = string.Empty;
        if (isSingle) {
            type = "1";
        } else {
            type = "2";
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject javaActivity = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                javaActivity.Call("login_360", type);
            }
        }
    }

    public static void switchUser_360() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject javaActivity = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                javaActivity.Call("doSdkSwitchAccount_360");
            }
        }
    }

    public static void buyStone_360(bool isSinglePay,string userName, string orderID, string userID, string moneyAmount, int itemID) {
        string type = string.Empty;
        if (isSinglePay) {
            type = "1";
        } else {
            type = "2";
        }
        string itemIDStr = string.Empty;
        itemIDStr = itemID.ToString();
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject javaActivity = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                javaActivity.Call("doSdkPay_360", type,userName,userID,orderID,moneyAmount,itemIDStr);
            }
        }
    }

    /// <summary>
    /// 免费退游
    /// </summary>
    public static void quit_360() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject javaActivity = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                javaActivity.Call("doSdkQuit");
            }
        }
    }
    #endregion
}
