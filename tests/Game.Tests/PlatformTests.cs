using System;
using System.IO;
using System.Text.RegularExpressions;
using GameServer;
using Xunit;

/// <summary>Android with the 360 SDK (platform 2, promotionPlatform 3): the menu's start signs in through the SDK.</summary>
[Collection("game")]
public class PlatformTests
{
    const string Start = "click UIRoot/UI_MainMenu(Clone)/btn_start";
    readonly ServerFixture server;
    public PlatformTests(ServerFixture server) { this.server = server; }

    /// <summary>A host run with the default config switched to platform 2, promotion platform 3, signed in to 360 as userId.</summary>
    static GameRun Run360(string userId)
    {
        string config = Path.Combine(Path.GetTempPath(), "config360-" + Guid.NewGuid().ToString("N") + ".txt");
        string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Config/GameConfig.txt"));
        text = Regex.Replace(Regex.Replace(text, "(?m)^platform=.*$", "platform=2"), "(?m)^promotionPlatform=.*$", "promotionPlatform=3");
        File.WriteAllText(config, text);
        Environment.SetEnvironmentVariable("QIHU360_USER_ID", userId);
        try { return new GameRun(null, "--config", config); }
        finally { Environment.SetEnvironmentVariable("QIHU360_USER_ID", null); }
    }

    [Fact]
    public void FirstStartRegistersThePlatformAccountAndLogsIn()
    {
        string userId = "qh" + Guid.NewGuid().ToString("N");
        using (GameRun game = Run360(userId))
        {
            Assert.Contains("labUser: 360账号", game.Do("wait 5"));
            game.Do(Start);
            string screen = game.WaitFor("[UI_CreateRole(Clone)]");
            // 1075 answered 0, the client registered with the platform id, 1075 again answered 2: the menu is gone
            Account a = server.Accounts.FindByPlatformId(3, userId);
            Assert.NotNull(a);
            Assert.Equal(2, a.Platform);
            Assert.DoesNotContain("[UI_MainMenu(Clone)]", screen);
            Assert.Contains("[UI_CreateRole(Clone)]", screen);
        }
    }

    [Fact]
    public void CancelledSignInStaysOnTheMenu()
    {
        using (GameRun game = Run360(null))
        {
            game.Do("wait 5");
            game.Do(Start);
            string screen = game.Do("wait 2");
            Assert.Contains("labUser: 360账号", screen);
            Assert.DoesNotContain("[UI_Busy(Clone)]", screen);
        }
    }
}
