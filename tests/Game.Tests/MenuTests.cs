/*
 * Plays the main menu through a GameRun host: each Do call sends one text command (wait, click,
 * touch, press, untouch, key) and returns the screen text, which the tests search for node paths,
 * label texts and check marks. The region and settings tests dispose the first run and start a
 * second GameRun on the same DataDir, so what they assert afterwards can only come from data the
 * first run wrote. Being in the "game" collection, these tests never run in parallel with the
 * other classes in it.
 */
using Xunit;

/// <summary>The main menu's region choice, settings, help and quit, played from the start.</summary>
[Collection("game")]
public class MenuTests
{
    /// <summary>
    /// Prefixes of the screen nodes. Label texts carry a bracketed hex prefix, which differs
    /// between the open region and the one under maintenance, so the assertions check it as well as
    /// the name.
    /// </summary>
    const string Menu = "UIRoot/UI_MainMenu(Clone)/", Regions = "UIRoot/UI_SelectRegion(Clone)/grid_regions/", Setting = "UIRoot/UI_Setting(Clone)/";

    [Fact]
    public void ChosenRegionIsShownAndKeptForTheNextStart()
    {
        // Declared outside the using so it outlives the first run's disposal and can be handed to
        // the second run.
        string dataDir;
        using (GameRun game = new GameRun())
        {
            // Gives the menu time to appear; a click on a node that has not been created yet would
            // have nothing to hit.
            game.Do("wait 5");
            // The click returns the region list. Rows item10 to item12 carry a recommended tag, a
            // white name and a grey name with a maintenance tag.
            string list = game.Do("click " + Menu + "btn_region");
            Assert.Contains(Regions + "item10/sp_commond/lab: 推荐", list);
            Assert.Contains(Regions + "item11/lab_content: [ffffff]本地二区", list);
            Assert.Contains(Regions + "item12/lab_content: [8d8d8d]本地三区", list);
            Assert.Contains(Regions + "item12/sp_maintain/lab: 维护", list);
            // Choosing a row closes the selector and writes the region's text, colour prefix
            // included, into the menu's labRegion.
            string screen = game.Do("click " + Regions + "item11");
            Assert.DoesNotContain("UI_SelectRegion", screen);
            Assert.Contains("labRegion: [ffffff]本地二区", screen);
            dataDir = game.DataDir;
        }
        // A fresh host on the old data directory must show the chosen region at start without any
        // click.
        using (GameRun again = new GameRun(dataDir))
            Assert.Contains("labRegion: [ffffff]本地二区", again.Do("wait 5"));
    }

    [Fact]
    public void StartIsRefusedInARegionUnderMaintenance()
    {
        using (GameRun game = new GameRun())
        {
            game.Do("wait 5");
            game.Do("click " + Menu + "btn_region");
            // A region under maintenance can still be chosen, and the menu copies its grey colour
            // and maintenance tag.
            string screen = game.Do("click " + Regions + "item12");
            Assert.Contains("labRegion: [8d8d8d]本地三区", screen);
            Assert.Contains(Menu + "btn_region/sp_maintain/lab: 维护", screen);
            // The refusal comes only from btn_start, after the choice has been accepted.
            Assert.Contains("lab_c: 该服务器正在维护", game.Do("click " + Menu + "btn_start"));
        }
    }

    [Fact]
    public void SettingsAreSavedOnBackAndReadOnTheNextStart()
    {
        string dataDir;
        using (GameRun game = new GameRun())
        {
            game.Do("wait 5");
            string screen = game.Do("click " + Menu + "btn_setting");
            // These are the defaults of a fresh data directory; the same lines read as changed
            // after the restart prove they were saved.
            Assert.Contains(Setting + "control/ArrowKeys [x]", screen);
            Assert.Contains(Setting + "noChange/cb_NoChangeOff [x]", screen);
            game.Do("click " + Setting + "quality/Fantastic");
            game.Do("click " + Setting + "control/JoyStick");
            game.Do("click " + Setting + "noChange/cb_NoChangeOn");
            // The UI camera shows one pixel a unit: 0.2 and 0.8 of the 200-unit bars.
            game.Do("touch " + Setting + "musicSlider 40 0");
            game.Do("press " + Setting + "musicSlider");
            game.Do("touch " + Setting + "soundSlider 160 0");
            game.Do("press " + Setting + "soundSlider");
            screen = game.Do("untouch");
            // The no-change slider follows the cb_NoChangeOn choice and reads 1.
            Assert.Contains(Setting + "slider_NoChange [slider] 1", screen);
            Assert.Contains("lab_message: 您下次重新登录后将进入新手引导", game.Do("click " + Setting + "btn_guide"));
            // The message box must be dismissed first, or the back click would not reach the
            // settings screen.
            game.Do("click UIRoot/UI_MessageBox(Clone)/btn_middle");
            Assert.DoesNotContain("UI_Setting", game.Do("click " + Setting + "btn_back"));
            dataDir = game.DataDir;
        }
        using (GameRun again = new GameRun(dataDir))
        {
            again.Do("wait 5");
            string screen = again.Do("click " + Menu + "btn_setting");
            // The two slider values are the touched positions, 40 and 160, over the 200-unit bars.
            foreach (string line in new[] { "quality/Fantastic [x]", "control/JoyStick [x]", "noChange/cb_NoChangeOn [x]",
                "slider_NoChange [slider] 1", "musicSlider [slider] 0.2", "soundSlider [slider] 0.8" })
                Assert.Contains(Setting + line, screen);
        }
    }

    [Fact]
    public void HelpListsTheQuestionsWithTheirAnswers()
    {
        using (GameRun game = new GameRun())
        {
            game.Do("wait 5");
            game.Do("click " + Menu + "btn_setting");
            string help = game.Do("click " + Setting + "btn_help");
            // The help screen replaces the settings screen; only the settings screen's own button
            // path is checked after back.
            Assert.DoesNotContain("[UI_Setting(Clone)]", help);
            Assert.Contains("table/item11/lab_questionNum: 1", help);
            Assert.Contains("table/item11/lab_question:     怎样占领地盘？", help);
            Assert.Contains("table/item14/lab_answer: 在怪兽界面喂养兽粮可以升级，收集进化石可以进化。", help);
            game.Do("click UIRoot/UI_Help(Clone)/table/item11");
            string screen = game.Do("click UIRoot/UI_Help(Clone)/btn_back");
            Assert.DoesNotContain("UI_Help", screen);
            Assert.Contains(Setting + "btn_help [button]", screen);
        }
    }

    [Fact]
    public void EscapeAsksAndConfirmingEndsTheGame()
    {
        using (GameRun game = new GameRun())
        {
            game.Do("wait 5");
            // Escape on the menu only asks; nothing quits until the box's left button.
            Assert.Contains("lab_message: 您是否要退出游戏", game.Do("key Escape"));
            // The host prints no screen and closes its output once the game has quit.
            Assert.Equal("", game.Do("click UIRoot/UI_MessageBox(Clone)/btn_left"));
        }
    }
}
