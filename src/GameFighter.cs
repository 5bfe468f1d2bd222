/*
 * Runs one networked match on the client. The constructor stores the combat data and registers one
 * handler per server message id in m_msgProc, and those handlers turn incoming messages into
 * changes on pets, NPCs, buffs, shapes and the in-game UI. Every outgoing request follows the same
 * pattern: fill a message, serialize it into the MsgLoop's SmallMsgSn, then send its buffer and
 * length. The expected order is construction, then the start-resource message that launches the
 * level-load coroutine, then LoadScenceFinish. LoadScenceFinish creates the pets, line manager,
 * camera, NPC manager, A* grid and buff manager, and tells the server loading is done. Most later
 * handlers read m_otherCombatPet, m_npcManager or m_buffManager, so they depend on
 * LoadScenceFinish having run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Development.Network;
using DevelopEngine;
using MsgDefine;

public class GameFighter : Fighter
{
    private uint m_combatId;        //战斗实例ID
    private int m_levelId;          //关卡ID, 对应表中的id
    private bool m_isSelfHost;      //true:自己的host; false:对方的host;
    private uint m_opponentUserid;  //对方的userid
    private string m_opponentNickName; //对方的昵称
    private int m_opponentPetTempId;//对方宠物ID
    private int m_opponentPetLevel; //对方宠物等级
    protected NpcManager m_npcManager;     //小兵的管理

    /// <summary>
    /// Maps each server message id to its handler. RegisterMsg fills it once from the constructor.
    /// Dictionary.Add throws ArgumentException on an existing key, so registering the same id twice
    /// on one instance fails.
    /// </summary>
    public Dictionary<EMsgID, MsgLoop.MsgProcDelegate> m_msgProc = new Dictionary<EMsgID, MsgLoop.MsgProcDelegate>();

    /// <summary>
    /// Copies the match data out of combatInfo, casting selfCamp to ECAMP, and looks up the level
    /// template by level id. A failed lookup is only logged, so the object is still built and its
    /// handlers are still registered. LoadScenceFinish and ServerResponseStartFighterResource later
    /// read m_template as if it were set.
    /// </summary>
    public GameFighter(EFighterType type, Msg_s2c_CombatInfo combatInfo):base(type)
    {
        m_combatId = combatInfo.CombatId;
        m_levelId = combatInfo.LevelId;
        m_isSelfHost = combatInfo.selfIsHost;
        m_camp = (ECAMP)combatInfo.selfCamp;
        m_opponentUserid = combatInfo.opponentUserid;
        m_opponentNickName = combatInfo.opponentUserNickName;
        m_opponentPetTempId = combatInfo.opponentPetId;
        m_opponentPetLevel = combatInfo.opponentPetLevel;
        m_template = GameTables.levelTable.Get(m_levelId);
        if (m_template == null)
        {
            Debug.LogError("leveltemplate error id = " + m_levelId);
        }
        RegisterMsg();
    }

#region property
    public uint OpponentUserID
    {
        get { return m_opponentUserid; }
    }

    public string OpponentNickName
    {
        get { return m_opponentNickName; }
    }

    public bool IsSelfHost
    {
        get { return m_isSelfHost; }
    }

    /// <summary>
    /// Null until LoadScenceFinish creates the NPC manager. Handlers that look up NPCs through it
    /// either check for null or rely on that call having happened.
    /// </summary>
    public NpcManager CurrNpcManager
    {
        get { return m_npcManager; }
    }
#endregion
	/*********************
	  function: 关卡场景加载完成
	  parameter: Msg_s2c_StartFighterResource info : 服务器下发的战斗资源信息
	 ***********************/
    public override void LoadScenceFinish(Msg_s2c_StartFighterResource info)
    {
        UmengGame.StartLevel(m_template.ID);

        // The base class receives null here; this override uses info itself for the pets, the
        // shape and the NPCs.
        base.LoadScenceFinish(null);
        m_mainCombatPet = m_LevelCreater.CreateMyPet(info.selfCombatPet);
        m_otherCombatPet = m_LevelCreater.CreateOtherPet(info.otherCombatPet);

        //创建线管理类
        GameObject lineManger = DevelopEngine.MonoSingleton<ResouceManager>.Instance.GetPrefab("Other/LineManager");
        // The line manager is configured only when both the prefab and its LineManager component
        // exist; otherwise m_lineManager keeps whatever value it had.
        if (lineManger != null)
        {
            lineManger = GameObject.Instantiate(lineManger) as GameObject;
            m_lineManager = lineManger.GetComponent<LineManager>();
            if (m_lineManager != null)
            {
                m_lineManager.SetLine(m_template.redLineName, m_template.blueLineName, m_template.greenLineName);
                m_lineManager.InitLine(10, 0.7f);
            }
        }

        // The camera starts at the configured minimum height and follows the local pet's
        // transform.
        m_camera = m_LevelCreater.ControlCamera();
        m_camera.height = MonoSingleton<GameConfig>.Instance.CameraMinH;
        m_camera.Target = m_mainCombatPet.PetCtl.gameObject.transform;
        m_camera.IsFollowTarget = true;

		//创建Camera的Component, 使场景内的建筑挡住Camera和角色间的视线时逐渐变成半透明
        Camera mainCamera = Camera.main;
        TransparetCamera transCamera = mainCamera.gameObject.AddComponent<TransparetCamera>();

        transCamera.Traget = m_mainCombatPet.PetCtl.gameObject;
        m_shape = m_LevelCreater.CreateShap(info.shape);
        //创建地精小兵
        m_npcManager = new NpcManager();
        // m_npcManager is assigned just before this call, so it already exists while the coroutine
        // builds the NPCs. Because the coroutine runs on MainGame, NPC creation may continue after
        // this method returns.
        MonoSingleton<MainGame>.Instance.StartCoroutine(m_LevelCreater.CreateNpcs(info.npcs));

        //创建格子地图
        m_aStar = new AStar();
        // GridStartPos and GridEndPos are comma-separated triples. Only the first and third parts
        // are used, as the 2D grid corner, so "4.5,0,-12" gives (4.5, -12). Each string needs at
        // least three parts, or the indexing throws.
        string[] startPos = m_template.GridStartPos.Split(',');
        string[] endPos = m_template.GridEndPos.Split(',');
        int gridSize = m_template.OneGridSize;

        // InvariantCulture makes the parse expect a dot as the decimal separator, whatever the
        // device locale is.
        Vector2 gridStartpos = new Vector2(float.Parse(startPos[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(startPos[2], System.Globalization.CultureInfo.InvariantCulture));
        Vector2 gridEndpos = new Vector2(float.Parse(endPos[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(endPos[2], System.Globalization.CultureInfo.InvariantCulture));
        // CheckUnableGrid runs on the grid that InitGrid has just built from the two corners and
        // the cell size, so it must come after InitGrid.
        m_aStar.Map.InitGrid(gridStartpos, gridEndpos, gridSize);
        m_aStar.Map.CheckUnableGrid(m_template.LineHeight, 2);

		//资源加载完成, 发送消息到服务器标识加载完成
        Msg_c2s_LoadingResourceFinish msg = new Msg_c2s_LoadingResourceFinish();
        // Reports to the server that this client finished loading, carrying m_combatId.
        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
        msg.combatId = m_combatId;
        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());

        //禁用LevelCreater
        m_LevelCreater = null;

        // Clearing m_LevelCreater just above does not stop the NPC coroutine, which already holds
        // its enumerator, but any later code that touches m_LevelCreater must expect null. The
        // buff manager is created last, so OnAddBuff and OnRemoveBuff need this method to have
        // completed.
        m_buffManager = m_buffManager = new BuffManager();
    }

    /// <summary>
    /// Replaces the current shape: the old one is cleared, and a fresh Shape is filled with the
    /// converted points in the order given. The points are then turned into lines before ShowShape
    /// is called. An empty list still creates a new Shape and calls ShowShape on it.
    /// </summary>
    public override void UpdateShape(List<MsgVector2> points)
    {
        if (m_shape != null)
        {
            m_shape.Clear();
        }
        m_shape = new Shape();
        foreach (MsgVector2 point in points)
        {
            m_shape.CurrShape.Add(GameGlobal.MsgVector2ToVector3(point));
        }
        m_shape.ShapePointToShapeLine();
        m_shape.ShowShape();
    }

    public override void CancelCombat()
    {
        // Resets the match type to EMatchType_Max before sending the cancel request for
        // m_combatId. The server's success reply is handled by OnCanCleCombatSuccess.
        FighterManager.MatchType = EMatchType.EMatchType_Max;
        Msg_c2s_s2c_CancelCombat msg = new Msg_c2s_s2c_CancelCombat();
        msg.combatId = m_combatId;

        // Every request in this class is sent the same way. Sn writes the message into the
        // MsgLoop's SmallMsgSn, and Send takes the buffer from GetMsg and the byte count from
        // CalcLen, so Sn must run before both.
        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;

        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());
    }

    //客户端资源加载完成, 发送消息通知服务器
    public void ClientWarPrepareFinish()
    {
        Msg_c2s_WarPrepareFinish msg = new Msg_c2s_WarPrepareFinish();
        msg.combatid = m_combatId;
        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
		
        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());
    }

    //当刷新生成图形的时候调用
    public void HoldNewShape(Msg_s2c_UpdateNewShape msg)
    {
        // Redraws the territory from the message, then assigns the captured NPCs to a camp. A
        // capture by the local player uses blue and plays the circle sound when IsHold is set. A
        // capture by the opponent uses red and, when IsHold is set, clears the local pet's line.
        UpdateShape(msg.NewShape);
        ECAMP camp;
        if (msg.IsSelf)
        {
            camp = ECAMP.ECAMP_BLUE;

            if (msg.IsHold)
            {
                MainCtl.PlayCircleAreaSound();
            }
        }
        else
        {
            camp = ECAMP.ECAMP_RED;

            if (msg.IsHold)
            {
                MainCtl.ClearLine();
            }
        }


        HoldNpc(msg.HoldNpcs, camp, msg.IsSelf);
    }
	
    
    //传入npcUid的集合, ECAMP 颜色, bSelf 为自己
    public void HoldNpc(List<uint> npcs, ECAMP camp, bool isSelf)
    {
        // An empty list returns at once. Each id is looked up through FighterManager.CurrFighter
        // cast to GameFighter, so the current fighter must be a GameFighter whose NPC manager
        // exists. Unknown ids are skipped, and each found NPC gets its ownership flag before
        // Arounded receives the camp.
        if (npcs.Count == 0)
        {
            return;
        }

        foreach (uint npcId in npcs)
        {
            NpcBase npc = ((GameFighter)FighterManager.CurrFighter).CurrNpcManager.GetNpc(npcId);
            if (npc != null)
            {
                npc.IsSelf = isSelf;
                npc.Arounded(camp);
            }
        }
    }

    public void Loop()
    {

    }
#region 英雄行为

    //客户端发送请求: 请求使用技能
    public void ClientRequestReleaseSKill(uint npcUid)
    {
        // Sends only the NPC uid. The reply, message id EmsgID_s2c_ReleaseSkillRet, is handled by
        // OnReleaseSkillRet.
        Msg_c2s_ReleaseSkill msg = new Msg_c2s_ReleaseSkill();
        msg.npcId = npcUid;

        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());
    }

    //客户端添加这个英雄的技能影响 
    public void ClientAddSkillEffect(uint npcId) 
    {
        // Sends only the NPC id; no effect is applied locally here.
        Msg_c2s_AddSkillEffect msg = new Msg_c2s_AddSkillEffect();
        msg.npcId = npcId;

        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());
    }

    //客户端取消这个英雄的技能影响 
    public void ClientRemoveSkillEffect(uint npcId) 
    {
        Msg_c2s_RemoveSkillEffect msg = new Msg_c2s_RemoveSkillEffect();
        msg.npcid = npcId;

        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());
    }
#endregion

#region  其他行为

    //客户端是否选择复活
    public void ClientIsWantReborn(bool isReorn)
    {
        // Called with true from OnReborn and with false from OnCancleReborn, which are the
        // callbacks of the revive prompt built in OnIsReborn.
        Msg_c2s_IsWantReborn msg = new Msg_c2s_IsWantReborn();
        msg.isReorn = isReorn;

        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());
    }

    //当npc已经休息了一定时间的时候显示zzz
    public void NpcIsRest(uint npcUid, bool isRest)
    {
        // Sends the NPC's rest flag. The marker itself is shown or hidden by OnNpcIsRest, which
        // handles the same message id when it comes from the server.
        Msg_c2s_s2c_NpcIsRest msg = new Msg_c2s_s2c_NpcIsRest();
        msg.npcid = npcUid;
        msg.isRest = isRest;

        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());
    }

    /// <summary>
    /// Returns from combat to the hall. MainGame switches to UI mode and every UI is unloaded. The
    /// busy screen stays up while the hall and the gold and diamond bar are rebuilt from the
    /// player's role, then it is hidden before the main background music starts looping.
    /// </summary>
    public void CancleCombatSwitchUI()
    {
        //切换回活动界面
        MonoSingleton<MainGame>.Instance.ToUI();
        MonoSingleton<UIManager>.Instance.UnLoadAll();
        MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
        MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
        MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
        MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").InitNetMain(Singleton<GameInfo>.Instance.PlayerRole.Gold, Singleton<GameInfo>.Instance.PlayerRole.Diamond);
        MonoSingleton<UIManager>.Instance.ShowUI<UINetMain>("UI_NetMain");
        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
        MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.mainBackGround, true);
    }

    //客户端请求主角使用技能, 服务端会给你相应的cd
    public void ShareRequstReleaseSkill(uint npcUid, bool isSelf)
    {
        // Sends the NPC uid together with isSelf; nothing changes locally here.
        Msg_c2s_ShareRequstReleaseSkill msg = new Msg_c2s_ShareRequstReleaseSkill();
        msg.npcid = npcUid;
        msg.isSelf = isSelf;

        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;

        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());
    }
	
	/* 客户端请求主角获得自己的 Buff 效果 */
    public void ShareRequstReleaseSkillEffect(uint npcUid, bool isSelf)
    {
        Msg_c2s_ShareRequstReleaseSkillEffect msg = new Msg_c2s_ShareRequstReleaseSkillEffect();
        msg.npcid = npcUid;
        msg.isSelf = isSelf;

        MsgSn msgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;

        msg.Sn(msgSn);
        MonoSingleton<MsgLoop>.Instance.Send(msgSn.GetMsg(), msgSn.CalcLen());
    }
#endregion
    //获取我的宠物等级
    int GetMyPetLevel()
    {
        // Level of the player's TargetPet, or 0 when the pet manager has no info for that pet.
        PetInfo petInfo = Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetPetInfo(Singleton<GameInfo>.Instance.PlayerRole.TargetPet);
        if (petInfo != null)
        {
            return petInfo.level;
        }

        return 0;
    }

    //对方等级相差大于5： 红色 小于： 绿色 否者白色
    int SidesLevelDifference()
    {
        // Opponent level minus the level of the player's own target pet, so a positive value means
        // the opponent is higher. With no pet info it returns 0, which falls into the middle
        // colour case in ServerResponseStartCombat.
        PetInfo petInfo = Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetPetInfo(Singleton<GameInfo>.Instance.PlayerRole.TargetPet);
        if (petInfo != null)
        {
            return m_opponentPetLevel - petInfo.level; ;
        }
        return 0;
    }

    void OnReborn()
    {
        ClientIsWantReborn(true);
    }

    void OnCancleReborn()
    {
        ClientIsWantReborn(false);
    }


    #region net message
    /// <summary>
    /// Each id is bound to one handler for the life of this fighter; nothing in this class removes
    /// entries.
    /// </summary>
    protected void RegisterMsg()
    {
        //资源加载
        m_msgProc.Add(EMsgID.EmsgID_s2c_StartFighterResource, ServerResponseStartFighterResource);

        //战斗开始
        m_msgProc.Add(EMsgID.EmsgID_s2c_StartCombat, ServerResponseStartCombat);

        //宠物start move
        m_msgProc.Add(EMsgID.EmsgID_c2s_s2c_StartMove, ServerResponseStartMove);

        //宠物停止move
        m_msgProc.Add(EMsgID.EmsgID_c2s_s2c_StopMove, ServerResponseStopMove);

        //同步对方线条移除
        m_msgProc.Add(EMsgID.EmsgID_SynRoleRemoveLine, OnSynRemoveLine);

        //同步对方线条清除
        m_msgProc.Add(EMsgID.EmsgID_SynRoleClearLine, OnSynClearLine);

        //同步对方线条添加
        m_msgProc.Add(EMsgID.EmsgID_SynRoleNewLine, OnSynNewLine);

        //占领新地盘
        m_msgProc.Add(EMsgID.EmsgID_s2c_UpdateNewShape, OnHoldNewShap);

        //释放技能返回
        m_msgProc.Add(EMsgID.EmsgID_s2c_ReleaseSkillRet, OnReleaseSkillRet);

        //添加Buff
        m_msgProc.Add(EMsgID.EmsgID_s2c_AddBuff, OnAddBuff);

        //移除buff
        m_msgProc.Add(EMsgID.EmsgID_s2c_RemoveBuff, OnRemoveBuff);

        //收集地精钱币
        m_msgProc.Add(EMsgID.EmsgID_s2c_UpdateCollectionGold, OnUpdateCollectionGold);

        //更新HP
        m_msgProc.Add(EMsgID.EmsgID_s2c_UpdateHp, OnUpdateHp);

        //更新MpSpeed
        m_msgProc.Add(EMsgID.EmsgID_s2c_UpdateMpSpeed, OnUpdateMpSpeed);

        //更新宠物移动速度
        m_msgProc.Add(EMsgID.EmsgID_s2c_UpdateMoveSpeed, OnUpdateMoveSpeed);

        //更新宠物画线速度
        m_msgProc.Add(EMsgID.EmsgID_s2c_UpdateDrawSpeed, OnUpdateDrawSpeed);

        //更新宠物添加Mp
        m_msgProc.Add(EMsgID.EmsgID_s2c_UpdateAddMp, OnUpdateAddMp);

        //是否复活
        m_msgProc.Add(EMsgID.EmsgID_s2c_IsReborn, OnIsReborn);

        //复活结果
        m_msgProc.Add(EMsgID.EmsgID_s2c_RebornRet, OnRebornRet);

        //打断游戏
        m_msgProc.Add(EMsgID.EmsgID_s2c_PauseGame, OnPauseGame);

        //游戏恢复状态
        m_msgProc.Add(EMsgID.EmsgID_s2c_PlayGame, OnPlayGame);

        //是否显示npc累了
        m_msgProc.Add(EMsgID.EmsgID_c2s_s2c_NpcIsRest, OnNpcIsRest);

        //发射石头
        m_msgProc.Add(EMsgID.EmsgID_c2s_CastStone, OnCastStone);

        //保持石头
        m_msgProc.Add(EMsgID.EmsgID_s2c_IsHoleStone, OnIsHoldStone);

        // 多点攻击。
        m_msgProc.Add(EMsgID.EmsgID_c2s_s2c_MultilPoints, OnMultiPointsAttack);

        // 取消战斗成功返回
        m_msgProc.Add(EMsgID.EmsgID_s2c_CancleCombatSuccess, OnCanCleCombatSuccess);
    }

    bool OnCanCleCombatSuccess(MsgUsn usn)
    {
        // Tears the fighter down through FighterManager first. If the in-game settings UI is
        // loaded, it is then asked to go back to main.
        FighterManager.CancelFighter();

        UISettingInGame settingUI = MonoSingleton<UIManager>.Instance.GetUI<UISettingInGame>("UI_SettingInGame");
        if (settingUI != null)
        {
            settingUI.BackToMain();
        }
        return true;
    }

    bool ServerResponseStartFighterResource(MsgUsn usn)
    {
        // Decodes the resource message and starts loading the template's scene on MainGame's
        // coroutine runner, passing this fighter and the decoded message. It needs m_LevelCreater,
        // which LoadScenceFinish later sets to null.
        Msg_s2c_StartFighterResource msg = new Msg_s2c_StartFighterResource();
        msg.Usn(usn);
        MonoSingleton<MainGame>.Instance.StartCoroutine(m_LevelCreater.LoadLevel(this, m_template.LevelScenceName, msg));
        return true;
    }

    bool ServerResponseStartCombat(MsgUsn usn)
    {
        Msg_s2c_StartCombat msg = new Msg_s2c_StartCombat();
        msg.Usn(usn);
        // Removes the loading UI, then fills the in-game UI if it exists. Each bar gets the
        // current value as both of its arguments. Only the opponent's HP bar is set, not its MP
        // bar.
        MonoSingleton<DevelopEngine.UIManager>.Instance.UnLoadUI("UI_Loading");

        UIInGameNew inGameUI = MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
        if (inGameUI != null)
        {
            //名字统一淡入
            inGameUI.InitInGame();
            inGameUI.SetVisible(true);
            //血量条
            inGameUI.SetHpLabValue(ECAMP.ECAMP_BLUE, (int)MainCtl.CurrHp, (int)MainCtl.CurrHp);
            //能量条
            inGameUI.SetMpLabValue(ECAMP.ECAMP_BLUE, (int)MainCtl.CurrMp , (int)MainCtl.CurrMp);
            //对方血量条
            inGameUI.SetHpLabValue(ECAMP.ECAMP_RED, (int)OtherCtl.CurrHp, (int)OtherCtl.CurrHp);
            //宠物等级
            int myPetLevel = GetMyPetLevel();
            // The local level always gets the first colour tag. The opponent's tag depends on
            // SidesLevelDifference: opponent 12 against own 5 gives 7, which is above 5, so the
            // second tag; 3 against 10 gives -7, below -5, so the third tag. Any difference from
            // -5 to 5 keeps the first tag.
            string color = "[FFFFFF]";
            string petLevel = color + myPetLevel.ToString();
            inGameUI.setLevel(ECAMP.ECAMP_BLUE, petLevel);


            //由于对方没有选择宠物。所以目前能够取自己的宠物等级比较
            if (SidesLevelDifference() > 5)
            {
                color = "[FF0000]";
            }
            else if (SidesLevelDifference() < -5) 
            {
                color = "[008000]";
            }
            else 
            {
                color = "[FFFFFF]";
            }
            petLevel = color + m_opponentPetLevel.ToString();
            inGameUI.setLevel(ECAMP.ECAMP_RED, petLevel);

        }
        return true;
    }

    bool ServerResponseStartMove(MsgUsn usn)
    {
        Msg_c2s_s2c_StartMove msg = new Msg_c2s_s2c_StartMove();
        msg.Usn(usn);
        // elemType 0 means the opponent's pet, but only when that pet exists; otherwise the
        // message falls to the NPC branch. There the element id must resolve to an NpcAnimal with
        // a NpcRecvMove receiver. msg.dir is converted to Vector3, while msg.pos is passed on as
        // received.
        if (msg.elemType == 0 && m_otherCombatPet != null)
        {
            m_otherCombatPet.RecvSyn.SynStartMove(msg.speed, GameGlobal.MsgVector2ToVector3(msg.dir), msg.pos);
        }
        else
        {
            //npc
            if (((GameFighter)FighterManager.CurrFighter).CurrNpcManager != null)
            {
               
                NpcAnimal npc = (((GameFighter)FighterManager.CurrFighter).CurrNpcManager.GetNpc(msg.elemId) as NpcAnimal);
                if (npc != null && npc.NpcRecvMove != null)
                {
                    npc.NpcRecvMove.SynStartMove(msg.speed, GameGlobal.MsgVector2ToVector3(msg.dir), msg.pos);
                }
            }
        }


        return true;
    }

    bool ServerResponseStopMove(MsgUsn usn)
    {
        Msg_c2s_s2c_StopMove msg = new Msg_c2s_s2c_StopMove();
        msg.Usn(usn);

        // Unlike StartMove, elemType 0 with no opponent pet is dropped rather than treated as an
        // NPC. The position is rebuilt as a Vector2 from its x and y.
        if (msg.elemType == 0)
        {
            if (m_otherCombatPet != null)
            {
                m_otherCombatPet.RecvSyn.SynStopMove(new Vector2(msg.pos.x, msg.pos.y));
            }
        }
        else
        {
            //npc
            NpcManager npcMgr = ((GameFighter)FighterManager.CurrFighter).CurrNpcManager;
            if (npcMgr != null)
            {
                NpcAnimal npc = (npcMgr.GetNpc(msg.elemId) as NpcAnimal);
                if (npc != null && npc.NpcRecvMove != null)
                {
                    npc.NpcRecvMove.SynStopMove(new Vector2(msg.pos.x, msg.pos.y));
                }
            }
        }

        return true;
    }

    bool OnSynRemoveLine(MsgUsn usn)
    {
        // The three line handlers act on the opponent pet's controller and need m_otherCombatPet
        // to have been created. Remove and clear carry no payload, so usn is not decoded.
        m_otherCombatPet.Contrl.RemoveLine();

        return true;
    }

    bool OnSynClearLine(MsgUsn usn)
    {
        m_otherCombatPet.Contrl.ClearLine();

        return true;
    }

    bool OnSynNewLine(MsgUsn usn)
    {
        MsgSynNewLine msg = new MsgSynNewLine();
        msg.Usn(usn);

        // Both endpoints are converted from the 2D message vectors before the segment is added to
        // the opponent's line.
        m_otherCombatPet.Contrl.NewLine(GameGlobal.MsgVector2ToVector3(msg.StartPos), GameGlobal.MsgVector2ToVector3(msg.EndPos));
        return true;
    }

    bool OnHoldNewShap(MsgUsn usn)
    {
        Msg_s2c_UpdateNewShape msg = new Msg_s2c_UpdateNewShape();
        msg.Usn(usn);
        HoldNewShape(msg);

        return true;
    }


    bool OnReleaseSkillRet(MsgUsn usn)
    {
        Msg_s2c_ReleaseSkillRet msg = new Msg_s2c_ReleaseSkillRet();
        msg.Usn(usn);

        // The CD correction runs whether or not the release succeeded. Only a successful reply
        // plays the release, with isSelf telling whose release it was. Unknown npc ids are
        // ignored.
        NpcBase npc = CurrNpcManager.GetNpc(msg.npcId);
        if (npc != null)
        {
            if (msg.isSuccess)
            {
                npc.NpcReleaseSkill(msg.isSelf);	// 这个包服务器已经发送过的
            }
            npc.CorrectionSkillCD(msg.Cd);
        }
        return true;
    }

    bool OnAddBuff(MsgUsn usn)
    {
        Msg_s2c_AddBuff msg = new Msg_s2c_AddBuff();
        msg.Usn(usn);

        // The buff is created from its instance id and template id, then applied to the side named
        // by isSelf. OnRemoveBuff passes the same three values back to the buff manager.
        BuffBase buff = m_buffManager.CreateBuff(msg.buffId, msg.bufftempId);
        buff.AddBuff(msg.isSelf);

        return true;
    }

    bool OnRemoveBuff(MsgUsn usn)
    {
        Msg_s2c_RemoveBuff msg = new Msg_s2c_RemoveBuff();
        msg.Usn(usn);
        m_buffManager.RemoveBuff(msg.buffId, msg.buffTempid, msg.isSelf);

        return true;
    }

    bool OnUpdateCollectionGold(MsgUsn usn)
    {
        Msg_s2c_UpdateCollectionGold msg = new Msg_s2c_UpdateCollectionGold();
        msg.Usn(usn);
        UIInGameNew inGameUI = MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");

        ECAMP camp = ECAMP.ECAMP_GREEN;
        // Updates for the local player go to the blue side of the in-game UI, and the opponent's
        // go to the red side.
        if (msg.IsSelf)
        {
            camp = ECAMP.ECAMP_BLUE;
        }
        else
        {
            camp = ECAMP.ECAMP_RED;
        }
        inGameUI.setGold(camp, msg.CollectionGold);

        return true;
    }

    bool OnUpdateHp(MsgUsn usn)
    {
        Msg_s2c_UpdateHp msg = new Msg_s2c_UpdateHp();
        msg.Usn(usn);

        Vector3 pos = Vector3.zero;
        int currHp = 0;
        GameObject gameobj = null;
        if (msg.IsSelf)
        {
            // currHp is read before ChangeHp, so the difference computed below uses the old value.
            // The floating number appears one up vector above the pet.
            currHp = (int)MainCtl.CurrHp;
            m_mainCombatPet.ChangeHp(MainCtl, (int)msg.Hp);
            gameobj = MainCtl.gameObject;
            pos = MainCtl.transform.position + MainCtl.transform.up;
        }
        else
        {
            currHp = (int)OtherCtl.CurrHp;
            m_otherCombatPet.ChangeHp(OtherCtl, (int)msg.Hp);
            gameobj = OtherCtl.gameObject;
            pos = OtherCtl.transform.position + OtherCtl.transform.up;
        }

        // Example: old HP 100 and new HP 80 give -20, so a minus symbol, the hit sound if it was
        // the local pet, and the text 20. A difference of 0 is not above 0, so it also takes the
        // minus branch and shows 0.
        int offsetHp = (int)msg.Hp - currHp;
        ESymbolType symbol = ESymbolType.ESymbolType_None;
        if (offsetHp > 0)
        {
            symbol = ESymbolType.ESymbolType_Plus;
        }
        else
        {
            symbol = ESymbolType.ESymbolType_Minus;
            if (msg.IsSelf)
            {
                MainCtl.PlayHitSound();
            }
        }
        
        offsetHp = Mathf.Abs(offsetHp);
        MonoSingleton<GameTextManager>.Instance.CreateDynamicTex(pos, offsetHp.ToString(), Color.red, symbol);

        return true;
    }

    bool OnUpdateMoveSpeed(MsgUsn usn)
    {
        Msg_s2c_UpdateMoveSpeed msg = new Msg_s2c_UpdateMoveSpeed();
        msg.Usn(usn);

        float speed = msg.CurrMoveSpeed;
        // Values below 2 are raised to 2, so 1.2 becomes 2 while 3.5 is kept. Only the local pet's
        // move speed is updated.
        if (speed < 2)
        {
            speed = 2;
        }
        m_mainCombatPet.PetAttr.moveSpeed = speed;

        return true;
    }

    bool OnUpdateDrawSpeed(MsgUsn usn)
    {
        Msg_s2c_UpdateDrawSpeed msg = new Msg_s2c_UpdateDrawSpeed();
        msg.Usn(usn);
        float speed = msg.DrawSpeed;
        // Same floor of 2 as the move speed, applied to the local pet's draw speed.
        if (speed < 2)
        {
            speed = 2;
        }
        m_mainCombatPet.PetAttr.drawSpeed = speed;
        return true;
    }

    bool OnUpdateMpSpeed(MsgUsn usn)
    {
        Msg_s2c_UpdateMpSpeed msg = new Msg_s2c_UpdateMpSpeed();
        msg.Usn(usn);
        // Passed through without clamping to the local pet's controller.
        m_mainCombatPet.PetCtl.CurrMpSpeed = msg.MpSpeed;
        return true;
    }


    bool OnUpdateAddMp(MsgUsn usn)
    {
        Msg_s2c_UpdateAddMp msg = new Msg_s2c_UpdateAddMp();
        msg.Usn(usn);

        // Adds the amount to the local pet with false as the second argument. Its absolute value
        // is then shown in green, twice the up vector above the pet and so higher than the HP
        // number. Example: -15 shows a minus symbol and 15; 0 also counts as minus.
        m_mainCombatPet.AddMp(msg.AddMp , false);
        Vector3 pos = Vector3.zero;
        ESymbolType symbol = ESymbolType.ESymbolType_None;
        if(msg.AddMp > 0)
        {
            symbol = ESymbolType.ESymbolType_Plus;
        }
        else
        {
            symbol = ESymbolType.ESymbolType_Minus;
        }
        pos = MainCtl.transform.position + MainCtl.transform.up * 2;
        int number = Mathf.Abs((int)msg.AddMp);
        MonoSingleton<GameTextManager>.Instance.CreateDynamicTex(pos, number.ToString(), Color.green, symbol);
        return true;
    }

    bool OnIsReborn(MsgUsn usn)
    {
        Msg_s2c_IsReborn msg = new Msg_s2c_IsReborn();
        msg.Usn(usn);
        // Builds the prompt from the configured diamond cost. The first callback and the cancel
        // button both send a refusal through OnCancleReborn, while the revive button sends
        // acceptance through OnReborn. Nothing is shown if the message box UI is not loaded.
        UIMessageBox ui = MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox");
        if (ui != null)
        {
            string text = "花费";
            text += MonoSingleton<GameConfig>.Instance.RebornDiamondNum.ToString();
            text += "个钻石可复活，复活后获得20%的生命";
            ui.ShowMessageWithAccount(text, 5, OnCancleReborn, "取消", OnCancleReborn, "复活", OnReborn);
        }

        return true;
    }

    bool OnRebornRet(MsgUsn usn)
    {
        Msg_s2c_RebornRet msg = new Msg_s2c_RebornRet();
        msg.Usn(usn);
        UIMessageBox ui = MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox");
        if (ui == null)
        {
            return true;
        }

        // 0 and 1 each show a different notice, one for too few diamonds and one for no revives
        // left; any other value shows nothing.
        if (msg.RebornRet == 0)
        {
            ui.ShowMessageBox("提示", "您的钻石数量不够", "确定", null);
        }
        else if (msg.RebornRet == 1)
        {
            ui.ShowMessageBox("提示", "您没有复活次数了", "确定", null);
        }
        return true;
    }


    bool OnPauseGame(MsgUsn usn)
    {
        Msg_s2c_PauseGame msg = new Msg_s2c_PauseGame();
        msg.Usn(usn);
        //暂时不是我挂， 提示对方玩家等待
        if (MainCtl.CurrHp > 0)
        {
            UIMessageBox ui = MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox");
            if (ui != null)
            {
                ui.ShowMessageWithoutBtn("请等待对方玩家买活" , 5 ,null);
            }
        }
        // The wait notice appears only while the local pet still has HP above 0. The game is
        // paused in every case, including when the message box is missing.
        GlobalDefine.PauseGame();
        return true;
    }

    bool OnPlayGame(MsgUsn usn)
    {
        Msg_s2c_PlayGame msg = new Msg_s2c_PlayGame();
        msg.Usn(usn);

        // Unloading the message box removes any notice left by OnPauseGame before play resumes.
        MonoSingleton<DevelopEngine.UIManager>.Instance.UnLoadUI("UI_MessageBox");
        GlobalDefine.PlayGame();

        return true;
    }

    bool OnNpcIsRest(MsgUsn usn)
    {
        Msg_c2s_s2c_NpcIsRest msg = new Msg_c2s_s2c_NpcIsRest();
        msg.Usn(usn);

        // Only NpcAnimal instances carry the rest marker, so other or unknown npc ids are ignored.
        // This handler reads m_npcManager directly.
        NpcAnimal npcAnimal = (m_npcManager.GetNpc(msg.npcid) as NpcAnimal);
        if (npcAnimal == null)
        {
            return true;
        }
        if (msg.isRest)
        {
            npcAnimal.ShowZZZ.Show();
        }
        else
        {
            npcAnimal.ShowZZZ.Hide();
        }

        return true;
    }

    bool OnIsHoldStone(MsgUsn usn)
    {
        Msg_s2c_IsHoleStone msg = new Msg_s2c_IsHoleStone();
        msg.Usn(usn);

        UINotice ui = MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UINotice>("UI_Notice");
        // Shows the stone notice with the CircleStone value from GameConfig.
        ui.ShowStoneNotice(MonoSingleton<GameConfig>.Instance.CircleStone);

        return true;
    }

    bool OnCastStone(MsgUsn usn)
    {
        Msg_c2s_CastStone msg = new Msg_c2s_CastStone();
        msg.Usn(usn);

        // The message carries only a 2D position. The target keeps its x and z but takes the NPC's
        // own height before being passed to OtherReleasePoint.
        Vector3 castStonePoint = GameGlobal.MsgVector2ToVector3(msg.stonePos);

        XingXingTouShou npc = CurrNpcManager.GetNpc(msg.npcid) as XingXingTouShou;
        if (npc != null)
        {
            castStonePoint = new Vector3(castStonePoint.x, npc.transform.position.y , castStonePoint.z);
            npc.OtherReleasePoint(castStonePoint);          
        }


        return true;
    }

    bool OnMultiPointsAttack(MsgUsn usn)
    {
        Msg_c2s_s2c_MultilPoints msg = new Msg_c2s_s2c_MultilPoints();
        msg.Usn(usn);

        // Rebuilds the totem skill's target list from scratch, converting each received point in
        // order, then releases the skill with false. npcs that are not an EarthTotem are ignored.
        EarthTotem totemNpc = CurrNpcManager.GetNpc(msg.npcid) as EarthTotem;
        if (totemNpc != null)
        {
            (totemNpc.Skill as NpcSkillMultiPointAttack).TargetPoints.Clear();

            for (int nIndex = 0; nIndex < msg.points.Count; nIndex++)
            {
                Vector3 worldPos = GameGlobal.MsgVector3ToVector3(msg.points[nIndex]);

                (totemNpc.Skill as NpcSkillMultiPointAttack).TargetPoints.Add(worldPos);
            }

            totemNpc.NpcReleaseSkill(false);
        }

        return true;

    }
#endregion
}
