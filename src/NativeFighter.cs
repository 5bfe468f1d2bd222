using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MsgDefine;
using DevelopEngine;
using Development.Network;

/// <summary>
/// Single-player trial ("transcript") level against an AI opponent. Built like GuideFighter: the
/// constructor loads the level's scene and LoadScenceFinish sets up the pets, grid, npcs, buffs,
/// items and the in-game screen. The client decides the result: the level ends when a pet dies or
/// when the unclaimed part of the grid falls to GameConfig.GameOverAreaPersent; the score then
/// picks the EvaluateTable row and the rewards, UIAccount shows them and Msg_c2sCompleteTranscript
/// reports the level to the server.
/// </summary>
public class NativeFighter : Fighter
{
    /// <summary>
    /// Grid the AI opponent wanders on: the level grid with the player's territory blocked.
    /// </summary>
    protected AStar m_shapeStar;

    protected OtherPetAi m_otherAi;

    protected UIInGameNew m_ingame;

    protected int m_collectionGold;

    protected float m_startTime;

    /// <summary>
    /// Area of the level grid rectangle (GridStartPos to GridEndPos) on the ground plane.
    /// </summary>
    protected float m_totalArea;

    protected bool m_isOver;

    public NativeFighter(EFighterType type, int levelId)
        : base(type)
    {
        m_template = GameTables.levelTable.Get(levelId);
        if (m_template == null)
        {
            Debug.LogError("leveltemplate error id = " + levelId.ToString());
        }
        // Scene loading is a coroutine; setup continues in LoadScenceFinish.
        MonoSingleton<MainGame>.Instance.StartCoroutine(this.m_LevelCreater.LoadLevel(this, this.m_template.LevelScenceName, null));
    }

    public AStar ShapeStar
    {
        get { return m_shapeStar; }
    }

    /// <summary>
    /// Gold picked up from "JinBi" npcs during the level (Npc_item).
    /// </summary>
    public void AddCollectionGold(int gold)
    {
        m_collectionGold += gold;
    }

    public override void LoadScenceFinish(Msg_s2c_StartFighterResource info = null)
    {
        UmengGame.StartLevel(m_template.ID);
        base.LoadScenceFinish();
        PetInfo petInfo = Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetCurrPetInfo();
        // Both pets are built from the player's current pet; the opponent gets +300 hp in
        // CreateLevel.
        this.m_mainCombatPet = this.m_LevelCreater.CreateMyPet(petInfo, this.m_template.RedBornRotationY, GameGlobal.StringToVector3(this.m_template.RedBornPos));
        this.m_otherCombatPet = this.m_LevelCreater.CreateOtherPet(petInfo, this.m_template.BlueBornRotationY, GameGlobal.StringToVector3(this.m_template.BlueBornPos));
        this.m_mainCombatPet.DeadCallBack = new CreateRolePet.DeadDelegate(this.OnMainDead);
        this.m_otherCombatPet.DeadCallBack = new CreateRolePet.DeadDelegate(this.OnOtherDead);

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
        this.m_camera.height = MonoSingleton<GameConfig>.Instance.CameraMinH;
        this.m_camera.Target = this.m_mainCombatPet.PetCtl.gameObject.transform;
        this.m_camera.IsFollowTarget = true;
        TransparetCamera trans = Camera.main.gameObject.AddComponent<TransparetCamera>();
        trans.Traget = m_mainCombatPet.PetCtl.gameObject;

        this.m_shape = this.m_LevelCreater.CreateShap(GameGlobal.StringToShape(this.m_template.Lines));

        // Grid corners are "x,y,z" strings; x and z span the ground plane, as in GameFighter.
        Vector3 gridStart = GameGlobal.StringToVector3(this.m_template.GridStartPos);
        Vector3 gridEnd = GameGlobal.StringToVector3(this.m_template.GridEndPos);
        Vector2 leftBottom = new Vector2(gridStart.x, gridStart.z);
        Vector2 rightTop = new Vector2(gridEnd.x, gridEnd.z);
        m_totalArea = Mathf.Abs((rightTop.x - leftBottom.x) * (rightTop.y - leftBottom.y));

        this.m_aStar = new AStar();
        this.m_aStar.Map.InitGrid(leftBottom, rightTop, this.m_template.OneGridSize);
        this.m_aStar.Map.CheckUnableGrid(this.m_template.LineHeight, 2f);
        this.m_shapeStar = new AStar();
        this.m_shapeStar.Map.InitGrid(leftBottom, rightTop, this.m_template.OneGridSize);
        this.m_shapeStar.Map.CheckUnableGrid(this.m_template.LineHeight, 2f);
        this.m_shapeStar.Map.CalOutShapeGrid(this.m_shape);

        this.m_npcManager_nav = Npc_Manager.CreateNpcManger(this);
        this.m_npcManager_nav.StartCoroutine(this.m_npcManager_nav.CreateNpcs());
        this.m_buffManager_nav = Buff_Manager.CreateBuffManager(this);
        this.m_itemManager_nav = Item_Manger.CreateItemManager(this);
        this.m_itemManager_nav.InitItem(Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems);

        // The opponent wanders outside the player's territory on ShapeStar.
        m_otherAi = OtherCtl.gameObject.AddComponent<OtherPetAi>();
        m_otherAi.Init(this, OtherCtl);
        m_otherAi.SetStart(true);

        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
        m_ingame = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
        MonoSingleton<UIManager>.Instance.ShowUI<UIInGameNew>("UI_InGame");
        m_ingame.InitInGame();
        m_ingame.SetHpLabValue(ECAMP.ECAMP_BLUE, (int)this.m_mainCombatPet.PetAttr.hp, (int)this.m_mainCombatPet.PetAttr.hp);
        m_ingame.SetMpLabValue(ECAMP.ECAMP_BLUE, (int)this.m_mainCombatPet.PetAttr.mp, (int)this.m_mainCombatPet.PetAttr.mp);
        m_ingame.SetHpLabValue(ECAMP.ECAMP_RED, (int)this.m_otherCombatPet.PetAttr.hp, (int)this.m_otherCombatPet.PetAttr.hp);
        m_ingame.setLevel(ECAMP.ECAMP_BLUE, petInfo.level.ToString());
        m_ingame.setLevel(ECAMP.ECAMP_RED, petInfo.level.ToString());

        m_collectionGold = 0;
        m_isOver = false;
        m_startTime = Time.time;
    }

    /// <summary>
    /// A closed line (own pet: camp blue) claims area: the npcs inside the new part are held, the
    /// territory becomes the merged shape, the AI's grid is re-blocked and the end is checked.
    /// </summary>
    public override void UpdateShape(List<RenderLine> lines, ECAMP camp = ECAMP.ECAMP_BLUE)
    {
        if (m_isOver)
        {
            return;
        }
        Shape centerShape;
        Shape doubleChangeShape;
        if (!Shape.CalShape(lines, out centerShape, out doubleChangeShape, m_shape))
        {
            Debug.LogError("error shape");
            return;
        }
        List<Npc_base> npcs = this.m_npcManager_nav.AroundNpcs(centerShape);
        foreach (Npc_base ba in npcs)
        {
            ba.HoldInShape(camp);
        }
        this.m_shape.Clear();
        m_shape = doubleChangeShape;
        this.m_shape.ShapePointToShapeLine();
        this.m_shape.ShowShape();
        this.m_shapeStar.Map.CalOutShapeGrid(this.m_shape);
        if (camp == ECAMP.ECAMP_BLUE)
        {
            MainCtl.PlayCircleAreaSound();
        }

        // The level ends when what is left unclaimed is at most GameOverAreaPersent of the grid.
        if (m_totalArea > 0 && 1f - AreaPersent() <= MonoSingleton<GameConfig>.Instance.GameOverAreaPersent)
        {
            GameOver();
        }
    }

    protected float AreaPersent()
    {
        if (m_totalArea <= 0)
        {
            return 0;
        }
        return Mathf.Clamp01(m_shape.GetShapeArea() / m_totalArea);
    }

    protected void OnMainDead()
    {
        GameOver();
    }

    protected void OnOtherDead()
    {
        GameOver();
    }

    /// <summary>
    /// Stops the level once (callbacks keep firing while a pet stays at 0 hp), computes the result
    /// and leaves for the result screen.
    /// </summary>
    protected void GameOver()
    {
        if (m_isOver)
        {
            return;
        }
        m_isOver = true;
        if (m_otherAi != null)
        {
            m_otherAi.enabled = false;
        }
        if (OtherCtl != null)
        {
            OtherCtl.StopMove();
        }
        if (MainCtl != null)
        {
            MainCtl.StopMove();
        }
        m_npcManager_nav.Stop();
        MonoSingleton<MainGame>.Instance.StartCoroutine(LevelOver());
    }

    /// <summary>
    /// The level's report (Msg_c2sCompleteTranscript) is built first; the score, the pass, the
    /// rewards and the task come from it (Score, GetEvaluate, Reward, IsTaskFinished), as the
    /// server works them out again to credit them. The level is passed when the own pet is alive
    /// and either the opponent died or the score reaches GameConfig.FewestScores. A pass earns
    /// ItemRandCount random ids of the EvaluateTable row's ItemIds; a loss earns nothing and rates D.
    /// </summary>
    protected IEnumerator LevelOver()
    {
        // The result is built a frame later, so a caller still inside the pet's line or hp code
        // (MainPetControl clearing its lines, CreateRolePet.AddHp) finishes with the fighter in
        // place.
        yield return null;
        GameConfig config = MonoSingleton<GameConfig>.Instance;
        Msg_c2sCompleteTranscript msg = new Msg_c2sCompleteTranscript();
        msg.LevelId = m_template.ID;
        msg.buildingCount = m_npcManager_nav.CalAroundBuildingCount(ECAMP.ECAMP_BLUE);
        msg.buildingTotalCount = m_npcManager_nav.BuildingTotalCount;
        msg.npcCount = m_npcManager_nav.CalAroundNpcCount(ECAMP.ECAMP_BLUE);
        msg.npcTotalCount = m_npcManager_nav.NpcTotalCount;
        msg.magicCount = m_npcManager_nav.CalAroundMagicCount(ECAMP.ECAMP_BLUE);
        msg.magicTotalCount = m_npcManager_nav.MagicCount;
        msg.itemCount = m_npcManager_nav.CalAroundItemCount(ECAMP.ECAMP_BLUE);
        msg.itemTotalCount = m_npcManager_nav.ItemTotalCount;
        msg.selfHp = MainCtl.CurrHp;
        msg.oppentHp = OtherCtl.CurrHp;
        msg.area = m_shape.GetShapeArea();
        msg.totalArea = m_totalArea;
        msg.collectionGold = m_collectionGold;
        msg.time = Time.time - m_startTime;
        float selfMaxHp = m_mainCombatPet.PetAttr.hp;
        float otherMaxHp = m_otherCombatPet.PetAttr.hp;
        float score = Score(msg, selfMaxHp);
        msg.isSuccess = msg.selfHp > 0 && (msg.oppentHp <= 0 || score >= config.FewestScores);

        int exp = 0;
        int honor = 0;
        int gold = 0;
        int levelStar = 1;
        Dictionary<int, int> items = new Dictionary<int, int>();
        EvaluateTemplate evaluate = GetEvaluate(GameTables.evaluateTable, (int)score);
        if (msg.isSuccess && evaluate != null)
        {
            exp = Reward(score, config.ExpOne, config.ExpTwo, evaluate.ExpParam);
            honor = Reward(score, config.HonorOne, config.HonorTwo, evaluate.HonorParam);
            gold = Reward(score, config.GoldOne, config.GoldTwo, evaluate.GoldParam);
            levelStar = StarOfEvaluate(evaluate.Name);
            List<int> itemIds = GameGlobal.StringToInts(evaluate.ItemIds);
            for (int i = 0; i < evaluate.ItemRandCount && itemIds.Count > 0; i++)
            {
                int id = itemIds[UnityEngine.Random.Range(0, itemIds.Count)];
                int count;
                items.TryGetValue(id, out count);
                items[id] = count + 1;
            }
        }

        LevelTaskTemplate task = m_template.taskId == 0 || GameTables.levelTaskTable == null ? null : GameTables.levelTaskTable.Get(m_template.taskId);
        bool taskResult = msg.isSuccess && IsTaskFinished(task, msg, score, honor, selfMaxHp, otherMaxHp);

        MonoSingleton<MsgLoop>.Instance.Send(msg);

        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Account");
        MonoSingleton<UIManager>.Instance.GetUI<UIAccount>("UI_Account").InitUIAccount(msg.isSuccess, taskResult, levelStar, (int)msg.selfHp, (int)(otherMaxHp - msg.oppentHp), AreaPersent(), (int)msg.time, m_collectionGold, msg.npcCount, msg.buildingCount, msg.magicCount, items, exp, gold, honor, 0, UIAccount.EAccountType.inSinglePlay, m_template.ID);
        MonoSingleton<UIManager>.Instance.ShowUI<UIAccount>("UI_Account");
        FighterManager.CurrFighter = null;
        GlobalDefine.PlayGame();
        // Waits one frame before unloading the battle UI and leaving, as GuideFighter does.
        yield return null;
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_InGame");
        MonoSingleton<MainGame>.Instance.ToUI();
    }

    /// <summary>
    /// Area fraction x 1000 + 10 per npc/building/magic/item held + collected gold + 100 x the
    /// fraction of own hp left.
    /// </summary>
    public static float Score(Msg_c2sCompleteTranscript msg, float selfMaxHp)
    {
        float score = (msg.totalArea > 0 ? Mathf.Clamp01(msg.area / msg.totalArea) : 0) * 1000f
            + 10f * (msg.npcCount + msg.buildingCount + msg.magicCount + msg.itemCount) + msg.collectionGold;
        if (selfMaxHp > 0)
        {
            score += 100f * msg.selfHp / selfMaxHp;
        }
        return score;
    }

    /// <summary>
    /// Exp, honor or gold of a pass: (score / One + Two) x the EvaluateTable row's param, with the
    /// config's ExpOne/ExpTwo, HonorOne/HonorTwo or GoldOne/GoldTwo.
    /// </summary>
    public static int Reward(float score, float one, float two, float param)
    {
        return (int)((score / one + two) * param);
    }

    public static EvaluateTemplate GetEvaluate(EvaluateTable table, int score)
    {
        if (table == null)
        {
            return null;
        }
        foreach (EvaluateTemplate tem in table.Datas)
        {
            if (score >= tem.MinSocre && score <= tem.MaxSocre)
            {
                return tem;
            }
        }
        return null;
    }

    /// <summary>
    /// The EvaluateTable row's Name is its letter grade; RateControl shows 7..1 as SSS..D.
    /// </summary>
    public static int StarOfEvaluate(string name)
    {
        switch (name)
        {
            case "SSS": return 7;
            case "SS": return 6;
            case "S": return 5;
            case "A": return 4;
            case "B": return 3;
            case "C": return 2;
            default: return 1;
        }
    }

    /// <summary>
    /// The level's task (LevelTemplate.taskId, LevelTaskTable) is met when its measure reaches
    /// FinishCondition (hp and area as fractions, time as at most that many seconds). A level
    /// without a task has none to finish.
    /// </summary>
    public static bool IsTaskFinished(LevelTaskTemplate task, Msg_c2sCompleteTranscript msg, float score, int honor, float selfMaxHp, float otherMaxHp)
    {
        if (task == null)
        {
            return false;
        }
        float condition = task.FinishCondition;
        switch ((ELevelTaskMainType)task.LevelTaskMainType)
        {
            case ELevelTaskMainType.ELevelTaskMainType_Collection_Gold:
                return msg.collectionGold >= condition;
            case ELevelTaskMainType.ELevelTaskMainType_Evaluate:
                return score >= condition;
            case ELevelTaskMainType.ELevelTaskMainType_Honor:
                return honor >= condition;
            case ELevelTaskMainType.ELevelTaskMainType_Hp:
                return selfMaxHp > 0 && msg.selfHp / selfMaxHp >= condition;
            case ELevelTaskMainType.ELevelTaskMainType_OpponentHarm:
                return otherMaxHp - msg.oppentHp >= condition;
            case ELevelTaskMainType.ELevelTaskMainType_NpcTotalCount:
                return msg.npcCount + msg.buildingCount + msg.magicCount + msg.itemCount >= condition;
            case ELevelTaskMainType.ELevelTaskMainType_NpcTypeCount:
                return CountOfType((ENpcType)task.LevelTaskSubType, msg) >= condition;
            case ELevelTaskMainType.ELevelTaskMainType_AreaProportion:
                return msg.totalArea > 0 && msg.area / msg.totalArea >= condition;
            case ELevelTaskMainType.ELevelTaskMainType_Time:
                return msg.time <= condition;
        }
        return false;
    }

    protected static int CountOfType(ENpcType type, Msg_c2sCompleteTranscript msg)
    {
        switch (type)
        {
            case ENpcType.ENpcType_Animal: return msg.npcCount;
            case ENpcType.ENpcType_Builidng: return msg.buildingCount;
            case ENpcType.ENpcType_Magic: return msg.magicCount;
            case ENpcType.ENpcType_Item: return msg.itemCount;
        }
        return 0;
    }
}
