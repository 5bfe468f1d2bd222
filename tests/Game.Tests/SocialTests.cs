/*
 * Runs game clients against the shared server fixture to test friends, profiles and pet feeding,
 * mail, world and private chat, the role screen, and suggestions with the task they complete.
 * InHall brings a fresh player past the first views. Other puts a second player straight into the
 * server's account list, with a role, a signature and one pet, for the client to find. Tests then
 * act through UI clicks and typed text and check both the screen dump and the accounts the server
 * holds.
 */
using System;
using GameServer;
using MsgDefine;
using Xunit;

/// <summary>Friends, mail, chat, the role screen, tasks and suggestions.</summary>
[Collection("game")]
public class SocialTests
{
    /// <summary>
    /// Prefixes for the hall, the rank list's rows, the top bar, the message box and a visited
    /// profile; assertions append child paths to them.
    /// </summary>
    const string Hall = "UIRoot/UI_Hall(Clone)/", Rows = Hall + "dItemListPanel/dItemListGrid/", Top = "UIRoot/UI_NetMain(Clone)/obj_up/",
        Box = "UIRoot/UI_MessageBox(Clone)/", Scan = "UIRoot/UI_ScanFriend(Clone)/";
    readonly ServerFixture server;
    public SocialTests(ServerFixture server) { this.server = server; }

    /// <summary>A new player in the hall past the first views.</summary>
    Account InHall(GameRun game, string nick)
    {
        Account account = Play.EnterNew(server, game, nick);
        Play.FirstViews(game);
        return account;
    }

    /// <summary>Another player with a role, straight in the server's state.</summary>
    Account Other(string nick, int honor = 0)
    {
        lock (server.Accounts)
        {
            Account a = server.Accounts.Add(nick + Guid.NewGuid().ToString("N"), "x");
            a.Role = new Msg_d2s_s2d_s2c_RoleInfo { RoldId = 2, NickName = nick, Level = 4, Honor = honor, Signature = "我是" + nick };
            a.Role.Pets.Add(new Struct_PetInfo { uid = 870000 + honor % 1000, petid = 2, level = 1, starLevel = 1 });
            return a;
        }
    }

    [Fact]
    public void FriendsAreAddedFromARankRowAndById()
    {
        // Honor 990000 puts the first player on the hall's rank list; the second is only reachable
        // by id.
        Account top = Other("榜首玩家", 990000), byId = Other("编号玩家");
        using (GameRun game = new GameRun())
        {
            Account account = InHall(game, "haoyou001");
            string screen = game.Do("show");
            // Takes the screen text up to the row holding that nickname, then the last path
            // segment before it, which is the grid row's name.
            string row = screen.Substring(0, screen.IndexOf("/lab_nickName: 榜首玩家")).Substring(screen.Substring(0, screen.IndexOf("/lab_nickName: 榜首玩家")).LastIndexOf('/') + 1);
            // The click's output and the next wait's output are joined, so the notice is found
            // whichever one it shows up in.
            Assert.Contains("添加好友成功", game.Do("click " + Rows + row + "/btn_scanAndAdd") + game.Do("wait 1"));
            Assert.Contains(top.Id, account.Role.Friends);
            game.Do("click " + Hall + "btn_addFriend");
            // An id that matches no account gives the "not found" notice.
            game.Do("type UIRoot/UI_InputMessage(Clone)/obj_addFriend/input_friend 4000000000");
            game.Do("click UIRoot/UI_InputMessage(Clone)/obj_addFriend/btn_ok");
            Assert.Contains("查无此人，请重新检查ID并输入", game.Do("wait 1"));
            game.Do("type UIRoot/UI_InputMessage(Clone)/obj_addFriend/input_friend " + byId.Id);
            game.Do("click UIRoot/UI_InputMessage(Clone)/obj_addFriend/btn_ok");
            game.Do("wait 1");
            Assert.Contains(byId.Id, account.Role.Friends);
            Assert.Contains(account.Id, byId.Role.Friends); // both ways, and a friend mail for the other
            Assert.Contains("haoyou001添加您为好友", byId.Role.Emails[0].content);
            game.Do("click " + Hall + "obj_rankTabs/cb_friendRank");
            screen = game.Do("wait 1");
            // The friend rank lists both new friends and the player.
            Assert.Contains(": 榜首玩家", screen);
            Assert.Contains(": 编号玩家", screen);
            Assert.Contains(": haoyou001", screen);
            game.Do("wait 3"); // the last notice is gone
            game.Do("click " + Hall + "btn_addFriend");
            game.Do("type UIRoot/UI_InputMessage(Clone)/obj_addFriend/input_friend 编号玩家");
            // Typing a nickname instead of an id is not found either.
            Assert.Contains("查无此人，请重新检查ID并输入", game.Do("click UIRoot/UI_InputMessage(Clone)/obj_addFriend/btn_ok"));
        }
    }

    [Fact]
    public void AFriendsProfileShowsThenTheFriendIsDeletedAndTheirPetFed()
    {
        using (GameRun game = new GameRun())
        {
            Account friend = Other("老朋友", 980000);
            Account account = InHall(game, "haoyou002");
            // The friendship is written on both roles before re-entry, so the client loads it at
            // login.
            Play.Reenter(server, game, account, role => { role.Friends.Add(friend.Id); friend.Role.Friends.Add(account.Id); });
            game.Do("click " + Hall + "obj_rankTabs/cb_friendRank");
            game.Do("click " + Rows + "item11/btn_scanAndAdd"); // a friend's row visits
            string screen = game.Do("wait 1");
            Assert.Contains(Scan + "lab_name: 老朋友", screen);
            // The profile shows the friend's level, friend count and signature as set by Other.
            Assert.Contains(Scan + "lab_level: 4", screen);
            Assert.Contains(Scan + "lab_friendCount: 1", screen);
            Assert.Contains(Scan + "lab_sign: 我是老朋友", screen);
            game.Do("click " + Scan + "btn_feedPet");
            game.Do("wait 1");
            game.Do("click UIRoot/UI_PetMain(Clone)/obj_petContent/panel_items/grid_items/item1");
            game.Do("wait 1");
            game.Do("click UIRoot/UI_PetInfo(Clone)/btn_changeSide");
            game.Do("click UIRoot/UI_PetInfo(Clone)/obj_downSide/obj_addExp/obj_clickFeed");
            game.Do("wait 1");
            Assert.Equal(4, friend.Role.Pets[0].level); // 2 x 50 exp
            Assert.Equal("haoyou002", friend.Role.visitRecords[0].nickName); // the friend sees who fed the pet
            game.Do("click UIRoot/UI_PetInfo(Clone)/btn_back");
            game.Do("click UIRoot/UI_PetMain(Clone)/btn_back");
            game.Do("wait 1");
            game.Do("click " + Hall + "obj_rankTabs/cb_friendRank");
            game.Do("click " + Rows + "item11/btn_scanAndAdd");
            game.Do("wait 1");
            game.Do("click " + Scan + "btn_deleteFriend");
            // The right button confirms the deletion.
            game.Do("click " + Box + "btn_right");
            Assert.Contains("删除好友成功", game.Do("wait 1"));
            Assert.DoesNotContain(friend.Id, account.Role.Friends);
            // Deletion removes the link from both roles.
            Assert.DoesNotContain(account.Id, friend.Role.Friends);
        }
    }

    [Fact]
    public void MailIsListedReadForItsGiftAndDeleted()
    {
        // Mail rows are instances of the mail item under the content table.
        const string Mail = "UIRoot/UI_Mail(Clone)/", Row = Mail + "panel_content/table_item/item_mail(Clone)/";
        using (GameRun game = new GameRun())
        {
            Account account = InHall(game, "youjian01"); // a new role gets the welcome mail
            Assert.Contains(Hall + "btn_email/obj_emailCount/lab_emailCount: 1", game.Do("show"));
            game.Do("click " + Hall + "btn_email");
            string screen = game.Do("wait 1");
            // The welcome mail's content, including its leading spaces, is matched exactly.
            Assert.Contains(Row + "lab_content:            欢迎来到游戏，送您200金币", screen);
            game.Do("click " + Row + "btn_getEmail");
            screen = game.Do("wait 1");
            // Claiming the 200-gold gift raises a new role's 1000 gold to 1200.
            Assert.Contains(Top + "lab_gold: 1200", screen);
            // After the claim the row offers deletion.
            Assert.Contains(Row + "btn_deleteEmail", screen);
            game.Do("click " + Row + "btn_deleteEmail");
            Assert.DoesNotContain(Row, game.Do("wait 1"));
            // Deleting the only mail leaves the server's list empty.
            Assert.Empty(account.Role.Emails);
        }
    }

    [Fact]
    public void WorldAndPrivateChatReachTheOtherPlayerWithSensitiveWordsMasked()
    {
        const string Chat = "UIRoot/UI_Chat(Clone)/";
        // Two clients are open at once, so one player's message can be seen by the other.
        using (GameRun a = new GameRun())
        using (GameRun b = new GameRun())
        {
            InHall(a, "liaotian01");
            InHall(b, "liaotian02");
            a.Do("click " + Hall + "btn_chatting");
            a.Do("type " + Chat + "input_message 大家好坏蛋");
            a.Do("click " + Chat + "btn_send");
            Assert.Contains(Chat + "table_message/line0/lab: [045590]liaotian01: 大家好*", a.Do("wait 1")); // 坏蛋 masked, the server's echo shown
            // The second player sees the masked message in the hall's chat line without opening
            // chat.
            Assert.Contains(Hall + "btn_chattingMsg/lab_uiChattingMsg: [045590]liaotian01: 大家好*", b.Do("wait 1"));
            b.Do("click " + Hall + "btn_chatting");
            b.Do("wait 1");
            b.Do("click " + Chat + "table_message/line0"); // the sender becomes the private partner
            b.Do("type " + Chat + "input_message 你好");
            b.Do("click " + Chat + "btn_send");
            b.Do("wait 1");
            // The first player leaves chat, so the private reply shows in the hall's chat line.
            a.Do("click " + Chat + "btn_back");
            Assert.Contains(Hall + "btn_chattingMsg/lab_uiChattingMsg: [045590]liaotian02: 你好", a.Do("wait 1"));
        }
    }

    [Fact]
    public void TheRoleScreenEditsTheSignatureAndUpgradesASkillOrOffersGold()
    {
        const string Role = "UIRoot/UI_Role(Clone)/";
        using (GameRun game = new GameRun())
        {
            Account account = InHall(game, "juese0001");
            game.Do("click " + Hall + "btn_role");
            game.Do("wait 1");
            // A new role's first visit to the role screen opens a guide talk, dismissed here.
            game.Do("click UIRoot/UI_Guide(Clone)/guideTalk");
            string screen = game.Do("wait 1");
            Assert.Contains(Role + "lab_nickName: juese0001", screen);
            Assert.Contains(Role + "levelContents/level1/btn_up/lab_price: 200", screen);
            game.Do("click " + Role + "btn_sign");
            game.Do("type " + Role + "input_sign 天天开心");
            game.Do("click " + Role + "obj_sign/btn_signCommit");
            int levels = 0;
            // Skill levels are summed before and after the upgrade; the difference shows which way
            // and by how much they moved.
            foreach (int l in account.Role.RoleAtrr.Values) levels += l;
            game.Do("click " + Role + "levelContents/level1/btn_up");
            screen = game.Do("wait 1");
            // The upgrade costs the 200 shown, so 1000 gold drops to 800.
            Assert.Contains(Top + "lab_gold: 800", screen);
            Assert.Equal("天天开心", account.Role.Signature);
            foreach (int l in account.Role.RoleAtrr.Values) levels -= l;
            Assert.Equal(-1, levels); // one skill one level up
            // Gold 100 is below the 200 price; re-entering loads that balance into the client.
            lock (server.Accounts) account.Role.Gold = 100;
            game.Do("click " + Role + "btn_back");
            Play.Reenter(server, game, account, role => { });
            game.Do("click " + Hall + "btn_role");
            game.Do("wait 1");
            Assert.Contains("lab_message: 您的金币不足，是否前去购买金币？", game.Do("click " + Role + "levelContents/level1/btn_up"));
            game.Do("click " + Box + "btn_right");
            // The right button in the gold prompt opens the shop on its gold tab, which is dumped
            // checked as "[x]".
            Assert.Contains("UIRoot/UI_Shop(Clone)/obj_tabCharge/cb_buyGold [x]", game.Do("wait 1"));
        }
    }

    [Fact]
    public void ASuggestionIsSentCompletesItsTaskWhoseAwardIsClaimedAndLongTextIsRefused()
    {
        const string Suggest = "UIRoot/UI_Suggest(Clone)/", Task = "UIRoot/UI_Task(Clone)/panel_content/";
        using (GameRun game = new GameRun())
        {
            InHall(game, "fankui001");
            game.Do("click " + Hall + "btn_settingInGame");
            game.Do("click UIRoot/UI_Setting(Clone)/btn_suggest");
            // 401 characters exceed the limit of 400 and are refused with a message box.
            game.Do("type " + Suggest + "input_content " + new string('长', 401));
            Assert.Contains("lab_message: 反馈内容不得超过400个汉字", game.Do("click " + Suggest + "btn_commit"));
            game.Do("click " + Box + "btn_middle");
            // 395 + 5 is exactly 400, which is accepted.
            string text = new string('长', 395) + "画线太难了"; // 400 characters go through
            game.Do("type " + Suggest + "input_content " + text);
            game.Do("click " + Suggest + "btn_commit");
            string screen = game.Do("wait 2");
            Assert.Contains("lab_message: 反馈内容发送成功，我们会尽快解决您的问题，谢谢。", screen);
            // The server stores the suggestion under the account's login name; swapping it for the
            // nickname lets the expected "nickname: text" form be matched.
            Assert.Contains("fankui001: " + text, server.Login.Suggestions.FindLast(x => x.EndsWith("画线太难了")).Replace(server.Accounts.All().Find(a => a.Role != null && a.Role.NickName == "fankui001").Name, "fankui001"));
            // Sending the suggestion completes one task, shown as a count of 1 on the task button.
            Assert.Contains(Top + "btn_task/obj_taskCount/lab_taskCount: 1", screen);
            game.Do("click " + Box + "btn_middle");
            game.Do("click " + Top + "btn_task");
            Assert.Contains(Task + "115/", game.Do("wait 1"));
            game.Do("click " + Task + "115/obj_awardBtn");
            screen = game.Do("wait 1");
            Assert.Contains(Top + "lab_diamond: 55", screen);
            // Claiming task 115's award brings the diamonds to 55 and lists task 915, and with no
            // task left to claim the count badge is gone.
            Assert.Contains(Task + "915/", screen);
            Assert.DoesNotContain("lab_taskCount", screen);
        }
    }
}
