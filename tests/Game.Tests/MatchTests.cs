using System;
using GameServer;
using MsgDefine;
using Xunit;

/// <summary>Online 1v1 matches: two players paired into one match played to its result, a pet hurt to death and revived, leaving a match, a wait that times out.</summary>
[Collection("game")]
public class MatchTests
{
    const string InGame = "UIRoot/UI_InGame(Clone)/", Wait = "UIRoot/UI_waitPlayer(Clone)/", Result = "UIRoot/UI_Account(Clone)/", Top = "UIRoot/UI_NetMain(Clone)/obj_up/";
    readonly ServerFixture server;
    public MatchTests(ServerFixture server) { this.server = server; }

    /// <summary>Quick Play, past the supply shop, to the wait screen.</summary>
    static void AskForMatch(GameRun game)
    {
        game.Do("click UIRoot/UI_Hall(Clone)/btn_quickPlay");
        game.Do("wait 1");
        game.Do("click UIRoot/UI_PreparePlay(Clone)/btn_startGame");
    }

    /// <summary>a and b asked in turn (a is the host, red, at (-5,0)); both in the match.</summary>
    static void Match(GameRun a, GameRun b, string nickB)
    {
        AskForMatch(a);
        Assert.Contains("[UI_waitPlayer(Clone)]", a.Do("wait 1"));
        AskForMatch(b);
        string screen = a.WaitFor(Wait + "other/lab_nickName: " + nickB);
        Assert.Contains(Wait + "obj_task/lab_task: 占领30%的地盘", screen);
        Assert.Contains("[UI_InGame(Clone)]", a.WaitFor("[UI_InGame(Clone)]"));
        Assert.Contains("[UI_InGame(Clone)]", b.WaitFor("[UI_InGame(Clone)]"));
        a.Do("wait 1");
    }

    [Fact]
    public void TwoPlayersArePairedAndPlayTheMatchToTheResult()
    {
        using (GameRun a = new GameRun())
        using (GameRun b = new GameRun())
        {
            Account accountA = Play.EnterGuideDone(server, a, "duizhan01", role =>
            {
                role.Items.Add(new Struct_Item { uid = 930001, tempid = 202, count = 3 });
                role.QuickItem[0] = 930001;
            });
            Play.EnterGuideDone(server, b, "duizhan02");
            Match(a, b, "duizhan02");
            a.Do("click " + InGame + "obj_quickItems/quickItem1"); // 魔力药水, spent on the server
            Assert.Contains(InGame + "obj_quickItems/quickItem1/lab_itemCount: 2", a.Do("wait 1"));
            Play.DrawRound(a, 4); // from (-5,0); a's line takes nearly all the grid
            string screenA = a.WaitFor("[UI_Account(Clone)]"), screenB = b.WaitFor("[UI_Account(Clone)]");
            Assert.True(Play.Number(screenA, Result + "obj_result/lab_area") > 50); // a's claim of the 30x30 grid
            Assert.Contains(Result + "obj_result/lab_getGold: 20", screenA); // both gold NPCs enclosed
            Assert.True(Play.Number(screenA, Result + "obj_result/lab_getNPC") >= 1);
            int gold = Play.Number(screenA, Result + "obj_award/lab_m_gold");
            Assert.True(gold > 100);
            Assert.Contains(Result + "obj_award/lab_m_gold: 0", screenB); // the loser earns nothing
            lock (server.Accounts)
            {
                Assert.Equal(1000 + gold, accountA.Role.Gold);
                Assert.Equal(2, accountA.Role.Items.Find(i => i.uid == 930001).count);
            }
            a.Do("click " + Result + "btn_backtoMain");
            Assert.Contains(Top + "lab_gold: " + (1000 + gold), a.WaitFor("[UI_Hall(Clone)]"));
        }
    }

    [Fact]
    public void APetHurtByTheOpponentsNpcDiesRevivesForDiamondsAndDecliningEndsTheMatch()
    {
        using (GameRun a = new GameRun())
        using (GameRun b = new GameRun())
        {
            Play.EnterGuideDone(server, a, "duizhan08");
            Account accountB = Play.EnterGuideDone(server, b, "duizhan09");
            Match(a, b, "duizhan09");
            // a encloses the 毒刺猬 at (-12.5,-2.5): out left from (-5,0), down, and back in at (-10,-5).
            Play.Draw(a, "left 3", "down 1", "right 2");
            // Each of its stings that b's client reports takes 50 of b's 100 hp; at 0 b is asked to revive.
            Assert.Contains(InGame + "mine_pet/lab_nowHp: 50", b.WaitFor(InGame + "mine_pet/lab_nowHp: 50"));
            string screen = b.WaitFor("复活后获得20%的生命");
            Assert.Contains(InGame + "mine_pet/lab_nowHp: 0", screen);
            Assert.Contains("lab_messageBoxSecond: 请等待对方玩家买活", a.Do("show"));
            b.Do("click UIRoot/UI_MessageBox(Clone)/btn_right"); // 复活
            screen = b.Do("wait 1");
            Assert.Contains(InGame + "mine_pet/lab_nowHp: 20", screen);
            Assert.DoesNotContain("[UI_MessageBox(Clone)]", screen);
            lock (server.Accounts) Assert.Equal(50 - 20, accountB.Role.Stone);
            b.WaitFor("复活后获得20%的生命"); // the next sting
            b.Do("click UIRoot/UI_MessageBox(Clone)/btn_left"); // 取消: a wins
            Assert.Contains(Result + "obj_award/lab_m_gold: 0", b.WaitFor("[UI_Account(Clone)]"));
            Assert.True(Play.Number(a.WaitFor("[UI_Account(Clone)]"), Result + "obj_award/lab_m_gold") > 0);
        }
    }

    [Fact]
    public void APlayerLeavingTheMatchGoesToTheHallAndTheOtherWins()
    {
        using (GameRun a = new GameRun())
        using (GameRun b = new GameRun())
        {
            Play.EnterGuideDone(server, a, "duizhan03");
            Account accountB = Play.EnterGuideDone(server, b, "duizhan04");
            Match(a, b, "duizhan04");
            a.Do("click " + InGame + "obj_setting");
            a.Do("click UIRoot/UI_SettingInGame(Clone)/btn_escape");
            string screenA = a.WaitFor("[UI_Hall(Clone)]");
            Assert.DoesNotContain("[UI_InGame(Clone)]", screenA);
            string screenB = b.WaitFor("[UI_Account(Clone)]");
            int gold = Play.Number(screenB, Result + "obj_award/lab_m_gold");
            Assert.True(gold > 0);
            lock (server.Accounts) Assert.Equal(1000 + gold, accountB.Role.Gold);
        }
    }

    [Fact]
    public void AWaitWithNoOpponentOffersTheIdlePlayersAndCanBeLeft()
    {
        using (GameRun a = new GameRun())
        {
            Play.EnterGuideDone(server, a, "duizhan05");
            AskForMatch(a);
            Assert.Contains("lab_message: 现在去挑战空闲玩家？", a.WaitFor("现在去挑战空闲玩家？"));
            a.Do("click UIRoot/UI_MessageBox(Clone)/btn_left"); // 否: go on waiting
            a.Do("click " + Wait + "btn_back");
            Assert.Contains("[UI_Hall(Clone)]", a.WaitFor("[UI_Hall(Clone)]"));
        }
        using (GameRun b = new GameRun())
        using (GameRun c = new GameRun())
        {
            // The player who left is no longer waiting: the next two are paired with each other.
            Play.EnterGuideDone(server, b, "duizhan06");
            Play.EnterGuideDone(server, c, "duizhan07");
            Match(b, c, "duizhan07");
        }
    }
}
