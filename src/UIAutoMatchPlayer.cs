/*
 * Runs the matchmaking screen shown while the player waits for an opponent and for the battle to
 * start. InitAutoMatch resets the labels and stores the player role, which ShowMyRoleInfo and
 * ShowOhterRoleInfo then need, and ShowTaskInfo adds the level task, its reward and the level id.
 * Update runs two timers. While isCountNum is set during auto matching, it counts up to
 * WaitPlayTime and then offers to challenge idle online players. Once FighterManager.IsCountdown
 * is set, it ticks the start countdown for WaitingTime seconds, then unloads this screen and tells
 * the fighter that preparation is done. OnBack and the idle-player prompt cancel matching through
 * FighterManager and MsgLoop.
 */
using DevelopEngine;
using UnityEngine;


public class UIAutoMatchPlayer : DevelopEngine.UIBase
{
    /// <summary>
    /// The start countdown's length in seconds, set in Start.
    /// </summary>
    private const float WaitingTime = 5f;
    private const string GOLD = "shangfang_jinbi";
    private const string DIAMION = "shangfang_zuanshi";
    private const string EXP = "zhandoujieguo_jingyan";
    private const string HONOR = "dating_rongyu";

    public UISprite MainPetIco;
    public UISprite OtherPetIco;
    public UILabel MyNickName;
    public UILabel OtherNickName;
    public UILabel TaskContext;
    /// <summary>
    /// Set to a default but not read by the code here; reward icons come from the task template in
    /// AwardGoods.
    /// </summary>
    private EAwardType m_awardType = EAwardType.EAwardType_Stone;   //奖励类型
    private Vector3 AwardGoodsASpritePos = new Vector3(-100f, -350f, 0);
    private Vector3 AwardGoodsBSpritePos = new Vector3(50f, -350f, 0);
    public UISprite RewardGoodsA;
    public UISprite RewardGoodsB;
    public UILabel RewardACount;
    public UILabel RewardBCount;

    public UILabel lab_CountdownStart;              //倒计时开始的数字
    public UILabel lab_CountdownWait;               //与玩家相遇时显示的等待倒计时

    private float m_roleMoveSpeed = 5f;             //角色移动速度

    /// <summary>
    /// Seconds left in the start countdown; set in Start and only decremented in Update, never
    /// reset here.
    /// </summary>
    private float m_waitingdeltaTime;               //等待准备时间
    private RoleNew m_role;
    /// <summary>
    /// Time since the countdown label last changed; reset to 0 each time it reaches one second.
    /// </summary>
    private float m_countdownDeltaTime;             //倒计时时间
    /// <summary>
    /// Number shown on the start label; it goes down by one for every full second of countdown.
    /// </summary>
    public int m_countdownIndex = 0;
    /// <summary>
    /// Seconds of auto matching before the idle-player prompt appears.
    /// </summary>
    public float WaitPlayTime = 0f;
    private int m_leveId;                           //关卡ID  
    /// <summary>
    /// True while the online-player wait timer runs: set when the screen becomes visible and
    /// cleared when the start countdown begins or the prompt is shown.
    /// </summary>
    private bool isCountNum = false;
    /// <summary>
    /// Seconds counted by the online-player wait timer; SetVisible resets it to 0.
    /// </summary>
    private float countForOnlinePlayer = 0f;               //与在线玩家对战时的倒计时

    /// <summary>
    /// 进匹配页面时的初始化
    /// </summary>
    public void InitAutoMatch()
    {
        // ShowMyRoleInfo and ShowOhterRoleInfo read m_role, so this method must run before them.
        this.m_role = GameInfo.Instance.PlayerRole;
        this.MainPetIco.spriteName = string.Empty;
        
        this.OtherPetIco.enabled = false;
        this.MyNickName.text = string.Empty;
        this.OtherNickName.enabled = false;
       
        this.RewardGoodsA.enabled = false;
        this.RewardACount.enabled = false;
        
        this.TaskContext.enabled = false;

        // The start label is filled now but stays hidden until Update begins the countdown.
        this.lab_CountdownStart.text = this.m_countdownIndex.ToString();
        this.lab_CountdownStart.enabled = false;

        //匹配界面中玩家相遇前面的倒计时
        this.lab_CountdownWait.gameObject.SetActive(false);
        lab_CountdownWait.text = this.WaitPlayTime.ToString();

        GlobalDefine.PlayGame();
    }

    /// <summary>
    /// 点击返回按钮的处理
    /// </summary>
    private void OnBack()
    {
        // The top bar and hall are restored before the cancel messages are sent.
        MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").InitNetMain(GameInfo.Instance.PlayerRole.Gold, GameInfo.Instance.PlayerRole.Diamond);
        MonoSingleton<UIManager>.Instance.ShowUI<UINetMain>("UI_NetMain");

        MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
        MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_waitPlayer");
        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");


        // Each match type cancels through its own call; any other match type sends no cancel
        // message, but the fighter is still cancelled below.
        switch (FighterManager.MatchType)
        {
            case EMatchType.EmatchType_Match:
                MonoSingleton<MsgLoop>.Instance.ClientCancelMapping();//匹配玩家
                break;
            case EMatchType.EmatchType_Challenge:
                FighterManager.ClientCancleChallenge();
                break;
            case EMatchType.EmatchType_Combat:
                FighterManager.ClientCancleCombat();
                break;
        }

        // Clearing the flag stops Update from running the start countdown for a match that was
        // abandoned.
        FighterManager.IsCountdown = false;
        FighterManager.CancelFighter();
       
    }

    public override void SetVisible(bool isVisible)
    {
        base.SetVisible(isVisible);
        if (isVisible)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").HideTop();
            MonoSingleton<UIManager>.Instance.ShowUI<UINetMain>("UI_NetMain");

            // Each time the screen is shown, the online-player wait restarts from zero.
            isCountNum = true;
            countForOnlinePlayer = 0f;

        }
        else
        {
            isCountNum = false;
            countForOnlinePlayer = 0f;
        }
    }

    public override bool IsVisible()
    {
        return base.IsVisible();
    }


    /// <summary>
    /// 初始化自己的角色信息,在匹配界面中使用
    /// </summary>
    public void ShowMyRoleInfo()
    {   
       
        MyNickName.text = GameInfo.Instance.PlayerRole.NickName;
        // The icon comes from the pet the player has set as target, looked up in the role's pet
        // manager.
        PetInfo m_petInfo = m_role.PetMgr.GetPetInfo(m_role.TargetPet);
        MainPetIco.spriteName = m_petInfo.UiIcoName;
        MainPetIco.MakePixelPerfect();
        RoleTemplate tempRoleTemplate = GameTables.roleTable.Get(m_role.RoleId);
    }

    /// <summary>
    /// 初始化对方角色信息,在匹配界面中使用
    /// </summary>
    public void ShowOhterRoleInfo(string nickName, int petId, int roleId, uint opponentUid)
    {
        OtherNickName.enabled = true;
        OtherNickName.text = nickName;
        PetTemplate tempPetTemplate = GameTables.petTable.Get(petId);
        // An unknown pet id leaves the opponent icon hidden but still shows the name.
        if (tempPetTemplate != null)
        {
            OtherPetIco.enabled = true;
            OtherPetIco.spriteName = tempPetTemplate.UiIcoName;
            OtherPetIco.MakePixelPerfect();
        }
        RoleTemplate tempRoleTemplate = GameTables.roleTable.Get(roleId);

        // The opponent uid is stored on the player role, where the result screen later reads it
        // for friend and challenge requests.
        m_role.OpponentUid = opponentUid;

    }

    /// <summary>
    /// 初始化任务信息，在匹配界面中使用
    /// </summary>
    /// <param name="taskId"></param>
    /// <param name="leveid"></param>
    public void ShowTaskInfo(int taskId, int leveid)
    {
        // Stored even when the task is missing, because the level intro at the end of the
        // countdown uses it.
        m_leveId = leveid;
        LevelTaskTemplate taskTemplate = GameTables.levelTaskTable.Get(taskId);
        // A missing task leaves the task text and reward hidden, as InitAutoMatch left them.
        if (taskTemplate != null)
        {
            this.TaskContext.enabled = true;
            this.TaskContext.text = taskTemplate.Description;
            AwardGoods(taskTemplate);
        }
    }


    private void AwardGoods(LevelTaskTemplate levelTaskTemplate)
    {
        // Only reward slot A is used; the award type picks its icon, and the count is always
        // AwardValue.
        this.RewardGoodsA.enabled = true;
        this.RewardACount.enabled = true;

            switch ((EAwardType)levelTaskTemplate.AwardType)
            {

                case EAwardType.EAwardType_Exp:
                    RewardGoodsA.spriteName = EXP;
                    this.RewardACount.text = levelTaskTemplate.AwardValue.ToString();
                    break;
                case EAwardType.EAwardType_Gold:
                    RewardGoodsA.spriteName = GOLD;
                    this.RewardACount.text = levelTaskTemplate.AwardValue.ToString();
                    break;
                case EAwardType.EAwardType_Honor:
                    RewardGoodsA.spriteName = HONOR;
                    this.RewardACount.text = levelTaskTemplate.AwardValue.ToString();
                    break;
                case EAwardType.EAwardType_Stone:
                    RewardGoodsA.spriteName = DIAMION;
                    this.RewardACount.text = levelTaskTemplate.AwardValue.ToString();
                    break;

                default:
                    // Unknown award types show an empty icon and count while the slot stays
                    // enabled.
                    RewardGoodsA.spriteName = string.Empty;
                    this.RewardACount.text = string.Empty;
                    break;

            }
        
    }
    // Use this for initialization
    void Start()
    {
         this.m_waitingdeltaTime = WaitingTime;
    }


    public void OnApplicationPause(bool isPause)
    {
        // Pausing outside a battle (no current fighter) closes the server connection. Resuming
        // outside a battle shows a message box whose button returns to the network UI.
        if (isPause)
        {
            Debug.Log("OnApplicationPause" + isPause);
            if (FighterManager.CurrFighter == null)
            {
                MonoSingleton<MsgLoop>.Instance.CloseConnect();
            }
        }
        else
        {
            if (FighterManager.CurrFighter == null)
            {
                UIMessageBox uiMessageBox = MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox");
                uiMessageBox.ShowMessageBox("提示", "与服务器断开连接，请重试或重新启动", "确定", MonoSingleton<MainGame>.Instance.BackToNetUI);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (FighterManager.IsCountdown)
        {
            // A found match ends the online-player wait for this display.
            if (isCountNum)
            {
                isCountNum = false;
                this.lab_CountdownWait.gameObject.SetActive(false);
            }

            // Example with WaitingTime 5 and a start index of 5: after each accumulated second the
            // label drops to 4, 3, 2, 1 and about 0, and the else branch runs on the first frame
            // after the 5 seconds are used up.
            if (m_waitingdeltaTime > 0f)
            {

                m_waitingdeltaTime -= Time.deltaTime;
                this.m_countdownDeltaTime += Time.deltaTime;
                if (!this.lab_CountdownStart.enabled)
                {
                   this.lab_CountdownStart.enabled = true;
                }

                if (this.m_countdownDeltaTime >= 1f)
                {
                    // Setting the counter to 0 rather than subtracting 1 drops any time over one
                    // second, so a 1.03 s total starts the next second from 0.
                    this.m_countdownDeltaTime = 0f;
                    lab_CountdownStart.text = (--this.m_countdownIndex).ToString();
                }
            }
            else
            {
                this.lab_CountdownWait.gameObject.SetActive(false);

                // Cleared before unloading, so this finishing branch runs only once per countdown.
                FighterManager.IsCountdown = false;

                MonoSingleton<UIManager>.Instance.UnLoadUI("UI_NetMain");
                MonoSingleton<UIManager>.Instance.UnLoadUI("UI_waitPlayer");

                // The intro uses the level id from ShowTaskInfo, and the current fighter must be a
                // GameFighter for the cast that follows.
                MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowIntroduceLevel(m_leveId);
                ((GameFighter)FighterManager.CurrFighter).ClientWarPrepareFinish();
            }
        }

        if (isCountNum)
        {
            if (FighterManager.MatchType == EMatchType.EmatchType_Match)
            {
                countForOnlinePlayer += Time.deltaTime;
                // Shows remaining whole seconds, rounded up by the +1 and the truncation: with
                // WaitPlayTime 10 and 3.4 s gone, (int)7.6 gives 7; past 10 s the value drops
                // below 1 and the label is hidden.
                lab_CountdownWait.text = ((int)(WaitPlayTime - countForOnlinePlayer + 1)).ToString();
                if (lab_CountdownWait.text == "0")
                    lab_CountdownWait.gameObject.SetActive(false);
                else
                    lab_CountdownWait.gameObject.SetActive(true);

                if (countForOnlinePlayer >= WaitPlayTime)
                {
                    // "No" has no callback and simply closes the box; "yes" leaves auto matching
                    // for the idle-player list. isCountNum is cleared so the prompt appears once.
                    MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "现在去挑战空闲玩家？", "否", null, "是", CancelAutoMatchToGetOnLinePlayer);
                    isCountNum = false;
                }
            }



        }
    }

    /// <summary>
    /// 撤消自动匹配的战斗开始发送消息去获取在线玩家
    /// </summary>
    void CancelAutoMatchToGetOnLinePlayer()
    {
        // Matching is cancelled on the server and locally before the online list is requested;
        // InitOnLinePlayer runs when the list arrives.
        MonoSingleton<MsgLoop>.Instance.ClientCancelMapping();//匹配玩家
        FighterManager.IsCountdown = false;
        FighterManager.CancelFighter();
        MonoSingleton<MsgLoop>.Instance.GetOnLinePlayer(InitOnLinePlayer);          
    }

    void InitOnLinePlayer()
    {
        // The top bar is rebuilt, the online-player screen is opened, and only then is the waiting
        // screen unloaded.
        MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").InitNetMain(GameInfo.Instance.PlayerRole.Gold, GameInfo.Instance.PlayerRole.Diamond);
        MonoSingleton<UIManager>.Instance.ShowUI<UINetMain>("UI_NetMain");

        MonoSingleton<UIManager>.Instance.GetUI<UIOnLinePlayer>("UI_OnLinePlayer").InitOnLinePlayer();
        MonoSingleton<UIManager>.Instance.ShowUI<UIOnLinePlayer>("UI_OnLinePlayer");
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_waitPlayer");
    }
}
