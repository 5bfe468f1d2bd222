/*
 * Drives a real game client against the shared server fixture through single-player levels, then
 * calls the server's scoring and shape code directly. Each UI test creates a fresh player, walks
 * screens by clicking UI paths and reading the dumped screen text, and checks the server's account
 * state under a lock on server.Accounts. StartLevel is the common path from the hall into the
 * first trial level. The last two tests check score, evaluation grade, reward, level-task rules
 * and territory merging with fixed numbers.
 */
using System.Linq;
using GameServer;
using MsgDefine;
using Xunit;

/// <summary>Single-player levels: playing one to its result, a locked one, leaving one, skipping the tutorial; the scoring rules.</summary>
[Collection("game")]
public class SinglePlayerTests
{
    /// <summary>
    /// UI path prefixes for the in-game screen, the result screen and the top bar; assertions
    /// append a child path and ": value" to match lines of the screen text.
    /// </summary>
    const string InGame = "UIRoot/UI_InGame(Clone)/", Result = "UIRoot/UI_Account(Clone)/", Top = "UIRoot/UI_NetMain(Clone)/obj_up/";
    readonly ServerFixture server;
    /// <summary>
    /// The fixture is shared by every class in the "game" collection, so each test uses its own
    /// nickname and finds its own account.
    /// </summary>
    public SinglePlayerTests(ServerFixture server) { this.server = server; }

    /// <summary>From the hall, the trial list's first level (101, territory ±10 in a ±15 grid) up to its screen.</summary>
    static void StartLevel(GameRun game)
    {
        game.Do("click UIRoot/UI_Hall(Clone)/btn_playSingle");
        game.Do("wait 1");
        // Entry 10 of the trial list's content panel is the first level; WaitFor then blocks until
        // the in-game root appears in the screen text.
        game.Do("click UIRoot/UI_TrialGame(Clone)/panel_content/10/btn_play");
        game.WaitFor("[UI_InGame(Clone)]");
        game.Do("wait 1");
    }

    [Fact]
    public void APlayedLevelShowsItsResultAndTheServerCreditsTheRewards()
    {
        using (GameRun game = new GameRun())
        {
            Account account = Play.EnterNew(server, game, "danji01");
            Play.FirstViews(game);
            Play.Reenter(server, game, account, role =>
            {
                // Before re-entry, gives the role three of item template 202 and puts that item's
                // uid in quick slot 0, which the client shows as quickItem1.
                role.Items.Add(new Struct_Item { uid = 920001, tempid = 202, count = 3 });
                role.QuickItem[0] = 920001;
            });
            StartLevel(game);
            game.Do("click " + InGame + "obj_quickItems/quickItem1"); // 魔力药水
            Assert.Contains(InGame + "obj_quickItems/quickItem1/lab_itemCount: 2", game.Do("wait 1"));
            Play.DrawRound(game, 3); // from (0,0)
            string screen = game.WaitFor("[UI_Account(Clone)]");
            Assert.True(Play.Number(screen, Result + "obj_result/lab_area") >= 95); // the end: 5% of the grid or less left
            Assert.Contains(Result + "obj_result/lab_getNPC: 1", screen); // the level's rabbit, enclosed
            // Gold and honor are read from the result screen so the server totals can be checked
            // against what the player was shown.
            int gold = Play.Number(screen, Result + "obj_award/lab_m_gold"), honor = Play.Number(screen, Result + "obj_award/lab_m_honor");
            Assert.True(gold > 0);
            lock (server.Accounts)
            {
                // A new role holds 1000 gold, so the server balance is that plus the level's gold
                // plus the task bonus; for example, 35 gold from the level gives 1135.
                Assert.Equal(1000 + gold + 100, account.Role.Gold); // with the level task's 金币x100 (30% of the area)
                Assert.Equal(honor, account.Role.Honor);
                Assert.Equal(2, account.Role.Items.Find(i => i.tempid == 202).count);
            }
            game.Do("click " + Result + "btn_backtoMain"); // the guide is not finished: back to the trial list
            game.Do("click UIRoot/UI_TrialGame(Clone)/btn_back");
            // The top bar shows the same total as the server once the player is back in the hall.
            Assert.Contains(Top + "lab_gold: " + (1100 + gold), game.Do("wait 1"));
        }
    }

    [Fact]
    public void LeavingALevelReturnsToTheTrialList()
    {
        using (GameRun game = new GameRun())
        {
            Account account = Play.EnterNew(server, game, "danji02");
            Play.FirstViews(game);
            // Sets the first four guide flags before re-entry, so leaving goes through the normal
            // settings exit and not the tutorial prompt.
            Play.Reenter(server, game, account, role => { for (int i = 0; i < 4; i++) role.NewGuideFinish[i] = 1; });
            StartLevel(game);
            game.Do("click " + InGame + "obj_setting");
            game.Do("click UIRoot/UI_SettingInGame(Clone)/btn_escape");
            string screen = game.WaitFor("[UI_TrialGame(Clone)]");
            // Neither the level nor the hall is left on screen: leaving goes back to the trial
            // list only.
            Assert.DoesNotContain("[UI_InGame(Clone)]", screen);
            Assert.DoesNotContain("[UI_Hall(Clone)]", screen);
        }
    }

    [Fact]
    public void ALockedLevelDoesNotStart()
    {
        using (GameRun game = new GameRun())
        {
            Play.EnterNew(server, game, "danji04");
            Play.FirstViews(game);
            game.Do("click UIRoot/UI_Hall(Clone)/btn_playSingle");
            string screen = game.Do("wait 1"); // 寒冰湖畔 asks for role level 3: its play button's collider is off
            Assert.Contains("panel_content/12/lab_minLevel: 3", screen);
            // A play button with its collider on is dumped with a "[button]" tag, so a missing tag
            // means it can't be pressed.
            Assert.DoesNotContain("panel_content/12/btn_play [button]", screen);
            game.Do("click UIRoot/UI_TrialGame(Clone)/panel_content/12/btn_play");
            // The click is still sent; after three seconds the trial list remains and no level has
            // opened.
            screen = game.Do("wait 3");
            Assert.Contains("[UI_TrialGame(Clone)]", screen);
            Assert.DoesNotContain("[UI_InGame(Clone)]", screen);
        }
    }

    [Fact]
    public void LeavingTheTutorialSkipsTheGuideOnTheServer()
    {
        using (GameRun game = new GameRun())
        {
            Account account = Play.EnterNew(server, game, "danji03");
            Play.FirstViews(game);
            game.Do("click UIRoot/UI_Hall(Clone)/btn_quickPlay"); // the guide is not finished: the tutorial level
            game.WaitFor("[UI_InGame(Clone)]");
            game.Do("click " + InGame + "obj_setting");
            game.Do("click UIRoot/UI_SettingInGame(Clone)/btn_escape");
            Assert.Contains("lab_message: 您是否退出战斗引导？", game.Do("wait 1"));
            // The left button confirms leaving the guide, which takes the player to the hall.
            game.Do("click UIRoot/UI_MessageBox(Clone)/btn_left");
            game.WaitFor("[UI_Hall(Clone)]");
            // Skipping is recorded on the server as an entry for the start guide in
            // NewGuideFinish.
            lock (server.Accounts) Assert.True(account.Role.NewGuideFinish.ContainsKey((int)ENewGuidType.ENewGuidType_StartGuid));
        }
    }

    [Fact]
    public void ScoreRewardsAndLevelTasksFollowTheReport()
    {
        Msg_c2sCompleteTranscript report = new Msg_c2sCompleteTranscript { area = 450, totalArea = 900, npcCount = 1, buildingCount = 1, collectionGold = 10, selfHp = 50, oppentHp = 100, time = 60 };
        float score = NativeFighter.Score(report, 100);
        // The report gives a score of 580, the expected total written here as four terms.
        Assert.Equal(500 + 20 + 10 + 50, score);
        EvaluateTable table = GameTcpServer.Table<EvaluateTable>("EvaluateTable");
        // With the shipped evaluation table, 580 rates A and 149 rates C.
        Assert.Equal("A", NativeFighter.GetEvaluate(table, (int)score).Name);
        Assert.Equal("C", NativeFighter.GetEvaluate(table, 149).Name);
        // With score 580, divisor 2, bonus 20 and factor 1.5 the reward is (290 + 20) × 1.5 = 465.
        Assert.Equal((int)((580f / 2 + 20) * 1.5f), NativeFighter.Reward(score, 2, 20, 1.5f));
        LevelTaskTemplate task = new LevelTaskTemplate { LevelTaskMainType = (int)ELevelTaskMainType.ELevelTaskMainType_AreaProportion, FinishCondition = 0.5f };
        // The report covers 450 of 900, exactly half, so a 0.5 area task is met and 0.6 is not.
        Assert.True(NativeFighter.IsTaskFinished(task, report, score, 0, 100, 400));
        task.FinishCondition = 0.6f;
        Assert.False(NativeFighter.IsTaskFinished(task, report, score, 0, 100, 400));
        task.LevelTaskMainType = (int)ELevelTaskMainType.ELevelTaskMainType_OpponentHarm; // 400 - 100 dealt
        task.FinishCondition = 300;
        Assert.True(NativeFighter.IsTaskFinished(task, report, score, 0, 100, 400));
        task.LevelTaskMainType = (int)ELevelTaskMainType.ELevelTaskMainType_Time; // within that many seconds
        task.FinishCondition = 50;
        // The report's 60 seconds exceed a 50-second limit.
        Assert.False(NativeFighter.IsTaskFinished(task, report, score, 0, 100, 400));
        // A null task counts as not finished.
        Assert.False(NativeFighter.IsTaskFinished(null, report, score, 0, 100, 400));
    }

    [Fact]
    public void AClosedLineAddsTheAreaItEnclosesToTheTerritory()
    {
        LevelTable levels = GameTcpServer.Table<LevelTable>("LevelTable");
        // Level 101's territory is the square from -10 to 10 on both axes, with an area of 400.
        Shape territory = new Shape { CurrShape = GameGlobal.StringToShape(levels.Get(101).Lines) };
        territory.ShapePointToShapeLine();
        System.Collections.Generic.List<RenderLine> line = new System.Collections.Generic.List<RenderLine>();
        // Three segments run out from the territory's right edge at x = 10 and back to it, so the
        // edge itself closes a 2.8 × 6.2 rectangle.
        float[][] corners = { new[] { 10f, 0f }, new[] { 12.8f, 0f }, new[] { 12.8f, 6.2f }, new[] { 10f, 6.2f } };
        for (int i = 0; i < 3; i++)
        {
            RenderLine segment = new UnityEngine.GameObject("line").AddComponent<RenderLine>();
            segment.StartPos = new UnityEngine.Vector3(corners[i][0], 0, corners[i][1]);
            segment.EndPos = new UnityEngine.Vector3(corners[i + 1][0], 0, corners[i + 1][1]);
            line.Add(segment);
        }
        Shape enclosed, merged;
        Assert.True(Shape.CalShape(line, out enclosed, out merged, territory));
        // Merged area is 400 + 17.36 = 417.36, compared to two decimal places.
        Assert.Equal(400 + 2.8f * 6.2f, merged.GetShapeArea(), 2);
    }
}
