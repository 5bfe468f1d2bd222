using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DevelopEngine;

public class MainGame : MonoSingleton<MainGame>
{
    private AsyncOperation asy;
    private UILoading loading;

    public UILoading obj_loadTest;
    //对应PlatForm中 的 userName password 
    public TextAsset userBasic;

    public bool addFriendUpdate = false;

    public string nowUI;

    public bool isInGame = false;

    public PlatFormPC platFormPC;

    public PlatFormAndroid platFormAndroid;

    public PlatFormIos platFormIos;
    public string promotionLoginName;

    public int startGameClickCount = 0;

    public bool updateAllRankingWhenStart = true;

    public UIPetMain.EUIPtemainType currentUIPetmainType;

    public uint nowFeedFriendUid;

    public string PlatformId = "none";
    public bool FirstGoInToHall = false;

    float hjTime = 0;

    // Use this for initialization
    void Awake()
    {
        Application.runInBackground = true;
        PlatformId = "none";
#if !UNITY_EDITOR && (UNITY_IPHONE || UNITY_ANDROID)
        Handheld.PlayFullScreenMovie("logo_2_final.mp4", Color.black ,FullScreenMovieControlMode.Hidden,FullScreenMovieScalingMode.AspectFill);
#endif
    }
    void Start()
    {
        GlobalDefine.TimeScale = Time.timeScale;

        if (!MonoSingleton<GameConfig>.Instance.LoadConfig())
        {
            Debug.LogError("load config error");
            Application.Quit();
        }

        GameInfo.IsEncrypt = true;
        switch (MonoSingleton<GameConfig>.Instance.isFpsShow)
        {
            case 0:
                FPSCalc.SetFpsVisible(true);
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                FPSCalc.SetFpsVisible(true);
                break;
        }
        MonoSingleton<UIManager>.Instance.InitUi();

        MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();

        StartCoroutine(StartGame());

         UmengGame.StartUmeng();
    }

    IEnumerator StartGame()
    {
        asy = Application.LoadLevelAsync("ResouceScence");
        yield return asy;

        MonoSingleton<ResouceManager>.Instance.InitResouce();
        MonoSingleton<MessageManager>.Instance.InitMessageManager();

        GameTables.petResolveTable = MonoSingleton<ResouceManager>.Instance.GetData<PetResolveTable, PetResolveTemplate>("PetResolveTable");
        GameTables.petSkillTable = MonoSingleton<ResouceManager>.Instance.GetData<PetSkillTable, PetSkillTemplate>("PetSkillTable");
        GameTables.petStarTable = MonoSingleton<ResouceManager>.Instance.GetData<PetStarTable, PetStarTemplate>("PetStarTable");
        GameTables.petStarUpTable = MonoSingleton<ResouceManager>.Instance.GetData<PetStarUpTable, PetStarUpTemplate>("PetStarUpTable");
        GameTables.petTable = MonoSingleton<ResouceManager>.Instance.GetData<PetTable, PetTemplate>("PetTable");
        GameTables.roleTable = MonoSingleton<ResouceManager>.Instance.GetData<RoleTable, RoleTemplate>("RoleTable");
        GameTables.roleLevelTable = MonoSingleton<ResouceManager>.Instance.GetData<RoleLevelTable, RoleLevelTemplate>("RoleLevelTable");
        GameTables.roleSkillLevelTable = MonoSingleton<ResouceManager>.Instance.GetData<RoleSkillLevelTable, RoleSkillLevelTemplate>("RoleSkillLevelTable");
        GameTables.roleSkillTable = MonoSingleton<ResouceManager>.Instance.GetData<RoleSkillTable, RoleSkillTemplate>("RoleSkillTable");
        GameTables.buffTable = MonoSingleton<ResouceManager>.Instance.GetData<BuffTable, BuffTemplate>("BuffTable");
        GameTables.evaluateTable = MonoSingleton<ResouceManager>.Instance.GetData<EvaluateTable, EvaluateTemplate>("EvaluateTable");

        GameTables.levelTable = MonoSingleton<ResouceManager>.Instance.GetData<LevelTable, LevelTemplate>("LevelTable");
        GameTables.levelNpcTable = MonoSingleton<ResouceManager>.Instance.GetData<LevelNpcTable, LevelNpcTemplate>("LevelNpcTable");
        GameTables.levelTaskTable = MonoSingleton<ResouceManager>.Instance.GetData<LevelTaskTable, LevelTaskTemplate>("LevelTaskTable");
        GameTables.npcTable = MonoSingleton<ResouceManager>.Instance.GetData<NpcTable, NpcTemplate>("NpcTable");
        GameTables.npcSkillTable = MonoSingleton<ResouceManager>.Instance.GetData<SkillTable, SkillTemplate>("SkillTable");
        GameTables.shopTable = MonoSingleton<ResouceManager>.Instance.GetData<ShopTable, ShopTemplate>("ShopTable");
        GameTables.helpTable = MonoSingleton<ResouceManager>.Instance.GetData<HelpTable, HelpTemplate>("HelpTable");
        GameTables.itemTable = MonoSingleton<ResouceManager>.Instance.GetData<ItemTable, ItemTemplate>("ItemTable");
        GameTables.uitransTable = MonoSingleton<ResouceManager>.Instance.GetData<UITransTable, UITransTemplate>("UITransTable");
        GameTables.guidTable = MonoSingleton<ResouceManager>.Instance.GetData<NewGuidTable, NewGuidTemplate>("NewGuidTable");
        GameTables.emotionTable = MonoSingleton<ResouceManager>.Instance.GetData<EmotionTable, EmotionTemplate>("EmotionTable");
        GameTables.taskTable = MonoSingleton<ResouceManager>.Instance.GetData<TaskTable, TaskTemplate>("TaskTable");
        GameTables.luckyDrawTable = MonoSingleton<ResouceManager>.Instance.GetData<LuckyDrawTable, LuckyDrawTemplate>("LuckyDrawTable");
        GameTables.sensitiveWordsTable = MonoSingleton<ResouceManager>.Instance.GetData<SensitiveWordsTable, SensitiveWordsTemplate>("SensitiveWordsTable");

        MonoSingleton<UIManager>.Instance.InitUITransTemplate();

        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");

        MonoSingleton<UIManager>.Instance.ShowUI<UIBackGround>("UI_Background");

        MonoSingleton<UIManager>.Instance.GetUI<UILoading>("UI_Loading").InitLoading(MonoSingleton<UIManager>.Instance.uifirstLoading);

        MonoSingleton<UIManager>.Instance.ShowUI<UILoading>("UI_Loading");
        MonoSingleton<UIManager>.Instance.GetUI<UILoading>("UI_Loading").ShowLoading(InitMainMenu);

        MonoSingleton<GraphicsQuality>.Instance.SetGraphicsQuality(MonoSingleton<GraphicsQuality>.Instance.GraphicsQualityLevel);
    }

    public void GetAddress()
    {
        if (!MonoSingleton<GameConfig>.Instance.isDebug)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();

            Record r = Record.CreateRecord(MonoSingleton<GameConfig>.Instance.getAddressUrl, getAddress);
            r.AddField("v", MonoSingleton<GameConfig>.Instance.version);
            r.Submit();
        }
        else
        {
            InitMainMenu();
        }
        
    }
    private void getAddress(bool isSuccess, string res)
    {
        if (isSuccess)
        {
            Debug.Log("获取大区地址结果" + res);

            string status = JsonForNet.GetJsonContent(res, "status");
            int status_ui = int.Parse(status);
            switch (status_ui)
            {
                case 1:
                    InitMainMenu();
                    break;
                case 0:
                    MonoSingleton<GameConfig>.Instance.recordAddress = JsonForNet.GetJsonContent(res, "url");

                    InitMainMenu();
                    break;
            }
        }
        else
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "登陆服务器失败请重启游戏", "确定", null);
        }
    }

    public void InitMainMenu()
    {
        switch ((EGamePlatForm)MonoSingleton<GameConfig>.Instance.platform)
        {
            case EGamePlatForm.pc:
                platFormPC = new PlatFormPC ();
                platFormPC.InitMainMenu();
                checkUser();
                break;
            case EGamePlatForm.ios:
                platFormIos = new PlatFormIos();
                platFormIos.InitMainMenu();
                checkUser();
                break;
            case EGamePlatForm.android:
                platFormAndroid = new PlatFormAndroid ();
                platFormAndroid.InitMainMenu();
                break;
        }

    }
    public void LoadSave()
    {
		if (Singleton<GameInfo>.Instance.LoadSave())
        {
            Debug.Log("load save success!");

            Singleton<GameInfo>.Instance.user.isRegistered = true;
        }
        else
        {
            Singleton<GameInfo>.Instance.LoadSave(userBasic.bytes);

            Singleton<GameInfo>.Instance.Save();
            Singleton<GameInfo>.Instance.user.isRegistered = false;
            Debug.Log("load Default success!");
        }

        if (Singleton<GameInfo>.Instance.user.userName.Equals("none") || Singleton<GameInfo>.Instance.user.password.Equals("none"))
        {
            Singleton<GameInfo>.Instance.user.isRegistered = false;
        }
    }

    void checkUser()
    {
        if (Singleton<GameInfo>.Instance.user.isRegistered)
            getRegionInfo();
        else
        {
            MonoSingleton<LoginMsgLoop>.Instance.registNewUser(MonoSingleton<GameConfig>.Instance.platform, MonoSingleton<GameConfig>.Instance.promotionPlatform, LoginMsgLoop.EAutoRegistType.normal);
        }
    }

    public void getRegionInfo()
    {
        MonoSingleton<LoginMsgLoop>.Instance.getRegionList(LoginMsgLoop.EGetRegionMsgType.normal);
    }

    public void BackToNetUI()
    {
        StartCoroutine(LoadEmptyScenceToNetUI());
    }

    public void ToUI()
    {
        StartCoroutine(LoadEmptyScenceToNetHall());
    }

    IEnumerator LoadEmptyScenceToNetHall()
    {
        AsyncOperation asy = Application.LoadLevelAsync("EmptyScence");
        MonoSingleton<ResouceManager>.Instance.ClearAll();

        yield return asy;
    }

    IEnumerator LoadEmptyScenceToNetUI()
    {

        MonoSingleton<ResouceManager>.Instance.ClearAll();

        ReleaseResource();

        MonoSingleton<UIManager>.Instance.UnLoadAll();

        AsyncOperation asy = Application.LoadLevelAsync("EmptyScence");
        yield return asy;

        InitMainMenu();
    }

    public void ReleaseResource()
    {
        System.GC.Collect();
    }

    void OnDrawGizmos()
    {
        if (FighterManager.CurrFighter != null)
        {
            FighterManager.CurrFighter.OnDrawGizmos();
        }

        NativeFighter native = FighterManager.CurrFighter as NativeFighter;
        if (native != null && native.ShapeStar != null)
        {
            native.ShapeStar.Map.DrawGrids();
        }

    }
    
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "您是否要退出游戏", "确定", onQuit, "取消", null);
        }

        if (GameInfo.Guid != null)
        {
            GameInfo.Guid.OnLoop();
        }
    }

    public void onQuit()
    {
        switch (MonoSingleton<GameConfig>.Instance.promotionPlatform)
        {
            case 0:
                NomorQuit();
                break;
            case 1:
                NomorQuit();
                break;
            case 2:
                QuitByAndroid();
                ExternalFunction ex = new ExternalFunction();
                break;
            case 3:
                ExternalFunction.quit_360();
                break;
            case 4:
                NomorQuit();
                break;
            case 5:
                NomorQuit();
                break;
            case 6:
                QuitByAndroid();
                break;
            default:
                break;
        }
    }

    public void QuitByAndroid()
    {
        MonoSingleton<MsgLoop>.Instance.CloseConnect();
        Singleton<GameInfo>.Instance.user.Save();
        FighterManager.CurrFighter = null;
    }

    public void NomorQuit()
    {
        MonoSingleton<MsgLoop>.Instance.CloseConnect();
        Application.Quit();
    }

    public void QuitBy360SDK(string para)
    {
        NomorQuit();
    }

    void OnApplicationQuit()
    {
        Singleton<GameInfo>.Instance.user.Save();
        FighterManager.CurrFighter = null;
    }

    public void OnPlatformLogin(string platformId)
    {
        MonoSingleton<MainGame>.Instance.PlatformId = platformId;
        if (MonoSingleton<MainGame>.Instance.PlatformId != "none")
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
            MonoSingleton<LoginMsgLoop>.Instance.RePlatformLogin(MonoSingleton<GameConfig>.Instance.platform, MonoSingleton<GameConfig>.Instance.promotionPlatform, MonoSingleton<MainGame>.Instance.PlatformId);
        }
    }

    public void VerifyUser(string uinAndSessionId)
    {
        Debug.Log("fromAndroid");
        string[] infoSpilt = uinAndSessionId.Split(new char[] { '-' });
        string uin = infoSpilt[0];
        string sesssionid = infoSpilt[1];
        Debug.Log("uinFormAndroid: " + uin);
        Debug.Log("sesssionidFormAndroid: " + (string.IsNullOrEmpty(sesssionid) ? "none" : "***"));
    }

    public void VerifyRecipe(string data)
    {
        MonoSingleton<BuyStone>.Instance.VerifyIos(data);
    }

    public void VerifyUser_UC(string sid)
    {
    }

    public void UpdateDiamond()
    {
        MonoSingleton<MsgLoop>.Instance.ReServerPaySuccess();
    }

    public void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Debug.Log("OnApplicationPause" + isPause);
            if (FighterManager.CurrFighter != null && FighterManager.CurrFighter.FighterType == EFighterType.EFighterType_Rival)
            {
                MonoSingleton<MsgLoop>.Instance.CloseConnect();
            }
        }
        else
        {
            if (FighterManager.CurrFighter != null && FighterManager.CurrFighter.FighterType == EFighterType.EFighterType_Rival)
            {
                UIMessageBox box = MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox");
                box.ShowMessageBox("提示", "与服务器断开连接，请重试或重新启动", "确定", BackToNetUI);
            }
        }
    }

    public void SetUIBusyVisible(string show)
    {
        if ("true".Equals(show))
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
        }
        else
        {
            MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
        }
    }
}
