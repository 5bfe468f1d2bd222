/*
 * Plays the pet screens against the shared ServerFixture. OpenPets makes each test's player:
 * Play.EnterNew creates and enters a new account, Play.FirstViews clears the opening views, an
 * optional seed changes the role held by the server, and Play.Reenter loads that role into the
 * client. Optional shop taps come next, and the pet screen opens last. Assertions read both the
 * screen text and account.Role on the server. Tests that change the role from outside take
 * lock(server.Accounts), and the one that moves the server's day restores it in a finally block.
 */
using System;
using GameServer;
using MsgDefine;
using Xunit;

/// <summary>The pet screens: the list and its bottom bar, a pet's details, feeding, star up, the feed cooldown, visit records.</summary>
[Collection("game")]
public class PetTests
{
    /// <summary>
    /// Node prefixes: Cards holds the pet cards item1, item2 and so on of the current page, Top the
    /// gold and diamond labels, Box the message box whose left, middle and right buttons the tests
    /// press.
    /// </summary>
    const string Main = "UIRoot/UI_PetMain(Clone)/", Cards = Main + "obj_petContent/panel_items/grid_items/", Bar = Main + "obj_buttom_button/",
        Info = "UIRoot/UI_PetInfo(Clone)/", Down = Info + "obj_downSide/", Top = "UIRoot/UI_NetMain(Clone)/obj_up/", Box = "UIRoot/UI_MessageBox(Clone)/",
        Shop = "UIRoot/UI_Shop(Clone)/", Recover = Shop + "obj_normal/panel_normal/";
    /// <summary>
    /// xUnit passes the fixture through the constructor, so every test in this class works against
    /// the same server and account store.
    /// </summary>
    readonly ServerFixture server;
    public PetTests(ServerFixture server) { this.server = server; }

    /// <summary>A new player whose role the server then changes (seed), entering again, who taps these in the shop (on its egg tab), on the pet screen.</summary>
    Account OpenPets(GameRun game, string nick, Action<Msg_d2s_s2d_s2c_RoleInfo> seed = null, params string[] shop)
    {
        // Each call needs a nickname no other test uses, since the accounts persist in the shared
        // fixture.
        Account account = Play.EnterNew(server, game, nick);
        Play.FirstViews(game);
        // Reenter is needed because the client only reads the role when it enters; a seed alone
        // would change only the server's copy.
        if (seed != null) Play.Reenter(server, game, account, seed);
        if (shop.Length > 0)
        {
            game.Do("click " + Top + "btn_shop");
            game.Do("wait 1");
            // The first shop visit opens a guide step over the shop, which has to be tapped away
            // before the shop buttons respond.
            game.Do("click UIRoot/UI_Guide(Clone)/guideTalk");
            // Each path gets a one-second wait so the server's answer arrives before the next tap.
            foreach (string path in shop) { game.Do("click " + path); game.Do("wait 1"); }
            game.Do("click " + Shop + "btn_back");
            game.Do("wait 1");
        }
        game.Do("click UIRoot/UI_Hall(Clone)/btn_pet");
        game.Do("wait 1");
        return account;
    }

    /// <summary>
    /// The seeded pets all start at star 1, so the star tables used by the sell and star-up tests
    /// apply to them.
    /// </summary>
    static Struct_PetInfo Pet(long uid, int petId, int level = 1) { return new Struct_PetInfo { uid = uid, petid = petId, level = level, starLevel = 1 }; }

    [Fact]
    public void ThePetListPagesAndShowsEachTab()
    {
        using (GameRun game = new GameRun())
        {
            OpenPets(game, "chongwu01", role =>
            {
                // With the start pet there are 18 cards. Page 2 holds only item1 and item2, which
                // fits 16 cards a page.
                for (int i = 0; i < 16; i++) role.Pets.Add(Pet(800000 + i, 2));
                role.Pets.Add(Pet(800100, 11));
            });
            string screen = game.Do("show");
            Assert.Contains(Cards + "item1/obj_fight: 出战", screen); // the start pet is the battle pet
            Assert.Contains(Cards + "item15/obj_pet/lab_petName: 绿血小龟", screen);
            Assert.Contains(Main + "obj_page/lab_maxPage: 2", screen);
            game.Do("click " + Main + "obj_page/btn_pageDown");
            screen = game.Do("wait 1");
            Assert.Contains(Main + "obj_page/lab_nowPage: 2", screen);
            Assert.Contains(Cards + "item2/obj_pet/lab_petName: 绿血小龟", screen);
            Assert.DoesNotContain(Cards + "item3/", screen);
            // The material tab lists only the one seeded material pet.
            game.Do("click " + Main + "obj_tabs/cb_meterialPet");
            screen = game.Do("wait 1");
            Assert.Contains(Cards + "item1/obj_pet/lab_petName: 兽粮精灵", screen);
            Assert.DoesNotContain(Cards + "item2/", screen);
            game.Do("click " + Main + "obj_tabs/cb_myMeterial");
            Assert.Contains("panel_meterial/item1/lab_itemCount: 5", game.Do("wait 1")); // 兽粮 x5 from the start
        }
    }

    [Fact]
    public void ThePetBarSetsTheBattlePetResolvesAndSells()
    {
        using (GameRun game = new GameRun())
        {
            Account account = OpenPets(game, "chongwu02", role =>
            {
                role.Pets.Add(Pet(810000, 3));
                role.Pets.Add(Pet(810001, 2));
            }, Shop + "obj_bigItem/panel_bigItem/item11/btn_buyItem", "UIRoot/UI_GetItem(Clone)/obj_pet/btn_confirm"); // 精灵彩蛋: a 兽粮精灵 for 5 diamonds
            // The bar button is pressed once, a card is picked, and the button is pressed again to
            // apply the action to that card.
            game.Do("click " + Bar + "btn_third"); // 出战: pick one
            game.Do("click " + Cards + "item2");
            game.Do("click " + Bar + "btn_third");
            string screen = game.Do("wait 1");
            Assert.Contains(Cards + "item2/obj_fight: 出战", screen);
            // Card item2 is the first seeded pet, uid 810000, after the start pet, so the server's
            // battle pet uid must be that one.
            Assert.Equal(810000, account.Role.currPetuid);
            game.Do("click " + Bar + "btn_sell");
            // Card item3 is the second seeded pet; selling takes a confirm in the message box.
            game.Do("click " + Cards + "item3");
            game.Do("click " + Bar + "btn_sell");
            game.Do("click " + Box + "btn_right");
            screen = game.Do("wait 1");
            Assert.Contains(Top + "lab_diamond: 46", screen); // 50 - 5, and PetStarTable star 1 sells for 1
            Assert.DoesNotContain(Cards + "item3/", screen);
            game.Do("click " + Main + "obj_tabs/cb_meterialPet");
            game.Do("wait 1");
            game.Do("click " + Bar + "btn_third"); // 分解
            game.Do("click " + Cards + "item1");
            game.Do("click " + Bar + "btn_third");
            game.Do("click " + Box + "btn_right");
            screen = game.Do("wait 1");
            Assert.DoesNotContain(Cards + "item1/", screen);
            Assert.Equal(6, account.Role.Items.Find(i => i.tempid == 1011).count); // 5 + one 兽粮 from the level-1 pet
            // Start pet, two seeded and one bought make four, less the one sold and the one
            // resolved leaves 2.
            Assert.Equal(2, account.Role.Pets.Count);
            game.Do("click " + Main + "btn_back");
            Assert.Contains("UIRoot/UI_Hall(Clone)/obj_spinWithMouse/pet_mogu", game.Do("wait 1")); // the hall shows the new battle pet
        }
    }

    [Fact]
    public void APetsDetailsShowItsStatsAndSkillsAndFeedingNeedsMaterials()
    {
        using (GameRun game = new GameRun())
        {
            // Removing every item with tempid 1011, the 兽粮 counted in the other tests, leaves
            // nothing to feed with.
            OpenPets(game, "chongwu03", role => role.Items.RemoveAll(i => i.tempid == 1011));
            game.Do("click " + Cards + "item1");
            string screen = game.Do("wait 1");
            Assert.Contains("[UI_PetInfo(Clone)]", screen);
            // The start pet's name appears on its details screen.
            Assert.Contains(": 虚铁神王", screen);
            game.Do("click " + Info + "obj_upSide/obj_petSkill/panel_skillPanel/gridSkill/skill1");
            Assert.Contains("[UI_PopBox(Clone)]", game.Do("wait 1"));
            // btn_changeSide flips to the lower panel with the feed, star-up and cooldown
            // controls; every feed test goes through it.
            game.Do("click " + Info + "btn_changeSide");
            Assert.Contains("您的材料不足，去收集更多的材料吧！", game.Do("click " + Down + "obj_addExp/obj_clickFeed"));
        }
    }

    [Fact]
    public void APetAtItsLevelCapStarsUpWithTheMaterialsAndGold()
    {
        using (GameRun game = new GameRun())
        {
            // Star 1's cap is three feeds away (the feeding test's path again), so the level is set; the materials are bought.
            Account account = OpenPets(game, "chongwu05", role => role.Pets[0].level = 10,
                Shop + "obj_tabNormal/cb_recover", Recover + "item12/btn_buy", Recover + "item13/btn_buy"); // 高级兽粮 2, 进化石 10 diamonds
            game.Do("click " + Cards + "item1");
            game.Do("wait 1");
            game.Do("click " + Info + "btn_changeSide");
            game.Do("click " + Down + "obj_addStar/btn_upstar");
            string screen = game.Do("wait 1");
            Assert.Contains("UIRoot/UI_Celebrate(Clone)/obj_petStarUp/lab_petStar", screen);
            Assert.Contains(Top + "lab_gold: 0", screen); // PetStarTable star 1: 1000 gold
            // 50 diamonds less 2 and 10 for the two materials leaves 38.
            Assert.Contains(Top + "lab_diamond: 38", screen);
            Assert.Equal(2, account.Role.Pets[0].starLevel);
            // The material with tempid 2001 is used up, so its entry is removed, not left at zero.
            Assert.Null(account.Role.Items.Find(i => i.tempid == 2001));
        }
    }

    [Fact]
    public void AFriendsFeedShowsInTheVisitRecordsWhichAreThankedWithGoldOrDiamondsAndDeleted()
    {
        // Row is the first visit record row; its buttons sit under the row node.
        const string Row = "UIRoot/UI_ComeRecord(Clone)/panel_content/table_item/item_comeRecord(Clone)/", Hall = "UIRoot/UI_Hall(Clone)/";
        using (GameRun game = new GameRun())
        using (GameRun friend = new GameRun())
        {
            // The player opens the pet screen first and stays there while the friend plays in a
            // second host.
            Account account = OpenPets(game, "chongwu06");
            Play.EnterNew(server, friend, "fangke001");
            Play.FirstViews(friend);
            friend.Do("click " + Hall + "btn_addFriend");
            // The friend adds the player by account id, which puts the player on the friend
            // ranking.
            friend.Do("type UIRoot/UI_InputMessage(Clone)/obj_addFriend/input_friend " + account.Id);
            friend.Do("click UIRoot/UI_InputMessage(Clone)/obj_addFriend/btn_ok");
            friend.Do("wait 1");
            friend.Do("click " + Hall + "obj_rankTabs/cb_friendRank");
            string rows = friend.Do("wait 1"), row = rows.Substring(0, rows.IndexOf("/lab_nickName: chongwu06")); // equal honor: either order
            // The text before the nickname ends in the row's node path, and its last segment names
            // the list item whose scan button opens the player's page.
            friend.Do("click " + Hall + "dItemListPanel/dItemListGrid/" + row.Substring(row.LastIndexOf('/') + 1) + "/btn_scanAndAdd");
            friend.Do("wait 1");
            friend.Do("click UIRoot/UI_ScanFriend(Clone)/btn_feedPet");
            friend.Do("wait 1");
            friend.Do("click " + Cards + "item1");
            friend.Do("wait 1");
            friend.Do("click " + Info + "btn_changeSide");
            // This feed is the friend's, on the player's start pet, and it is what produces the
            // visit record.
            friend.Do("click " + Down + "obj_addExp/obj_clickFeed");
            friend.Do("wait 1");
            game.Do("click " + Cards + "item1");
            game.Do("wait 1");
            game.Do("click " + Info + "obj_upSide/obj_comeRecord");
            // The record names the visitor, the pet, two 1-star 兽粮 and 100 exp, the same amounts
            // the player's own feed uses below.
            Assert.Contains("fangke001[0f4271]来拜访您，并给精灵:[fff91a]虚铁神王[0f4271] 喂食，消耗：1星兽粮x2您宠物获得经验:100", game.Do("wait 1"));
            Assert.DoesNotContain(Row + "btn_delete", game.Do("show")); // the row opens its buttons when tapped
            // TrimEnd gives the row node itself, so the click lands on the row and opens its
            // buttons.
            game.Do("click " + Row.TrimEnd('/'));
            game.Do("click " + Row + "btn_give/btn_giveGold");
            game.Do("click " + Box + "btn_right");
            string screen = game.Do("wait 1");
            Assert.Contains("lab_message: 答谢好友成功，好友将收到您的随机答谢奖励！", screen);
            // Thanking with gold costs all 1000 of the start gold, which is why the second try
            // fails.
            Assert.Contains(Top + "lab_gold: 0", screen); // config Gold 1000
            game.Do("click " + Box + "btn_middle");
            game.Do("click " + Row + "btn_give/btn_giveGold");
            game.Do("click " + Box + "btn_right");
            // A failed thank leaves the record in place, so it can still be deleted.
            Assert.Contains("lab_message: 答谢好友失败，您的金币不足", game.Do("wait 1"));
            game.Do("click " + Box + "btn_middle");
            game.Do("click " + Row + "btn_delete");
            Assert.DoesNotContain("fangke001", game.Do("wait 1"));
            // Deleting the row also empties the server's list, not just the screen.
            Assert.Empty(account.Role.visitRecords);
        }
    }

    [Fact]
    public void FeedingTakesTheMaterialsAndGoldThenTheCooldownStopsTheNextFeedUntilDiamondsClearIt()
    {
        using (GameRun game = new GameRun())
        {
            Account account = OpenPets(game, "chongwu04");
            game.Do("click " + Cards + "item1");
            game.Do("wait 1");
            game.Do("click " + Info + "btn_changeSide");
            game.Do("click " + Down + "obj_addExp/obj_clickFeed");
            string screen = game.Do("wait 1");
            Assert.Contains(Top + "lab_gold: 850", screen); // FeedGold at level 1, star 1: 150
            Struct_PetInfo pet = account.Role.Pets[0];
            Assert.Equal(4, pet.level); // 100 exp: 10 to level 2, 20 to 3, 30 to 4, 40 left
            Assert.Equal(40, pet.exp);
            // The feed takes two of the five 兽粮, leaving 3.
            Assert.Equal(3, account.Role.Items.Find(i => i.tempid == 1011).count);
            // The second feed is refused by the cooldown before anything reaches the server.
            Assert.Contains("精灵正在消化中，请加速后再喂养", game.Do("click " + Down + "obj_addExp/obj_clickFeed"));
            lock (server.Accounts) account.Role.Stone = 0; // spent elsewhere: the server refuses, DegraceCDFail does nothing
            game.Do("click " + Down + "obj_degraceCD/btn_DegraceCd");
            game.Do("click " + Box + "btn_right");
            game.Do("wait 1");
            // With the server refusing, the cooldown stays and the feed is still blocked.
            Assert.Contains("精灵正在消化中，请加速后再喂养", game.Do("click " + Down + "obj_addExp/obj_clickFeed"));
            lock (server.Accounts) account.Role.Stone = 50;
            game.Do("click " + Down + "obj_degraceCD/btn_DegraceCd");
            game.Do("click " + Box + "btn_right");
            screen = game.Do("wait 1");
            Assert.Contains(Top + "lab_diamond: 49", screen); // 10 minutes left over TimePrice 15, plus one
            Assert.Contains("可喂养", screen);
            // pet was taken from the server's role before the feeds, so the reset feed time shows
            // on that same object.
            Assert.Equal(0, pet.LastFeedTime);
        }
    }

    [Fact]
    public void TheDaysFeedsComeBackWhenMidnightPassesWhileThePlayerIsIn()
    {
        using (GameRun game = new GameRun())
        {
            OpenPets(game, "chongwu07");
            game.Do("click " + Cards + "item1");
            game.Do("wait 1");
            game.Do("click " + Info + "btn_changeSide");
            game.Do("click " + Down + "obj_addExp/obj_clickFeed");
            string screen = game.Do("wait 1");
            // The day's feed count goes up by one.
            Assert.Contains(Down + "lab_feedCound: 1", screen);
            Assert.Contains(Top + "btn_task/obj_taskCount/lab_taskCount: 1", screen); // 喂养怪兽 done
            // Moves the server's day ahead; the finally block resets it so later tests in the
            // shared fixture see the real day.
            server.Game.DaysAhead = 1;
            try
            {
                game.Do("wait 5"); // the next heartbeat turns the day
                game.Do("click " + Info + "btn_back");
                game.Do("click " + Cards + "item1");
                game.Do("wait 1");
                // Reopening the details reloads the feed count after the day has turned.
                screen = game.Do("click " + Info + "btn_changeSide");
                Assert.Contains(Down + "lab_feedCound: 0", screen);
                Assert.DoesNotContain("lab_taskCount", screen); // the daily task is open again
            }
            finally { server.Game.DaysAhead = 0; }
        }
    }
}
