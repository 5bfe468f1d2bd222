/*
 * Plays two hosts against each other through the shared server to test challenges between players
 * and chat inside a match. Friends puts both players in their halls with the guide finished and
 * links them as friends only in the server's state. ChallengeFriend then sends a challenge from
 * a's list and waits until b is asked, and AcceptIntoMatch has b accept so that both pass the
 * supply shop into the match. Tests chain these helpers in that order, making server changes under
 * a lock on server.Accounts.
 */
using System;
using GameServer;
using MsgDefine;
using Xunit;

/// <summary>Challenges: a friend from the list, answering one, an idle player after a match wait, a rematch; chat in a match.</summary>
[Collection("game")]
public class ChallengeTests
{
    /// <summary>
    /// Rows is the grid of the challenge list; its first row is item11.
    /// </summary>
    const string Box = "UIRoot/UI_MessageBox(Clone)/", Rows = "UIRoot/UI_ChallengFriend(Clone)/panel_friend/grid_friend/", InGame = "UIRoot/UI_InGame(Clone)/";
    readonly ServerFixture server;
    public ChallengeTests(ServerFixture server) { this.server = server; }

    /// <summary>Two new players, friends with the guide finished, in their halls; returns their accounts.</summary>
    Account[] Friends(GameRun a, string nickA, GameRun b, string nickB)
    {
        Account accountA = Play.EnterGuideDone(server, a, nickA), accountB = Play.EnterGuideDone(server, b, nickB);
        // Locked because the server's threads use the same store; the friend row only shows when a
        // opens the list afterwards.
        lock (server.Accounts) { accountA.Role.Friends.Add(accountB.Id); accountB.Role.Friends.Add(accountA.Id); }
        return new[] { accountA, accountB };
    }

    /// <summary>a challenges its friend from the challenge list; b sees the challenge box.</summary>
    static void ChallengeFriend(GameRun a, GameRun b, string nickB)
    {
        a.Do("click UIRoot/UI_Hall(Clone)/btn_changeFriends");
        Assert.Contains(Rows + "item11/lab_nickName: " + nickB, a.WaitFor("[UI_ChallengFriend(Clone)]"));
        a.Do("click " + Rows + "item11/btn_challenge");
        // a is left on a waiting box until b answers.
        Assert.Contains("lab_message: 好友正在考虑中，请稍等...", a.WaitFor("好友正在考虑中"));
        Assert.Contains("向您发起挑战，是否接受？", b.WaitFor("向您发起挑战"));
    }

    /// <summary>b accepts: both through the supply shop into the match.</summary>
    static void AcceptIntoMatch(GameRun a, GameRun b)
    {
        b.Do("click " + Box + "btn_right"); // 接受
        // Accepting sends both players to the supply shop, and each has to press start there
        // before the match loads.
        a.WaitFor("[UI_PreparePlay(Clone)]");
        b.WaitFor("[UI_PreparePlay(Clone)]");
        a.Do("click UIRoot/UI_PreparePlay(Clone)/btn_startGame");
        b.Do("click UIRoot/UI_PreparePlay(Clone)/btn_startGame");
        Assert.Contains("[UI_InGame(Clone)]", a.WaitFor("[UI_InGame(Clone)]"));
        Assert.Contains("[UI_InGame(Clone)]", b.WaitFor("[UI_InGame(Clone)]"));
    }

    [Fact]
    public void ChallengingAFriendWaitsForTheAnswerAndCanBeCancelled()
    {
        using (GameRun a = new GameRun())
        using (GameRun b = new GameRun())
        {
            Friends(a, "tiaozhan11", b, "tiaozhan12");
            ChallengeFriend(a, b, "tiaozhan12");
            a.Do("click " + Box + "btn_middle"); // 取消挑战
            // b is told of the cancel, and the challenge question is gone from its screen.
            string screen = b.WaitFor("取消了挑战");
            Assert.Contains("tiaozhan11取消了挑战", screen);
            Assert.DoesNotContain("向您发起挑战", screen);
        }
    }

    [Fact]
    public void ARefusedChallengeIsToldAndAnAcceptedOneStartsTheMatch()
    {
        using (GameRun a = new GameRun())
        using (GameRun b = new GameRun())
        {
            Friends(a, "tiaozhan13", b, "tiaozhan14");
            ChallengeFriend(a, b, "tiaozhan14");
            b.Do("click " + Box + "btn_left"); // 拒绝
            Assert.Contains("tiaozhan14拒绝了您的挑战", a.WaitFor("拒绝了您的挑战"));
            // a closes the refusal box and leaves the list, so ChallengeFriend can start again
            // from the hall button.
            a.Do("click " + Box + "btn_middle");
            a.Do("click UIRoot/UI_ChallengFriend(Clone)/btn_back");
            ChallengeFriend(a, b, "tiaozhan14");
            AcceptIntoMatch(a, b);
        }
    }

    [Fact]
    public void AfterAMatchWaitAnIdlePlayerCanBeChallenged()
    {
        using (GameRun a = new GameRun())
        using (GameRun b = new GameRun())
        {
            // No friendship here: a finds b only through the idle-player list offered when a's
            // match wait runs out.
            Play.EnterGuideDone(server, a, "tiaozhan15");
            Play.EnterGuideDone(server, b, "tiaozhan16");
            a.Do("click UIRoot/UI_Hall(Clone)/btn_quickPlay");
            a.Do("wait 1");
            a.Do("click UIRoot/UI_PreparePlay(Clone)/btn_startGame");
            a.WaitFor("现在去挑战空闲玩家？");
            a.Do("click " + Box + "btn_right"); // 是
            string screen = a.WaitFor("[UI_OnLinePlayer(Clone)]");
            // b's row is found by its nickname line rather than by a fixed item index.
            string row = Array.Find(screen.Split('\n'), l => l.EndsWith("lab_nickName: tiaozhan16"));
            Assert.NotNull(row);
            // The button path is the label path cut at lab_nickName: "…/item12/lab_nickName:
            // tiaozhan16" gives "…/item12/btn_challenge".
            a.Do("click " + row.Substring(0, row.IndexOf("lab_nickName")) + "btn_challenge");
            Assert.Contains("tiaozhan15向您发起挑战，是否接受？", b.WaitFor("向您发起挑战"));
        }
    }

    [Fact]
    public void FromTheResultTheOpponentCanBeAddedAndChallengedAgain()
    {
        using (GameRun a = new GameRun())
        using (GameRun b = new GameRun())
        {
            Account[] accounts = Friends(a, "tiaozhan17", b, "tiaozhan18");
            ChallengeFriend(a, b, "tiaozhan18");
            AcceptIntoMatch(a, b);
            // The friendship is cleared on the server, so the add-friend button on the result
            // screen has something to add.
            lock (server.Accounts) { accounts[0].Role.Friends.Clear(); accounts[1].Role.Friends.Clear(); }
            a.Do("click " + InGame + "obj_setting"); // a leaves: b wins
            a.Do("click UIRoot/UI_SettingInGame(Clone)/btn_escape");
            a.WaitFor("[UI_Hall(Clone)]");
            // b, the winner, lands on the result screen, from which it adds a and then challenges
            // again.
            b.WaitFor("[UI_Account(Clone)]");
            b.Do("click UIRoot/UI_Account(Clone)/btn_addFriend");
            Assert.Contains("添加好友成功", b.WaitFor("添加好友成功"));
            // The new friend is stored server-side and is checked under the same lock.
            lock (server.Accounts) Assert.Contains(accounts[0].Id, accounts[1].Role.Friends);
            b.Do("click UIRoot/UI_Account(Clone)/btn_again");
            // The rematch names b as the challenger and reaches a.
            Assert.Contains("tiaozhan18向您发起挑战，是否接受？", a.WaitFor("向您发起挑战"));
        }
    }

    [Fact]
    public void ChatInAMatchReachesTheOpponentWithSensitiveWordsMasked()
    {
        using (GameRun a = new GameRun())
        using (GameRun b = new GameRun())
        {
            Friends(a, "tiaozhan19", b, "tiaozhan20");
            ChallengeFriend(a, b, "tiaozhan20");
            AcceptIntoMatch(a, b);
            a.Do("click " + InGame + "btn_msg");
            // The message holds the same word that role creation refuses as sensitive.
            a.Do("type UIRoot/UI_ChatInGame(Clone)/obj_SendMsg/input_message 你好坏蛋");
            a.Do("click UIRoot/UI_ChatInGame(Clone)/obj_SendMsg/obj_Emontions/emotion2");
            a.Do("click UIRoot/UI_ChatInGame(Clone)/obj_SendMsg/btn_send");
            string screen = b.WaitFor("tiaozhan19");
            // The expected line shows the sender, a colour tag, the masked word as a single
            // asterisk and the chosen emotion appended as &02.
            Assert.Contains("tiaozhan19: [ffffff]你好*&02", screen);
        }
    }
}
