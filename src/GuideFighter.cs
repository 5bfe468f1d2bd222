/*
 * Runs a scripted tutorial battle between the player's pet and a computer-driven copy of it, and
 * reports each step to the guide system through GameInfo.Guid.OnGuidEvent. The constructor starts
 * loading the level scene. LoadScenceFinish then builds the pets, camera, shape, navigation and
 * UI, hooks the callbacks and fires the enter-combat event. The public Wolf* methods start the
 * opponent along one of two scene waypoint paths, and OnOtherTargetCallback moves it on point by
 * point, closing a red shape at the end of each path. Lock flags and UI covers keep the joystick,
 * items and shape closing disabled until the matching step is reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MsgDefine;
using DevelopEngine;

public class GuideFighter : Fighter
{
    /// <summary>
    /// Tutorial stage for the player's shapes: 0 until the first accepted blue shape that encloses
    /// the CiWei NPC, then 1.
    /// </summary>
    protected int m_step;

    /// <summary>
    /// Which path the opponent follows: 0 for the FengChe path, and 1 for the CiWei path once the
    /// first one ends.
    /// </summary>
    protected int m_otherPath;

    protected int m_otherPathStep;

    /// <summary>
    /// Waypoint the opponent is currently heading for; WolfContinueMove reuses it to resume after a
    /// halt.
    /// </summary>
    protected Transform m_currTarget;

    protected GameObject m_CiweiArrow;

    protected GameObject m_mainTargetPos;

    protected PathPoints m_FengChePath;

    protected PathPoints m_CiWeiPath;

    protected GameObject m_allFengCheArrorws;

    protected GameObject m_allHanBingJian;

    protected GameObject m_allXiaoFeiXie;

    /// <summary>
    /// While true, UpdateShape rejects every blue shape with a notice; it is cleared when the
    /// opponent finishes the FengChe path.
    /// </summary>
    protected bool HoldShapeLock = true;

    /// <summary>
    /// While true, DrawLineCallBack skips the draw-line guide event; it is cleared when the player
    /// reaches the target marker or when the FengChe path finishes.
    /// </summary>
    protected bool DrawLineLock = true;

    /// <summary>
    /// Set once the player has enclosed CiWei; only after that do blue shapes hide the arrow groups
    /// of the NPCs they enclose.
    /// </summary>
    protected bool isHoldCiWei;

    /// <summary>
    /// Counts the moves made on the CiWei path; when it is 1 on an arrival, the opponent is halted
    /// (see OnOtherTargetCallback).
    /// </summary>
    protected int SecondPathCount ;

    protected UIInGameNew m_ingame;

    /// <summary>
    /// Set by CanSecondDrawLine; it makes the next draw-line callback fire the second-draw-line
    /// event.
    /// </summary>
    protected bool m_isSecondDrawLine;

    public GuideFighter(EFighterType type, int levelId)
        : base(type)
    {
        m_template = GameTables.levelTable.Get(levelId);
        if (m_template == null)
        {
            Debug.LogError("leveltemplate error id = " + levelId.ToString());
        }
        // The level loads as a coroutine run on MainGame; the rest of the setup lives in
        // LoadScenceFinish.
        MonoSingleton<MainGame>.Instance.StartCoroutine(this.m_LevelCreater.LoadLevel(this, this.m_template.LevelScenceName, null));
        m_step = 0;
    }

    public override void LoadScenceFinish(Msg_s2c_StartFighterResource info = null)
    {
        UmengGame.StartLevel(m_template.ID);
        base.LoadScenceFinish();
        // Both pets are built from the player's current pet info, so the opponent has the same
        // stats; they are placed at the template's two spawn points.
        this.m_mainCombatPet = this.m_LevelCreater.CreateMyPet(Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetCurrPetInfo(), this.m_template.RedBornRotationY, GameGlobal.StringToVector3(this.m_template.RedBornPos), true);
        this.m_otherCombatPet = this.m_LevelCreater.CreateOtherPet(Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetCurrPetInfo(), this.m_template.BlueBornRotationY, GameGlobal.StringToVector3(this.m_template.BlueBornPos), true);
        // These hooks drive the script: the opponent's death ends the tutorial, its arrival at a
        // waypoint advances its path, and its first hit fires the hit-other event.
        this.m_otherCombatPet.DeadCallBack = new CreateRolePet.DeadDelegate(this.OnOtherDead);
        OtherCtl.OnTargetCallBack = OnOtherTargetCallback;
        this.m_otherCombatPet.HitCallBack = new CreateRolePet.DeadDelegate(this.OnOtherHit);
        GameObject lineManagerPrb = MonoSingleton<ResouceManager>.Instance.GetPrefab("Other/LineManager");
        if (lineManagerPrb != null)
        {
            lineManagerPrb = UnityEngine.Object.Instantiate(lineManagerPrb) as GameObject;
            m_lineManager = lineManagerPrb.GetComponent<LineManager>();
            if (m_lineManager != null)
            {
                this.m_lineManager.SetLine(this.m_template.redLineName, this.m_template.blueLineName, this.m_template.greenLineName);
                this.m_lineManager.InitLine(10, 0.7f);
            }
        }
        this.m_camera = this.m_LevelCreater.ControlCamera();
        // The camera starts at minimum height, following the player's pet; the Wolf* methods and
        // the path ends switch its target between the two pets.
        this.m_camera.height = MonoSingleton<GameConfig>.Instance.CameraMinH;
        this.m_camera.Target = this.m_mainCombatPet.PetCtl.gameObject.transform;
        this.m_camera.IsFollowTarget = true;
        Camera com = Camera.main;
        TransparetCamera trans = com.gameObject.AddComponent<TransparetCamera>();
        trans.Traget = m_mainCombatPet.PetCtl.gameObject;
        
        this.m_shape = this.m_LevelCreater.CreateShap(GameGlobal.StringToShape(this.m_template.Lines));
        this.m_aStar = new AStar();
        this.m_aStar.Map.InitGrid(new Vector2(-50f,-50f), new Vector2(70f,20f), 4);
        this.m_aStar.Map.CheckUnableGrid(this.m_template.LineHeight, 2f);
        this.m_npcManager_nav = Npc_Manager.CreateNpcManger(this);
        this.m_npcManager_nav.StartCoroutine(this.m_npcManager_nav.CreateNpcs());
        this.m_buffManager_nav = Buff_Manager.CreateBuffManager(this);
        this.m_itemManager_nav = Item_Manger.CreateItemManager(this);
        this.m_itemManager_nav.InitItem(Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems);
        this.m_itemManager_nav.ItemCallBack = new Item_Manger.ItemUseDelegate(this.ItemCallBack);
        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
        m_ingame = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
        MonoSingleton<UIManager>.Instance.ShowUI<UIInGameNew>("UI_InGame");
        this.m_ingame.InitInGame();
        // Quick items, joystick and in-game settings start covered; CancelSettingCover,
        // CiWeiCircle and OnOtherTargetCallback uncover them later, step by step.
        m_ingame.SetQuickItemCover(true);
        m_ingame.SetYaoGanCover(true);
        m_ingame.SetSettingInGameCover(true);
        // Each HP label starts full, since the same value is passed as both current and maximum.
        m_ingame.SetHpLabValue(ECAMP.ECAMP_BLUE, (int)this.m_mainCombatPet.PetAttr.hp, (int)this.m_mainCombatPet.PetAttr.hp);
        m_ingame.SetHpLabValue(ECAMP.ECAMP_RED, (int)this.m_otherCombatPet.PetAttr.hp, (int)this.m_otherCombatPet.PetAttr.hp);
        m_ingame.setLevel(ECAMP.ECAMP_BLUE, Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetCurrPetInfo().level.ToString());
        // Both level labels show the player's current pet level, because both pets share that pet
        // info.
        m_ingame.setLevel(ECAMP.ECAMP_RED, Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetCurrPetInfo().level.ToString());
        RegisterCallBack();
        // The guide markers are found by fixed paths under NewGuidRoot, which the level scene has
        // to provide; the next calls use them directly, and the arrow groups start hidden.
        m_mainTargetPos = GameObject.Find("NewGuidRoot/mainTargetPos");
        m_CiweiArrow = GameObject.Find("NewGuidRoot/Nav_CiWei");
        m_CiweiArrow.SetActive(false);
        m_FengChePath = GameObject.Find("NewGuidRoot/Nav_FengChePath").GetComponent<PathPoints>();
        m_CiWeiPath = GameObject.Find("NewGuidRoot/Nav_CiWeiPath").GetComponent<PathPoints>();
        m_allFengCheArrorws = GameObject.Find("NewGuidRoot/Nav_FengChe");
        m_allHanBingJian = GameObject.Find("NewGuidRoot/Nav_HanBingJian");
        m_allXiaoFeiXie = GameObject.Find("NewGuidRoot/Nav_FeiXie");
        m_allFengCheArrorws.SetActive(false);
        m_allHanBingJian.SetActive(false);
        m_allXiaoFeiXie.SetActive(false);
        // Fired last, once the pets, UI and markers are ready.
        GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_EnterCombat);
    }

    public void CancelSettingCover()
    {
        m_ingame.SetSettingInGameCover(false);
    }

    public void CanSecondDrawLine()
    {
        m_isSecondDrawLine = true;
        m_allFengCheArrorws.SetActive(true);
        m_allHanBingJian.SetActive(true);
        m_allXiaoFeiXie.SetActive(true);
    }

    protected void OnHitSelf()
    {
        // Refocuses the camera on the player's pet; the hit-player event is reported two seconds
        // later.
        m_camera.Target = MainCtl.gameObject.transform;
        MonoSingleton<MainGame>.Instance.StartCoroutine(WaitSeconds());
    }

    IEnumerator WaitSeconds()
    {
        yield return new WaitForSeconds(2f);
        GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_HitPlayer);
    }

    public void WolfContinueMove()
    {
        // Resumes the opponent toward the waypoint it was halted on, at its normal move speed.
        OtherCtl.MoveToTargetPoint(m_currTarget.position,m_otherCombatPet.PetAttr.moveSpeed);
    }

    public void WolfHoldDiCi()
    {
        // Starts the opponent on the CiWei path; the camera follows it until the path ends.
        m_currTarget = m_CiWeiPath.GetNextPoint();
        OtherCtl.MoveToTargetPoint(m_currTarget.position, m_otherCombatPet.PetAttr.moveSpeed);
        m_camera.Target = OtherCtl.transform;
    }

    protected void OnOtherHit()
    {
        GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_HitOther);
        // Clearing the callback makes the hit-other event fire for the first hit only.
        m_otherCombatPet.HitCallBack = null;
    }

    public void WolfHoldFengChe()
    {
        // Starts the opponent on the FengChe path; m_otherPath is still 0, so each arrival keeps
        // it on this path.
        m_currTarget = m_FengChePath.GetNextPoint();
        OtherCtl.MoveToTargetPoint(m_currTarget.position, m_otherCombatPet.PetAttr.moveSpeed);
        m_camera.Target = OtherCtl.transform;
    }

    public void CiWeiCircle(bool visible)
    {
        m_CiweiArrow.SetActive(visible);
        // Showing the CiWei arrow also uncovers the joystick; hiding the arrow leaves the cover as
        // it is.
        if (visible)
        {
            m_ingame.SetYaoGanCover(false);
        }
    }

    protected void RegisterCallBack()
    {
        // If MainCtl is null, no player callbacks are hooked, and the movement and drawing steps
        // never report.
        if (MainCtl != null)
        {
            MainCtl.MoveCallBack += new MainPetControl.OperateCallBack(this.MoveCallBack);
            MainCtl.DrawLineCallBack += new MainPetControl.OperateCallBack(this.DrawLineCallBack);
            MainCtl.MpLossCallBack += new MainPetControl.OperateCallBack(this.LossMpCallBack);
            MainCtl.BeginBackLineCallBack += new MainPetControl.OperateCallBack(this.BeginDrawBackCallBack);
            MainCtl.EndBackLineCallBack += new MainPetControl.OperateCallBack(this.EndDrawBackCallBack);
        }
    }

    protected void Notice()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNoticeInGame("请按照提示进行操作");
    }

    /// <summary>
    /// Closes a shape for either camp. Blue shapes are refused with a notice while HoldShapeLock is
    /// set. In stage 0 they are also refused unless the first NPC inside is CiWei. An accepted
    /// shape makes every enclosed NPC held by that camp and replaces m_shape with the new outline.
    /// </summary>
    public override void UpdateShape(List<RenderLine> lines, ECAMP camp = ECAMP.ECAMP_BLUE)
    {
        if (camp == ECAMP.ECAMP_BLUE && HoldShapeLock == true)
        {
            Notice();
            return;
        }
        Debug.Log("UpdateShape");
        Shape centerShape;
        Shape doubleChangeShape;

        // CalShape works from the drawn lines and the current m_shape; a false result leaves the
        // shape unchanged and only logs an error.
        if (Shape.CalShape(lines, out centerShape, out doubleChangeShape, m_shape))
        {
            List<Npc_base> npcs = this.m_npcManager_nav.AroundNpcs(centerShape);
            if (camp == ECAMP.ECAMP_BLUE && m_step == 0)
            {
                // In stage 0 only npcs[0] is checked, so a shape whose first enclosed NPC is CiWei
                // is accepted even when other NPCs are inside too.
                if (npcs.Count == 0)
                {
                    Notice();
                    return;
                }
                else if (npcs[0].Template.ScriptName != "CiWei")
                {
                    Notice();
                    return;
                }
            }
            foreach (Npc_base ba in npcs)
            {
                ba.HoldInShape(camp);
            }
            // The old outline is cleared before the new one takes its place and is shown.
            this.m_shape.Clear();
            m_shape = doubleChangeShape;
            this.m_shape.ShapePointToShapeLine();
            this.m_shape.ShowShape();
            if (camp == ECAMP.ECAMP_BLUE)
            {
                MainCtl.PlayCircleAreaSound();
                // This check runs before isHoldCiWei is set further down, so the shape that first
                // captures CiWei hides no arrow groups.
                if (isHoldCiWei)
                {
                    foreach (Npc_base ba in npcs)
                    {
                        if (ba.Template.ScriptName == "FengChe")
                        {
                            m_allFengCheArrorws.SetActive(false);
                        }
                        else if (ba.Template.ScriptName == "XiaoFeiXie")
                        {
                            m_allXiaoFeiXie.SetActive(false);
                        }
                        else if (ba.Template.ScriptName == "HanBingJian")
                        {
                            m_allHanBingJian.SetActive(false);
                        }
                    }
                }
            }

            // Only the first accepted blue shape in stage 0 moves the tutorial to stage 1 and
            // hides the CiWei arrow.
            if (!isHoldCiWei && camp == ECAMP.ECAMP_BLUE && m_step == 0)
            {
                this.m_CiweiArrow.SetActive(false);
                isHoldCiWei = true;
                m_step = 1;
            }
        }
        else
            Debug.LogError("error shape");
    }

    protected void ItemCallBack()
    {
        GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_UseItem);
    }

    protected void OnOtherTargetCallback()
    {
        // Snaps the opponent onto the reached waypoint's x and z while keeping its height, so
        // drift does not build up along the path.
        OtherCtl.transform.position = new Vector3(m_currTarget.position.x, OtherCtl.transform.position.y, m_currTarget.position.z);
        if (m_otherPath == 0)
        {
            m_currTarget = m_FengChePath.GetNextPoint();
            // A null next point means the FengChe path is done. The opponent's lines then close a
            // red shape, the camera returns to the player, and shape closing, line drawing and the
            // joystick are unlocked.
            if (m_currTarget == null)
            {
                UpdateShape(OtherCtl.GetAllLines(),ECAMP.ECAMP_RED);
                OtherCtl.ClearLine();
                m_otherPath = 1;
                m_camera.Target = MainCtl.transform;
                GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_FengCheHold);
                HoldShapeLock = false;
                DrawLineLock = false;
                m_ingame.SetYaoGanCover(false);
            }
            else
            {
                // Each leg starts a new line at the current spot, so the opponent's trail follows
                // the waypoints.
                OtherCtl.NewLine(OtherCtl.transform.position, OtherCtl.transform.position);
                OtherCtl.MoveToTargetPoint(m_currTarget.position, m_otherCombatPet.PetAttr.moveSpeed);
            }
        }
        else if (m_otherPath == 1)
        {
            m_currTarget = m_CiWeiPath.GetNextPoint();
            // At the end of the CiWei path the red shape is closed, the hit-player event follows
            // two seconds later, and items and joystick are uncovered.
            if (m_currTarget == null)
            {
                UpdateShape(OtherCtl.GetAllLines(),ECAMP.ECAMP_RED);
                OtherCtl.ClearLine();
                m_camera.Target = MainCtl.transform;
                OnHitSelf();
                m_ingame.SetQuickItemCover(false);
                m_ingame.SetYaoGanCover(false);
            }
            else
            {
                // Worked case: the first arrival on this path finds SecondPathCount at 0, moves on
                // normally and makes it 1. The second arrival moves at speed 0, sets it to 2 and
                // fires the draw-half-line event, so the opponent stands still until
                // WolfContinueMove.
                if (SecondPathCount == 1)
                {
                    OtherCtl.NewLine(OtherCtl.transform.position, OtherCtl.transform.position);
                    OtherCtl.MoveToTargetPoint(m_currTarget.position, 0f);
                    SecondPathCount = 2;
                    GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_DrawHalfLine);
                    m_ingame.SetQuickItemCover(false);
                    return;
                }
                OtherCtl.NewLine(OtherCtl.transform.position, OtherCtl.transform.position);
                OtherCtl.MoveToTargetPoint(m_currTarget.position, m_otherCombatPet.PetAttr.moveSpeed);
                SecondPathCount++;
            }
        }
    }

    private bool IsAroundSpecialNpc(List<Npc_base> npcs,string npcScript)
    {
        // True only when exactly one NPC is enclosed and it has the given script name; zero or
        // several NPCs give false.
        if (npcs.Count == 1 && npcs[0].Template.ScriptName == npcScript)
        {
            return true;
        }
        return false;
    }

    public void MoveCallBack()
    {
        Vector2 dis = new Vector2(MainCtl.transform.position.x, MainCtl.transform.position.z);
        Vector2 targetDis = new Vector2(m_mainTargetPos.transform.position.x, m_mainTargetPos.transform.position.z);
        // Distance is measured on the ground plane (x and z); within 3 units the player counts as
        // having reached the marker.
        if (Vector2.Distance(dis, targetDis) <= 3.0f)
        {
            GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_MoveToTarget);
            // Unsubscribing makes the move-to-target event fire once; the joystick is then covered
            // again and line drawing is unlocked.
            MainCtl.MoveCallBack -= new MainPetControl.OperateCallBack(this.MoveCallBack);
            m_ingame.SetYaoGanCover(true);
            DrawLineLock = false;
        }
    }

    public void OnOtherDead()
    {
        // Clearing the callback keeps the end sequence from starting twice.
        m_otherCombatPet.DeadCallBack = null;
        MonoSingleton<MainGame>.Instance.StartCoroutine(NewGuidOver());
    }

    public void DrawLineCallBack()
    {
        Debug.Log("DrawLineCallBack");
        if (m_isSecondDrawLine)
        {
            GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_SecondDrawLine);
            // Setting the delegate to null removes every subscriber, not only this method, so no
            // later draw-line callbacks reach this class.
            MainCtl.DrawLineCallBack = null;
        }
        if (this.DrawLineLock)
        {
            return;
        }
        // A current line of at least 5 units fires the draw-line event, and this method fires it
        // on every callback while that holds.
        if (MainCtl.GetCurrLineLenth() >= 5.0f)
        {
            GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_DrawLine);
        }
    }

    public void LossMpCallBack()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNoticeInGame("没有魔法了,按倒退键可以恢复魔法");
    }

    public void BeginDrawBackCallBack()
    {
        Debug.Log("MoveCallBack");

        // Each draw-back handler removes itself after its first call, so it logs only once.
        this.MainCtl.BeginBackLineCallBack -= new MainPetControl.OperateCallBack(this.BeginDrawBackCallBack);
    }

    public void EndDrawBackCallBack()
    {
        Debug.Log("EndDrawBackCallBack");
        this.MainCtl.EndBackLineCallBack -= new MainPetControl.OperateCallBack(this.EndDrawBackCallBack);
    }

    protected IEnumerator NewGuidOver()
    {
        // Any loaded account UI is unloaded before it is fetched and filled. The damage figure
        // passed is the opponent's maximum HP minus its current HP.
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Account");
        MonoSingleton<UIManager>.Instance.GetUI<UIAccount>("UI_Account").InitUIAccount(true, true, 7, (int)this.MainCtl.CurrHp, (int)(this.OtherCtl.PetInfo.PetAttr.hp - this.OtherCtl.CurrHp), 0, 0, 0, 0, 0, 0, new Dictionary<int, int>(), 0, 0, 0, 0, UIAccount.EAccountType.inSinglePlay, this.m_template.ID);
        MonoSingleton<UIManager>.Instance.ShowUI<UIAccount>("UI_Account");
        GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_CombatFinish);
        // The current fighter is cleared before a one-frame wait; after that the in-game UI is
        // unloaded and the game returns to the UI scene.
        FighterManager.CurrFighter = null;
        GlobalDefine.PlayGame();
        yield return null;
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_InGame");
        MonoSingleton<MainGame>.Instance.ToUI();
    }
}
