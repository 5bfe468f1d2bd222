/*
 * Plays the shop against the shared ServerFixture. OpenShop makes each test's player: it enters a
 * new account and closes the two notices and the daily award. It then opens the shop and taps away
 * the guide step, which must be showing. Tests read the top bar, the shop rows and the server's
 * role, and change the role under lock(server.Accounts) when they play a spend made elsewhere. The
 * payment test starts its host on a temporary config with real payment on and uses server.Billing
 * to see each order and to approve the next one.
 */
using System.IO;
using GameServer;
using Xunit;

/// <summary>The shop: tabs with the server's prices, buying, eggs and boxes, quick items, gift codes, paying for diamonds.</summary>
[Collection("game")]
public class ShopTests
{
    /// <summary>
    /// Egg is the first row of the big-item panel, the egg on the egg tab and the diamond pack on
    /// the charge tab; Cards holds the rows of the normal tabs.
    /// </summary>
    const string Top = "UIRoot/UI_NetMain(Clone)/obj_up/", Shop = "UIRoot/UI_Shop(Clone)/", Egg = Shop + "obj_bigItem/panel_bigItem/item10/",
        Cards = Shop + "obj_normal/panel_normal/", Got = "UIRoot/UI_GetItem(Clone)/", Box = "UIRoot/UI_MessageBox(Clone)/";
    readonly ServerFixture server;
    public ShopTests(ServerFixture server) { this.server = server; }

    /// <summary>A new player past the first views, in the shop on the egg tab past its guide step.</summary>
    Account OpenShop(GameRun game, string nick)
    {
        Account account = Play.EnterNew(server, game, nick);
        // Two notices show, one after the other at the same path, so the same close is clicked
        // twice.
        game.Do("click UIRoot/UI_NetNotice(Clone)/btn_close");
        game.Do("click UIRoot/UI_NetNotice(Clone)/btn_close");
        game.Do("wait 1");
        game.Do("click UIRoot/UI_DayAward(Clone)/btn_close");
        game.Do("click " + Top + "btn_shop");
        Assert.Contains("[UI_Guide(Clone)]", game.Do("wait 1"));
        game.Do("click UIRoot/UI_Guide(Clone)/guideTalk");
        game.Do("wait 1");
        return account;
    }

    [Fact]
    public void TheShopOpensOnEachTabWithTheServersRows()
    {
        using (GameRun game = new GameRun())
        {
            OpenShop(game, "shangdian1");
            string screen = game.Do("show");
            Assert.Contains(Shop + "obj_tabNormal/cb_egg [x]", screen);
            Assert.Contains(Egg + "obj_upSide/lab_itemName: 怪兽彩蛋", screen);
            // A new player has used none of the one free egg opening.
            Assert.Contains(Egg + "obj_upSide/obj_infoForEgg/obj_freeCount/lab_freeCount: 0/1", screen);
            Assert.Contains(Egg + "btn_freeBuyItem/lab: 免费开启", screen);
            game.Do("click " + Shop + "obj_tabNormal/cb_hot");
            screen = game.Do("wait 1");
            Assert.Contains(Cards + "item10/obj_upSide/lab_name: 疾风鞋", screen);
            Assert.Contains(Cards + "item10/lab_price: 200", screen);
            Assert.Contains(Cards + "item11/obj_upSide/lab_name: 金币宝箱", screen);
            game.Do("click " + Top + "btn_buyDiamond");
            screen = game.Do("wait 1");
            Assert.Contains(Shop + "obj_tabCharge/cb_buyDiamond [x]", screen);
            // The trailing newline makes the match end at 6, so a longer price such as 60 would
            // fail.
            Assert.Contains(Egg + "btn_buyItem/lab_price: 6\n", screen); // 600 hundredths
        }
    }

    [Fact]
    public void BuyingTakesThePriceAndNotEnoughGoldOffersTheGoldTab()
    {
        using (GameRun game = new GameRun())
        {
            Account account = OpenShop(game, "maidongxi");
            game.Do("click " + Shop + "obj_tabNormal/cb_hot");
            game.Do("wait 1");
            game.Do("click " + Cards + "item10/btn_buy");
            string screen = game.Do("wait 1");
            // 1000 start gold less the 200 price leaves 800.
            Assert.Contains(Top + "lab_gold: 800", screen);
            Assert.Contains(Cards + "item10/obj_upSide/lab_count: 4", screen); // 3 from the start + 1
            lock (server.Accounts) account.Role.Gold = 100; // spent elsewhere
            game.Do("click " + Cards + "item10/btn_buy");
            screen = game.Do("wait 1");
            Assert.Contains("lab_message: 您的金币不足，是否前去购买金币？", screen);
            // The refused buy leaves the gold label and the server's item count unchanged.
            Assert.Contains(Top + "lab_gold: 800", screen);
            Assert.Equal(4, account.Role.Items.Find(i => i.tempid == 201).count);
            // The box's left button takes the offer and switches to the gold tab.
            game.Do("click " + Box + "btn_left");
            Assert.Contains(Shop + "obj_tabCharge/cb_buyGold [x]", game.Do("wait 1"));
        }
    }

    [Fact]
    public void EggsHatchPetsAndABoxShowsWhatItGave()
    {
        using (GameRun game = new GameRun())
        {
            Account account = OpenShop(game, "kaidan001");
            game.Do("click " + Egg + "btn_freeBuyItem");
            string screen = game.Do("wait 1");
            // Any pet name passes; only the hatched pet's card is checked.
            Assert.Contains(Got + "obj_pet/obj_GetItem_Pet(Clone)/04/lab_petName: ", screen);
            Assert.Contains(Egg + "obj_upSide/obj_infoForEgg/obj_freeCount/lab_freeCount: 1/1", screen);
            Assert.Contains(Top + "lab_diamond: 50", screen); // free
            game.Do("click " + Got + "obj_pet/btn_confirm");
            game.Do("click " + Egg + "btn_buyItem");
            screen = game.Do("wait 1");
            // The paid egg costs 20: 50 falls to 30.
            Assert.Contains(Top + "lab_diamond: 30", screen);
            // The start pet and two hatched pets make 3.
            Assert.Equal(3, account.Role.Pets.Count);
            game.Do("click " + Got + "obj_pet/btn_confirm");
            game.Do("click " + Shop + "obj_tabNormal/cb_hot");
            game.Do("wait 1");
            game.Do("click " + Cards + "item11/btn_buy");
            screen = game.Do("wait 1");
            // The search starts at the item box's section, so the 500 comes from the box and not
            // from the top bar.
            Assert.Contains("lab_gold: 500", screen.Substring(screen.IndexOf("[UI_GetItem(Clone)]")));
            Assert.Contains(Top + "lab_gold: 1500", screen);
            // 1000 + 500 gold, and 30 less 5 diamonds for the box.
            Assert.Contains(Top + "lab_diamond: 25", screen);
        }
    }

    [Fact]
    public void QuickItemsGoToTheServerWhenTheShopClosesAndComeBack()
    {
        using (GameRun game = new GameRun())
        {
            Account account = OpenShop(game, "kuaijie01");
            game.Do("click " + Shop + "obj_tabNormal/cb_hot");
            game.Do("wait 1");
            // Equipping puts the shoes in the first quick slot with all 3 of them.
            Assert.Contains(Shop + "quickItemGrid/quickItem1/lab_itemCount: 3", game.Do("click " + Cards + "item10/btn_equip"));
            game.Do("click " + Shop + "btn_back");
            game.Do("wait 1");
            // The server keeps the slot as the item's uid, not its template id.
            long shoes = account.Role.Items.Find(i => i.tempid == 201).uid;
            Assert.Equal(shoes, account.Role.QuickItem[0]);
            game.Do("click UIRoot/UI_Hall(Clone)/btn_settingInGame");
            game.Do("click UIRoot/UI_Setting(Clone)/btn_exit");
            // Going back to the menu and starting again makes the client read the quick items from
            // the server.
            game.Do("click UIRoot/UI_MainMenu(Clone)/btn_start");
            game.WaitFor("[UI_NetNotice(Clone)]");
            game.Do("click UIRoot/UI_NetNotice(Clone)/btn_close");
            game.Do("click UIRoot/UI_NetNotice(Clone)/btn_close");
            game.Do("click " + Top + "btn_shop");
            string screen = game.Do("wait 1");
            Assert.Contains(Shop + "quickItemGrid/quickItem1/lab_itemCount: 3", screen);
            // Only the first slot is filled; the others have no count label.
            Assert.DoesNotContain("quickItem2/lab_itemCount", screen);
        }
    }

    [Fact]
    public void AGiftCodeIsTakenOnceAndAnUnknownOneIsRefused()
    {
        const string Input = "UIRoot/UI_InputMessage(Clone)/obj_getAward/";
        using (GameRun game = new GameRun())
        {
            OpenShop(game, "libao0001");
            game.Do("click " + Shop + "btn_getAward");
            game.Do("type " + Input + "input_awardId NOSUCHCODE");
            // The unknown code is refused with a message box, which must be dismissed before the
            // input takes the next code.
            Assert.Contains("lab_message: 领取失败，请检查领取码", game.Do("click " + Input + "btn_ok"));
            game.Do("click " + Box + "btn_middle");
            game.Do("type " + Input + "input_awardId XINSHOU666");
            game.Do("click " + Input + "btn_ok");
            string screen = game.Do("wait 1");
            Assert.Contains("lab_message: 获得500金币和10钻石", screen);
            // 1000 + 500 gold and 50 + 10 diamonds.
            Assert.Contains(Top + "lab_gold: 1500", screen);
            Assert.Contains(Top + "lab_diamond: 60", screen);
            // A taken code closes the input; the second try opens it again.
            Assert.DoesNotContain("[UI_InputMessage(Clone)]", screen);
            game.Do("click " + Box + "btn_middle");
            game.Do("click " + Shop + "btn_getAward");
            game.Do("type " + Input + "input_awardId XINSHOU666");
            Assert.Contains("lab_message: 该礼包已经领取过了", game.Do("click " + Input + "btn_ok"));
        }
    }

    [Fact]
    public void DiamondsArePaidForOnlyWhenThePaymentServiceTakesTheMoney()
    {
        string config = Path.Combine(Path.GetTempPath(), "pay-" + System.Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllText(config, File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources/Config/GameConfig.txt"))
            .Replace("promotionPlatform=0", "promotionPlatform=12").Replace("moneyItembuy=0", "moneyItembuy=1")); // J100, real payment on
        // The variable is set only around building the run and cleared right after, so runs
        // started later in the process do not get it.
        System.Environment.SetEnvironmentVariable("QIHU360_PAY_URL", "http://127.0.0.1:18080/pay");
        GameRun game = new GameRun(null, "--config", config);
        System.Environment.SetEnvironmentVariable("QIHU360_PAY_URL", null);
        using (game)
        {
            Account account = OpenShop(game, "chongzhi1");
            game.Do("click " + Top + "btn_buyDiamond");
            game.Do("wait 1");
            game.Do("click " + Egg + "btn_buyItem"); // an order, then the payment screen, which takes no money
            string screen = game.Do("wait 2");
            // An order is recorded for this account even though no money was taken.
            Assert.Equal(7, server.Billing.Last(account.Id).ShopId);
            // Without payment the diamonds stay at 50 and no busy screen is left over.
            Assert.Contains(Top + "lab_diamond: 50", screen);
            Assert.DoesNotContain("[UI_Busy(Clone)]", screen);
            server.Billing.Approve(account.Id); // the player pays this time
            game.Do("click " + Egg + "btn_buyItem");
            screen = game.Do("wait 2");
            // Once approved, the same button adds 60 diamonds, 50 to 110, on screen and on the
            // server.
            Assert.Contains(Top + "lab_diamond: 110", screen);
            Assert.DoesNotContain("[UI_Busy(Clone)]", screen);
            Assert.Equal(110, account.Role.Stone);
        }
    }
}
