/*
 * Tests the entry into the game after login: role creation and its checks, the hall with its
 * notices, login award and rankings, logging out, and losing the game server. Most tests start a
 * host, log in with its guest through the Play helpers, and read screens while changing the
 * matching Account in the shared server fixture under a lock. Logging out and pressing start again
 * is how those server changes reach the client. The last test instead loads the hall's rank row
 * prefab in this process and calls its rank display directly.
 */
using System;
using GameServer;
using MsgDefine;
using Xunit;

/// <summary>Entering the game over the TCP game server: role creation, the hall, the first views, rankings, log out, a drop.</summary>
[Collection("game")]
public class EnterGameTests
{
    /// <summary>
    /// Rows is the hall's ranking grid, whose first row is item11.
    /// </summary>
    const string Menu = "UIRoot/UI_MainMenu(Clone)/", Create = "UIRoot/UI_CreateRole(Clone)/", Hall = "UIRoot/UI_Hall(Clone)/",
        Top = "UIRoot/UI_NetMain(Clone)/obj_up/", Notice = "UIRoot/UI_NetNotice(Clone)/", Award = "UIRoot/UI_DayAward(Clone)/",
        Box = "UIRoot/UI_MessageBox(Clone)/", Rows = Hall + "dItemListPanel/dItemListGrid/";
    readonly ServerFixture server;
    public EnterGameTests(ServerFixture server) { this.server = server; }

    /// <summary>
    /// Start stops on the role screen or the hall; EnterNew goes on to create role 1 with the given
    /// nick and stops under the first notice.
    /// </summary>
    Account Start(GameRun game) { return Play.Start(server, game); }

    Account EnterNew(GameRun game, string nick) { return Play.EnterNew(server, game, nick); }

    static string LogOut(GameRun game)
    {
        // Exits through the hall's settings screen and returns the screen printed a second later.
        game.Do("click " + Hall + "btn_settingInGame");
        game.Do("click UIRoot/UI_Setting(Clone)/btn_exit");
        return game.Do("wait 1");
    }

    /// <summary>Another player with a role, straight in the server's state.</summary>
    Account Seed(string nick, int honor)
    {
        // Seeded roles go straight into the store shared with the server's threads, hence the
        // lock.
        lock (server.Accounts)
        {
            // A GUID suffix keeps account names unique across tests that share the fixture.
            Account a = server.Accounts.Add(nick + Guid.NewGuid().ToString("N"), "x");
            a.Role = new Msg_d2s_s2d_s2c_RoleInfo { RoldId = 1, NickName = nick, Honor = honor, Level = 3 };
            return a;
        }
    }

    [Fact]
    public void FirstEntryChecksTheNewRoleAndCreatesItWithItsStartPetAndItems()
    {
        using (GameRun game = new GameRun())
        {
            Account account = Start(game);
            // Submitting before picking a role gives the pick-a-role box; each box is closed with
            // btn_middle before going on.
            Assert.Contains("lab_message: 请单击主角图像选择一个角色", game.Do("click " + Create + "btn_submit"));
            game.Do("click " + Box + "btn_middle");
            string screen = game.Do("click " + Create + "obj_roles/role2");
            // 27 is the length of "input_roleNickName [input] ", so this reads the name that the
            // role click filled in.
            string name = screen.Substring(screen.IndexOf("input_roleNickName [input] ") + 27).Split('\n')[0];
            Assert.Contains(name.Substring(name.Length - 1), "花、月、雪、云、铃、晴、瑶、萌"); // role 2 draws from the female names
            // Thirteen Latin letters are over the 12 allowed.
            game.Do("type " + Create + "input_roleNickName abcdefghijklm");
            Assert.Contains("lab_message: 主角名称不符合规范,汉字2~6,英文、数字4~12", game.Do("click " + Create + "btn_submit"));
            game.Do("click " + Box + "btn_middle");
            game.Do("type " + Create + "input_roleNickName 坏蛋玩家");
            Assert.Contains("lab_message: 昵称中包含敏感词，请重新注册", game.Do("click " + Create + "btn_submit"));
            game.Do("click " + Box + "btn_middle");
            // None of the refused submissions created a role on the server.
            Assert.Null(account.Role);
            game.Do("type " + Create + "input_roleNickName 小红帽子");
            game.Do("click " + Create + "btn_submit");
            screen = game.Do("wait 2");
            // The new role shows the start amounts: gold 1000 and diamond 50.
            Assert.Contains(Hall + "lab_petName: 小红帽子", screen);
            Assert.Contains(Hall + "lab_petLevel: 1", screen);
            Assert.Contains(Top + "lab_gold: 1000", screen);
            Assert.Contains(Top + "lab_diamond: 50", screen);
            Assert.Equal(2, account.Role.Pets[0].petid); // RoleTable row 2: pet 2, items 202 x3 and 1011 x5
            // Items are listed as tempid x count in stored order, matching the row named above.
            Assert.Equal("202x3 1011x5", string.Join(" ", account.Role.Items.ConvertAll(i => i.tempid + "x" + i.count)));
        }
    }

    [Fact]
    public void EnteringWithARoleShowsItsDataThenTheNoticesAndTheLoginAward()
    {
        using (GameRun game = new GameRun())
        {
            Account account = EnterNew(game, "wanjia01");
            // After the first entry come two notices and then, a frame later, the award; each is
            // closed so that LogOut starts from the hall.
            game.Do("click " + Notice + "btn_close");
            game.Do("click " + Notice + "btn_close");
            game.Do("wait 1");
            game.Do("click " + Award + "btn_close");
            LogOut(game);
            lock (server.Accounts)
            {
                account.Role.LastLoginTime = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"); // played yesterday too
                account.Role.Tasks[2].IsComplete = 1; // 成长之路 (not a daily task), its award not taken
            }
            game.Do("click " + Menu + "btn_start");
            string screen = game.WaitFor("[UI_NetNotice(Clone)]");
            Assert.Contains(Hall + "btn_email/obj_emailCount/lab_emailCount: 1", screen); // the welcome mail
            // Only the completed task whose award is untaken is counted.
            Assert.Contains("lab_taskCount: 1", screen);
            Assert.Contains(Notice + "lab_title: 欢迎", screen);
            Assert.Contains(Notice + "lab_title: 活动", game.Do("click " + Notice + "btn_close"));
            game.Do("click " + Notice + "btn_close");
            screen = game.Do("wait 1");
            Assert.DoesNotContain("[UI_NetNotice(Clone)]", screen);
            // With yesterday as the last login, this is day 2 of the run, offering 200.
            Assert.Contains(Award + "obj_contiAward/day2/obj_day/lab_day: [095c90]第2天", screen);
            Assert.Contains(Award + "obj_contiAward/day2/obj_DiamondAward/lab_goldDiamondCount: 200", screen);
            game.Do("click " + Award + "obj_contiAward/day3"); // not reached: nothing is asked
            game.Do("click " + Award + "obj_contiAward/day2");
            screen = game.Do("wait 1");
            Assert.Contains(Top + "lab_gold: 1200", screen); // 1000 + day 2 (200); day 1 was left unclaimed
            // Once claimed, day 2's label gains a second colour tag in front and loses its award
            // count, while day 3's 300 stays offered.
            Assert.Contains(Award + "obj_contiAward/day2/obj_day/lab_day: [a32725][095c90]第2天", screen);
            Assert.DoesNotContain("day2/obj_DiamondAward/lab_goldDiamondCount", screen);
            Assert.Contains(Award + "obj_contiAward/day3/obj_DiamondAward/lab_goldDiamondCount: 300", screen);
            Assert.DoesNotContain("[UI_DayAward(Clone)]", game.Do("click " + Award + "btn_close"));
            Assert.Equal(1200, account.Role.Gold);
        }
    }

    [Fact]
    public void HallRankingPagesTheGlobalListShowsTheFriendsTabAndTheRoleScreenAsksTheRank()
    {
        Account friend = null;
        // Seeds are named 高手10 to 高手34 with honor falling by one, so 高手10 ranks first and 高手13 (i
        // == 3) ranks fourth.
        for (int i = 0; i < 25; i++)
        {
            Account a = Seed("高手" + (i + 10), 5000000 - i); // ranks 1..25, above every other player
            if (i == 3) friend = a;
        }
        using (GameRun game = new GameRun())
        {
            Account account = EnterNew(game, "paihang1");
            // The first page holds 20 rows, item11 to item30 for ranks 1 to 20, and shows no up
            // arrow.
            string screen = game.Do("show");
            Assert.Contains(Rows + "item11/lab_rank: 1\n", screen);
            Assert.Contains(Rows + "item11/lab_nickName: 高手10", screen);
            Assert.Contains(Rows + "item30/lab_nickName: 高手29", screen);
            Assert.DoesNotContain(Hall + "obj_upRank", screen);
            game.Do("click " + Hall + "obj_downRank");
            screen = game.Do("wait 1");
            // The second page starts at rank 21, which is i = 20, named 高手30, and now offers the
            // up arrow.
            Assert.Contains(Rows + "item11/lab_rank: 21\n", screen);
            Assert.Contains(Rows + "item11/lab_nickName: 高手30", screen);
            Assert.Contains(Hall + "obj_upRank [button]", screen);
            game.Do("click " + Hall + "obj_upRank");
            Assert.Contains(Rows + "item11/lab_nickName: 高手10", game.Do("wait 1"));

            lock (server.Accounts)
            {
                // These changes are made only on the server; LogOut and start carry them to the
                // client.
                account.Role.Friends.Add(friend.Id);
                account.Role.Honor = 4000000; // 26th
                for (int m = 1; m < 4; m++) account.Role.NewGuideFinish[m] = 1; // the guide is done, so the role button asks no guide step
            }
            LogOut(game);
            game.Do("click " + Menu + "btn_start");
            game.WaitFor("[UI_NetNotice(Clone)]");
            // The friends tab lists the friend first and the player second, ranked 2 within that
            // list, with no third row.
            screen = game.Do("click " + Hall + "obj_rankTabs/cb_friendRank");
            Assert.Contains(Hall + "obj_rankTabs/cb_friendRank [x]", screen);
            Assert.Contains(Rows + "item11/lab_nickName: 高手13", screen);
            Assert.Contains(Rows + "item12/lab_rank: 2\n", screen);
            Assert.Contains(Rows + "item12/lab_nickName: paihang1", screen);
            Assert.DoesNotContain(Rows + "item13/", screen);
            game.Do("click " + Hall + "btn_role");
            // The role screen shows the player's place in the global ranking, 26 after the 25
            // seeds.
            Assert.Contains("UIRoot/UI_Role(Clone)/lab_rank: 26", game.Do("wait 1"));
        }
    }

    [Fact]
    public void LoggingOutClosesTheConnectionAndLoggingInAgainReachesTheHall()
    {
        using (GameRun game = new GameRun())
        {
            EnterNew(game, "tuichu01");
            string screen = LogOut(game);
            Assert.Contains(Menu + "btn_start", screen);
            Assert.DoesNotContain("[UI_Hall(Clone)]", screen);
            game.Do("click " + Menu + "btn_start");
            screen = game.WaitFor("[UI_NetNotice(Clone)]");
            // The second login finds the existing role and skips role creation.
            Assert.Contains(Hall + "lab_petName: tuichu01", screen);
            Assert.DoesNotContain("[UI_CreateRole(Clone)]", screen);
        }
    }

    [Fact]
    public void TheServerGoingAwayShowsTheDisconnectMessage()
    {
        using (GameRun game = new GameRun())
        {
            EnterNew(game, "duankai1");
            // A new server object takes the same port 18081 but is started only after the screen
            // has been read, so the client sees the drop first and later tests still find a
            // server.
            server.Game.Stop();
            server.Game = new GameTcpServer(server.Accounts, 18081, server.Billing);
            string screen = game.Do("wait 1");
            server.Game.Start();
            Assert.Contains("lab_message: 与服务器断开连接，请重试或重新启动", screen);
            game.Do("click " + Box + "btn_middle");
            // Closing the disconnect box returns to the main menu.
            Assert.Contains(Menu + "btn_start", game.Do("wait 2"));
        }
    }

    [Fact]
    public void RankRowsShowAMedalForTheFirstThreeOnly()
    {
        // No host is used here: the prefab is loaded and instantiated in this process to reach
        // DItem_inHall directly.
        DItem_inHall row = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefab/UI/UIItem/DItem_inHall"))).GetComponent<DItem_inHall>();
        string[] medals = { DItem_inHall.spName_firstRank, DItem_inHall.spName_secondRank, DItem_inHall.spName_thirdRank };
        // Ranks 1 to 3 each show the matching medal sprite.
        for (int rank = 1; rank <= 3; rank++)
        {
            row.SetRank(EDItem_inHallType.allRankItem, row.lab_rank, row.sp_rank, rank);
            Assert.True(row.sp_rank.gameObject.activeSelf);
            Assert.Equal(medals[rank - 1], row.sp_rank.spriteName);
        }
        // From rank 4 on, the sprite is hidden and the number is shown as text.
        row.SetRank(EDItem_inHallType.allRankItem, row.lab_rank, row.sp_rank, 4);
        Assert.False(row.sp_rank.gameObject.activeSelf);
        Assert.Equal("4", row.lab_rank.text);
        // A friend row with noRank shows a text in place of a number.
        row.SetRank(EDItem_inHallType.friendRankItem, row.lab_rank, row.sp_rank, DItem_inHall.noRank);
        Assert.Equal("无", row.lab_rank.text);
    }
}
