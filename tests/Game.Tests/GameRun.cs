using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using GameServer;
using Xunit;

/// <summary>The server stand-in (login and game server) on its default ports, shared by the tests that play the game.</summary>
public class ServerFixture : IDisposable
{
    public readonly Accounts Accounts = new Accounts();
    public readonly Billing Billing = new Billing();
    public readonly LoginServer Login;
    public GameTcpServer Game;

    public ServerFixture()
    {
        Login = new LoginServer(Accounts, Billing, 18080, 18081);
        Login.Start();
        Game = new GameTcpServer(Accounts, 18081, Billing);
        Game.Start();
    }

    public void Dispose() { Login.Stop(); Game.Stop(); }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<ServerFixture> { }

/// <summary>The start (host) as a player runs it: its console commands in, the printed screen out.</summary>
public sealed class GameRun : IDisposable
{
    readonly Process process;
    public readonly string DataDir;

    /// <param name="args">more host options, e.g. "--config", FILE</param>
    public GameRun(string dataDir = null, params string[] args)
    {
        DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
        ProcessStartInfo info = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            StandardOutputEncoding = Encoding.UTF8, WorkingDirectory = AppContext.BaseDirectory,
        };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
        info.ArgumentList.Add("--data");
        info.ArgumentList.Add(DataDir);
        foreach (string arg in args) info.ArgumentList.Add(arg);
        process = Process.Start(info);
        process.ErrorDataReceived += (s, e) => { };
        process.BeginErrorReadLine();
    }

    /// <summary>Sends one command and returns the screen the host prints after it.</summary>
    public string Do(string command)
    {
        process.StandardInput.WriteLine(command);
        StringBuilder screen = new StringBuilder();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null && line != "> ") screen.AppendLine(line);
        return screen.ToString();
    }

    /// <summary>Runs frames until the screen shows one of the texts (at most about 40 s) and returns it.</summary>
    public string WaitFor(params string[] texts)
    {
        string screen = Do("show");
        for (int i = 0; i < 160 && !Array.Exists(texts, screen.Contains); i++) screen = Do("wait 0.25");
        return screen;
    }

    public void Dispose()
    {
        if (!process.HasExited) { process.StandardInput.Close(); if (!process.WaitForExit(10000)) process.Kill(); }
    }
}

/// <summary>The steps most game tests begin with.</summary>
public static class Play
{
    /// <summary>Boots, starts and returns the server's account of the saved guest.</summary>
    public static Account Start(ServerFixture server, GameRun game)
    {
        string screen = game.WaitFor("labUser: guest"); // the guest account and the region list have arrived
        string name = screen.Substring(screen.IndexOf("labUser: ") + 9).Split('\n')[0].Trim();
        game.Do("click UIRoot/UI_MainMenu(Clone)/btn_start");
        game.WaitFor("[UI_CreateRole(Clone)]", "[UI_Hall(Clone)]");
        return server.Accounts.Find(name);
    }

    /// <summary>A new account's first entry as role 1 named nick, up to the hall under the first notice.</summary>
    public static Account EnterNew(ServerFixture server, GameRun game, string nick)
    {
        Account account = Start(server, game);
        game.Do("click UIRoot/UI_CreateRole(Clone)/obj_roles/role1");
        game.Do("type UIRoot/UI_CreateRole(Clone)/input_roleNickName " + nick);
        game.Do("click UIRoot/UI_CreateRole(Clone)/btn_submit");
        game.WaitFor("[UI_NetNotice(Clone)]");
        return account;
    }

    /// <summary>Closes the notices and the login award that follow an entry.</summary>
    public static void FirstViews(GameRun game)
    {
        game.WaitFor("[UI_NetNotice(Clone)]");
        game.Do("click UIRoot/UI_NetNotice(Clone)/btn_close");
        game.Do("click UIRoot/UI_NetNotice(Clone)/btn_close");
        game.Do("wait 1");
        game.Do("click UIRoot/UI_DayAward(Clone)/btn_close");
    }

    /// <summary>From the hall: logs out, lets the server change the role (seed), logs in again and closes the first views.</summary>
    public static void Reenter(ServerFixture server, GameRun game, Account account, Action<MsgDefine.Msg_d2s_s2d_s2c_RoleInfo> seed)
    {
        game.Do("click UIRoot/UI_Hall(Clone)/btn_settingInGame");
        game.Do("click UIRoot/UI_Setting(Clone)/btn_exit");
        lock (server.Accounts) seed(account.Role);
        game.Do("click UIRoot/UI_MainMenu(Clone)/btn_start");
        FirstViews(game);
    }

    /// <summary>A new player in the hall with the guide finished (so Quick Play asks for a match), the server's role changed by seed.</summary>
    public static Account EnterGuideDone(ServerFixture server, GameRun game, string nick, Action<MsgDefine.Msg_d2s_s2d_s2c_RoleInfo> seed = null)
    {
        Account account = EnterNew(server, game, nick);
        FirstViews(game);
        Reenter(server, game, account, role =>
        {
            for (int i = 0; i < 4; i++) role.NewGuideFinish[i] = 1;
            if (seed != null) seed(role);
        });
        return account;
    }

    /// <summary>
    /// With the draw button held, from inside the ±10 territory of a ±15 grid: right for firstRight seconds (out at
    /// (10,0) to the grid's edge), round the edge and back in at (10,-5); the line takes nearly all the grid.
    /// </summary>
    public static void DrawRound(GameRun game, int firstRight)
    {
        Draw(game, "right " + firstRight, "up 3", "left 6", "down 6", "right 6", "up 2", "left 2");
    }

    /// <summary>With the draw button held, each step an arrow key held for its seconds ("left 3").</summary>
    public static void Draw(GameRun game, params string[] steps)
    {
        game.Do("press UIRoot/UI_InGame(Clone)/btn_draw");
        foreach (string step in steps)
        {
            game.Do("touch UIRoot/UI_InGame(Clone)/ArrowKeys/key_" + step.Split(' ')[0]);
            game.Do("wait " + step.Split(' ')[1]);
        }
        game.Do("untouch");
    }

    /// <summary>The number a label at path shows (a trailing % dropped, decimals cut).</summary>
    public static int Number(string screen, string path)
    {
        string line = Array.Find(screen.Split('\n'), l => l.StartsWith(path + ": "));
        return (int)double.Parse(line.Substring(path.Length + 2).Trim().TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture);
    }
}
