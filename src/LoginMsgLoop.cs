/*
 * Handles the account side of the client: login, registration, platform login, region list, email
 * binding and version checks. Each request is serialized and sent as an HTTP POST to the
 * configured record address. Outgoing calls fill a message object, write it into one of two
 * reusable MsgSn buffers and pass it to SendMsg, which allows only one request in flight and shows
 * the busy screen. Reply bytes are parsed into a MsgStruct and pushed onto the shared
 * LoginMsgQueue; Update later pops one message per frame and dispatches it by message ID to the
 * handler registered in Start. Several handlers read fields set by the request before them, such
 * as remembered credentials or the chosen registration and region mode, so requests and replies
 * must pair up in order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DevelopEngine;
using DevelopEngine.Network;
using Development.Network;
using MsgDefine;


/// <summary>
/// Holds parsed login replies between RecvCallBack, which enqueues them, and LoginMsgLoop.Update,
/// which drains them.
/// </summary>
public class LoginMsgQueue : MsgQueue
{
    private static LoginMsgQueue mInstance = null;
    public static LoginMsgQueue Instance
    {
        get
        {
            // Created on first access; every caller after that shares the same queue.
            if (mInstance == null)
            {
                mInstance = new LoginMsgQueue();

            }
            return mInstance;
        }
    }
}


public class LoginMsgLoop : MonoSingleton<LoginMsgLoop>
{
    public delegate bool MsgProcDelegate(MsgUsn usn);
    /// <summary>
    /// Maps each reply ID to its handler; it is filled once in Start, and an ID with no entry is
    /// only logged in Update.
    /// </summary>
    Dictionary<EMsgID, MsgProcDelegate> m_procs = new Dictionary<EMsgID, MsgProcDelegate>();

    /// <summary>
    /// Reusable serialization buffer, constructed with 128 in Start. The getter resets it before
    /// handing it out, so each request writes into an emptied buffer, and it returns null until
    /// Start has run.
    /// </summary>
    private MsgSn smallMsgSn;
    public MsgSn SmallMsgSn { get { if (smallMsgSn != null) { smallMsgSn.Reset(); return smallMsgSn; } return null; } }
    /// <summary>
    /// Same pattern as SmallMsgSn but built with 512; RegistUser and BindingEmail use it.
    /// </summary>
    private MsgSn midMsgSn;
    public MsgSn MidMsgSn { get { if (midMsgSn != null) { midMsgSn.Reset(); return midMsgSn; } return null; } }
    WWW m_www = null;
    /// <summary>
    /// Set by SendMsg and cleared by RecvCallBack on every outcome; while true, further SendMsg
    /// calls are dropped with an error log.
    /// </summary>
    bool m_isRequst = false;
    public UserNetInfo NetInfo;//返回结果

    MsgRegionList m_regionList;

    /// <summary>
    /// Plain-text credentials kept by RegistUser so OnRegister can save them once the server
    /// accepts the registration.
    /// </summary>
    private string newUserName;
    private string newPassWord;
    /// <summary>
    /// Chosen by registNewUser and read in OnRegistRe to decide between fetching region info and
    /// continuing with platform login.
    /// </summary>
    private EAutoRegistType currentAutoRegist;
    /// <summary>
    /// Set by getRegionList and read in OnRegionList to pick which main-menu initializer receives
    /// the region data.
    /// </summary>
    private EGetRegionMsgType currentGetRegionMsgType;
    // Use this for initialization
    void Start()
    {
        smallMsgSn = new MsgSn(128);
        midMsgSn = new MsgSn(512);
        // Handlers must be registered before the first reply is dispatched; running this twice
        // would throw, because Dictionary.Add rejects duplicate IDs.
        RegisterMsgProc();//消息注册
    }
    /// <summary>
    ///  消息注册
    /// </summary>
    private void RegisterMsgProc()
    {
        m_procs.Add(EMsgID.EmsgID_UserRegisterRet, OnRegister);
        m_procs.Add(EMsgID.EmsgID_Login_Ret, OnLoginRet);
        m_procs.Add(EMsgID.EmsgID_UserRegionList, OnRegionList);
        m_procs.Add(EMsgID.EmsgID_NewUserInfo, OnRegistRe);
        m_procs.Add(EMsgID.EmsgID_PlatformLogionRet, OnPlatformLoginRet);        
        m_procs.Add(EMsgID.EmsgID_s2c_BindEmail, bingdingEmailRet);
        m_procs.Add(EMsgID.EmsgID_s2c_ClientVersonError, OnErrorVersion);
    }

    /// <summary>
    /// 消息处理
    /// </summary>
    void Update()
    {
        // Only one message is dispatched per frame, so a backlog drains over several frames.
        if (LoginMsgQueue.Instance.Count > 0)
        {
            MsgStruct ms = LoginMsgQueue.Instance.DeQueue();
            if (ms != null)
            {
                MsgUsn usn = new MsgUsn(ms.msgBody);
                if (m_procs.ContainsKey((EMsgID)ms.msgID))
                {
                    // A handler returning false is only logged; the message has already been
                    // dequeued and is not retried.
                    if (!m_procs[(EMsgID)ms.msgID](usn))
                    {
                        Debug.Log("消息id=" + ms.msgID + " return false");
                    }
                }
                else
                {
                    Debug.Log("未知消息id=" + ms.msgID);
                }
            }
        }
    }
    
    //消息发送
    public void SendMsg(MemoryStream msg, uint len)
    {
        // Only one request may be outstanding; a call made before the previous reply arrives is
        // discarded, not queued.
        if (m_isRequst)
        {
            Debug.LogError("上一次请求未完成");
            return;
        }
        //拷贝字节   
        byte[] trueMsg = new byte[len];
        // Takes just the first len bytes, the length reported by CalcLen, so bytes beyond the
        // serialized message are not posted; Array.Copy throws if len exceeds the stream's
        // contents.
        System.Array.Copy(msg.ToArray(), trueMsg, len);

        MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
        m_isRequst = true;
        //发送网络请求
        StartCoroutine(SubmitRecord(trueMsg));
    }
    /// <summary>
    /// Posts the bytes to GameConfig.recordAddress (a WWW built with a body sends a POST) and
    /// resumes once the response or an error arrives.
    /// </summary>
    IEnumerator SubmitRecord(byte[] data)
    {

        bool isSuccess = false;
      
        m_www = new WWW(MonoSingleton<GameConfig>.Instance.recordAddress, data);
       
        yield return m_www;

        // A non-empty error string marks failure; the body bytes are still passed on, but
        // RecvCallBack ignores them in that case.
        if (!string.IsNullOrEmpty(m_www.error))
        {
            isSuccess = false;
            Debug.Log(m_www.error);
        }
        else
        {
            isSuccess = true;
            if (!string.IsNullOrEmpty(m_www.text))
            {
                Debug.Log(m_www.text);
            }
        }

        RecvCallBack(isSuccess, m_www.bytes);
    }

    //消息接收
    public void RecvCallBack(bool isSuccess, byte[] data)
    {
      
        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");       
        if (isSuccess)
        {
            // An empty successful response clears the in-flight flag and returns without enqueuing
            // anything.
            if (data == null || data.Length == 0)
            {
                Debug.LogError("response data length == 0");
                m_isRequst = false;
                return;
            }
            // Parses from offset 0; the result is only queued, and its handler runs on a later
            // Update rather than here.
            MsgStruct ms = NetWorkHelper.GetMsgStruct(data, 0);
            if (ms != null)
            {
                LoginMsgQueue.Instance.EnQueue(ms);
            }
        }
        else
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("连接服务器失败，请重试");
            MonoSingleton<UIManager>.Instance.ShowUI<UINotice>("UI_Notice");
        }
        // Reached after both success and failure, so the next SendMsg is allowed even when parsing
        // produced null.
        m_isRequst = false;
    }
    /// <summary>
    /// 注册新用户
    /// </summary>
    /// <param name="userName"></param>
    /// <param name="passWord"></param>
    /// <param name="platform"></param>
    /// <param name="proPlatForm"></param>
    public void RegistUser(string userName, string passWord,int platform,int proPlatForm)
    {
        newUserName = userName;
        newPassWord = passWord;
        MsgUserRegister msg = new MsgUserRegister();
        msg.userName = userName;
        // The server receives the MD5 hash of the password with the literal suffix "void"
        // appended; LoginGame, BindingEmail and ReRegister hash the same way, so a change must be
        // made in all four.
        msg.password = MD5Common.GetMd5Hash(passWord + "void");
        msg.platform = platform;//新增 11/15
        msg.promotionPlatform = proPlatForm;
        MsgSn sn = MidMsgSn;
        msg.Sn(sn);
        MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
        this.SendMsg(sn.GetMsg(), sn.CalcLen());

    }
    /// <summary>
    /// 新用户回调
    /// </summary>
    /// <param name="usn"></param>
    /// <returns></returns>
    bool OnRegister(MsgUsn usn)
    {
        MsgUserRegisterRet msg = new MsgUserRegisterRet();
        msg.Usn(usn);
        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");

        // Promotion platforms 0 and 4 use the direct account flow; any other value treats a
        // successful registration as the first step of platform login.
        if (MonoSingleton<GameConfig>.Instance.promotionPlatform == 0 || MonoSingleton<GameConfig>.Instance.promotionPlatform == 4)
        {
            if (msg.IsSuccess)
            {
                MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("注册成功");
                UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_Register);
                MonoSingleton<UIManager>.Instance.ShowUI<UINotice>("UI_Notice");
                // Saves the credentials remembered by RegistUser, not fields from the reply.
                GameInfo.Instance.user.userName = newUserName;
                GameInfo.Instance.user.password = newPassWord;
                GameInfo.Instance.user.Save();
                MonoSingleton<UIManager>.Instance.GetUI<UIUserInfo>("UI_userInfo").TestAccountType();
                MonoSingleton<UIManager>.Instance.GetUI<UIUserInfo>("UI_userInfo").StartGame();
            }
            else
            {
                MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("用户名重复");
                MonoSingleton<UIManager>.Instance.ShowUI<UINotice>("UI_Notice");
            }
        }
        else
        {
            if (msg.IsSuccess)//注册成功
            {
                //这儿开始走平台登陆
                //平台登陆优先享用注册接口                
                MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
                // The reply to this request is handled by OnPlatformLoginRet.
                RePlatformLogin(MonoSingleton<GameConfig>.Instance.platform, MonoSingleton<GameConfig>.Instance.promotionPlatform, MonoSingleton<MainGame>.Instance.PlatformId);
            }
            else
            {
                MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("昵称重复");
                MonoSingleton<UIManager>.Instance.ShowUI<UINotice>("UI_Notice");
            }
        }
 

        return true;
    }
    /// <summary>
    ///  //平台登陆
    /// </summary>
    /// <param name="platform"></param>
    /// <param name="promotionPlatform"></param>
    /// <param name="platformId"></param>
    public void RePlatformLogin(int platform, int promotionPlatform, string platformId)
    {


        // Stored on MainGame so registNewUser can send it as the promotion ID if the platform
        // account turns out not to exist.
        MonoSingleton<MainGame>.Instance.PlatformId = platformId;
        MsgPlatformLogion msg = new MsgPlatformLogion();
        msg.platform = platform;
        msg.promotionPlatform = promotionPlatform;
        msg.platformId = platformId;
        MsgSn sn = SmallMsgSn;
        msg.Sn(sn);
        this.SendMsg(sn.GetMsg(), sn.CalcLen());
    }
    private bool OnPlatformLoginRet(MsgUsn usn)
    {
        MsgPlatformLogionRet msg= new MsgPlatformLogionRet();
        msg.Usn(usn);

        // Result codes: 2 means success, 0 an unknown account, 1 a wrong password; any other value
        // is only logged.
        if (msg.longinRet == 2)
        {
            // On success, the server's user ID (cast to uint) and name replace the stored ones,
            // and control passes to MsgLoop to enter a region.
            GameInfo.Instance.user.userId = (uint) msg.userid;
            GameInfo.Instance.user.userName = msg.userName;
            GameInfo.Instance.user.Save();           
            MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MainMenu");
            MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
            MonoSingleton<MsgLoop>.Instance.LoginSuccessEnterRegion();//5.0要用
                                
        }
        else
        {
            MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
            if (msg.longinRet == 0)
            {
                // An unknown platform account triggers automatic registration in proplatForm mode;
                // OnRegistRe then calls RePlatformLogin again, so the sequence is login, register,
                // login.
                registNewUser(MonoSingleton<GameConfig>.Instance.platform, MonoSingleton<GameConfig>.Instance.promotionPlatform,EAutoRegistType.proplatForm);
            }
            else if (msg.longinRet == 1)
            {
                MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("密码错误");
            }
            else
            {
                Debug.Log("unknow login result");
            }
        }
        return true;
    }
    
    /// <summary>
    /// Auto
    /// </summary>
    public enum EAutoRegistType
    {
        normal,
        proplatForm
    }
    /// <summary>
    /// Selects how OnRegionList uses the received region data: the full menu with user name, or
    /// region info only.
    /// </summary>
    public enum EGetRegionMsgType
    {
        normal,
        platForm
    }
    public void registNewUser(int platform,int proPlatform,EAutoRegistType type)
    {
        // Must be set before sending, because OnRegistRe reads it when the reply arrives.
        currentAutoRegist = type;        
        MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
        MsgNewUserRegister msg = new MsgNewUserRegister();
        msg.platform = platform;
        msg.promotionPlatform = proPlatform;
        // 0为自动注册，1为平台渠道注册
        if (type == EAutoRegistType.normal)
        {
            // Plain automatic registration sends the literal "none", while platform mode sends the
            // ID stored earlier by RePlatformLogin.
            msg.promotionId = "none";
        }
        else if (type == EAutoRegistType.proplatForm)
        {
            msg.promotionId = MonoSingleton<MainGame>.Instance.PlatformId;
        }

        MsgSn sn = SmallMsgSn;
        msg.Sn(sn);
        this.SendMsg(sn.GetMsg(), sn.CalcLen());

    }
    /// <summary>
    /// 新用户注册回调
    /// </summary>
    /// <param name="usn"></param>
    /// <returns></returns>
    private bool OnRegistRe(MsgUsn usn)
    {
        // The register event is fired before the reply is decoded.
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_Register);
       
        MsgNewUserInfo msg = new MsgNewUserInfo();
        msg.Usn(usn);
        Debug.Log("新注册的userName: " + msg.userName);

        // The server-issued name and password are stored both as the current login and as the
        // auto-registered pair.
        GameInfo.Instance.user.userName = msg.userName;//保存帐号密码
        GameInfo.Instance.user.password = msg.password;
        GameInfo.Instance.user.autoRegUserName = msg.userName;
        GameInfo.Instance.user.autoRegPassWord = msg.password;
        GameInfo.Instance.user.Save();

        
        if (currentAutoRegist == EAutoRegistType.normal)
        {
         
            MonoSingleton<MainGame>.Instance.getRegionInfo();//这儿获取自己的服务器信息
        }
        else {
            //这儿开始走平台登陆
            RePlatformLogin(MonoSingleton<GameConfig>.Instance.platform, MonoSingleton<GameConfig>.Instance.promotionPlatform, MonoSingleton<MainGame>.Instance.PlatformId);
        }
        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
        
        return true;
    }
    //获取区域列表
    //获取后跳转到主菜单
    public void getRegionList(EGetRegionMsgType type)
    {
       
        // Recorded before sending so OnRegionList can tell which kind of request its reply belongs
        // to.
        currentGetRegionMsgType = type;
        Msg_c2s_ClientRegions msg = new Msg_c2s_ClientRegions();
        msg.ClientVerson = MonoSingleton<GameConfig>.Instance.version;
        MsgSn sn = SmallMsgSn;
        msg.Sn(sn);
        this.SendMsg(sn.GetMsg(), sn.CalcLen());

    }
    /// <summary>
    /// 获取可用服列表
    /// </summary>
    /// <param name="usn"></param>
    /// <returns></returns>
    private bool OnRegionList(MsgUsn usn)
    {
        MsgRegionList msg = new MsgRegionList();
        msg.Usn(usn);
        // The region list goes to the user record first; both branches below then read regionName
        // back from that record.
        GameInfo.Instance.user.setUserRegionInfo(msg.regionlist);

        if (currentGetRegionMsgType == EGetRegionMsgType.normal)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>("UI_MainMenu").initMainMenuInfo(GameInfo.Instance.user.userName, GameInfo.Instance.user.regionName);
        }
        else if (currentGetRegionMsgType == EGetRegionMsgType.platForm)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>("UI_MainMenu").initMainMenuRegionInfo(GameInfo.Instance.user.regionName);
        }

        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
        return true;
    }

    //消息发送
    //登陆
    public void LoginGame(string username, string password, string imei)
    {


        MsgUserLogin msg = new MsgUserLogin();
        // Keeps the plain-text name and password in the fields below so OnLoginRet can save them,
        // which it does only when login succeeds.
        userName = username;
        this.password = password;
        msg.userName = username;
        msg.password = MD5Common.GetMd5Hash(password + "void");
        msg.mei = imei;
        MsgSn sn = SmallMsgSn;
        msg.Sn(sn);
        MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
        this.SendMsg(sn.GetMsg(), sn.CalcLen());
    }
    /// <summary>
    /// Written by LoginGame and read by OnLoginRet.
    /// </summary>
    private string userName;
    private string password;

    //消息处理

    //登陆回调
    bool OnLoginRet(MsgUsn usn)
    {
        MsgUserLoginRet msg = new MsgUserLoginRet();
        msg.Usn(usn);

        // Same result codes as platform login: 2 means success, 0 an unknown user, 1 a wrong
        // password.
        if (msg.longinRet == 2)
        {
            GameInfo.Instance.user.userName = userName;
            GameInfo.Instance.user.password = password;
            GameInfo.Instance.user.userId = msg.userid;
            GameInfo.Instance.user.Save();
            Debug.Log("成功");
            MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
            MonoSingleton<MsgLoop>.Instance.LoginSuccessEnterRegion();
        }
        else
        {
            MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
            if (msg.longinRet == 0)
            {
                MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("用户名不存在");
            }
            else if (msg.longinRet == 1)
            {
                MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("密码错误");
            }
            else
            {
                Debug.Log("unknow login result");
            }
        }
        return true;
    }

    /// <summary>
    /// 绑定邮箱
    /// </summary>
    /// <param name="name"></param>
    /// <param name="password"></param>
    /// <param name="email"></param>
    public void BindingEmail(string name, string password, string email)
    {
        Msg_c2s_BindEmail msg = new Msg_c2s_BindEmail();
        msg.userName = name;
        msg.passwrod = MD5Common .GetMd5Hash(password + "void");
        msg.email = email;
        // Uses the larger buffer, like RegistUser; the reply is handled by bingdingEmailRet.
        MsgSn sn = MidMsgSn;
        msg.Sn(sn);
        MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
        this.SendMsg(sn.GetMsg(), sn.CalcLen());
    }
    private bool BindResult(MsgUsn usn)
    {
        Msg_s2c_BindEmail msg = new Msg_s2c_BindEmail();
        msg.Usn(usn);

        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");

        if (msg.isBindSuccess)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("绑定成功");
        }
        else
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("绑定失败");
        }
        return true;
    }

    /// <summary>
    /// 再次进行验证，同时平台Id推送
    /// </summary>
    /// <param name="username"></param>
    /// <param name="password"></param>
    public void ReRegister(string username, string password, int platform, int promotionPlatform, string platformId)
    {
        // The reply arrives as a UserRegisterRet and goes to OnRegister, the same handler as for
        // RegistUser.
        MsgUserRegister msg = new MsgUserRegister();
        msg.userName = username;
        msg.password = MD5Common.GetMd5Hash(password + "void");
        msg.platform = platform;
        msg.promotionPlatform = promotionPlatform;
        msg.paltformId = platformId;
        MsgSn sn = SmallMsgSn;
        msg.Sn(sn);
        this.SendMsg(sn.GetMsg(), sn.CalcLen());
    }

    /// <summary>
    /// RecvCallBack has already hidden the busy screen before this runs, so this handler only shows
    /// the result notice.
    /// </summary>
    bool bingdingEmailRet(MsgUsn usn)
    {
        Msg_s2c_BindEmail msg = new Msg_s2c_BindEmail();
        msg.Usn(usn);
        if (msg.isBindSuccess)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("绑定成功");
        }
        else
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("绑定失败");
        }
        return true;
    }

    bool OnErrorVersion(MsgUsn usn)
    {
        //这儿更新版本号与提示文字, 还有更新地址
        Msg_s2c_ClientVersonError msg = new Msg_s2c_ClientVersonError();
        msg.Usn(usn);
        // The message box's confirm button calls UpdateAPP.
        MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "请更新至最新版再进入游戏，更新前切勿卸载！", "确定", new UIMessageBox.DelegeCallBack(UpdateAPP));

        return true;
    }

    /// <summary>
    ///  更新
    /// </summary>
    private void UpdateAPP()
    {
        string downLoadAddress = string.Empty;
        // Only promotion platforms 3 and 4 map to a configured download address; any other value
        // leaves the address empty when it is opened.
        switch (MonoSingleton<GameConfig>.Instance.promotionPlatform)
        {
            case 3://360
                downLoadAddress =MonoSingleton<GameConfig>.Instance.downAPK360Url;
                break;
            case 4://appstore
                downLoadAddress = MonoSingleton<GameConfig>.Instance.downIpaAppStore;
                break;
         }
        ExternalFunction.openExternalWeb(downLoadAddress);
    }
}
