/*
 * Drives a freshly started game host through its console, one GameRun per test, and checks both
 * the printed screen and the account store of the shared ServerFixture. Each test first waits on
 * the main menu and reads the guest name it shows, then opens the account screen or presses start.
 * Server-side values are read or changed straight through server.Accounts, and stored password
 * hashes are compared with the value Md5 builds.
 */
using DevelopEngine.Network;
using Xunit;

/// <summary>The account screen (UI_userInfo) and the login from the main menu.</summary>
[Collection("game")]
public class AccountTests
{
    /// <summary>
    /// Path prefixes of the main menu and the account screen; each command appends a child path to
    /// one of them.
    /// </summary>
    const string Menu = "UIRoot/UI_MainMenu(Clone)/", Info = "UIRoot/UI_userInfo(Clone)/";
    readonly ServerFixture server;
    public AccountTests(ServerFixture server) { this.server = server; }

    /// <summary>
    /// Builds the value the server is expected to hold as PasswordMd5: the password with the fixed
    /// suffix "void" appended, passed to MD5Common, so tests can both compare and seed stored
    /// hashes.
    /// </summary>
    static string Md5(string password) { return MD5Common.GetMd5Hash(password + "void"); }

    /// <summary>Boots to the main menu and returns the guest name it shows.</summary>
    static string Boot(GameRun game)
    {
        string screen = game.Do("wait 5");
        // 9 is the length of "labUser: ", so a screen line "labUser: guest42" yields "guest42";
        // only the rest of that line is taken, then trimmed.
        return screen.Substring(screen.IndexOf("labUser: ") + 9).Split('\n')[0].Trim();
    }

    [Fact]
    public void RegistersAFormalAccountShowingOrHidingThePasswordAndLogsIn()
    {
        using (GameRun game = new GameRun())
        {
            Boot(game);
            Assert.Contains(Info + "normalView/lab_accountType: 系统", game.Do("click " + Menu + "btn_user"));
            game.Do("type " + Info + "input_userName acctreg01");
            // The typed password is echoed masked, one asterisk per character; the trailing
            // newline pins the whole field value.
            Assert.Contains(Info + "input_password [input] *******\n", game.Do("type " + Info + "input_password secret1"));
            // Ticking cb_password shows the same field in plain text.
            Assert.Contains(Info + "input_password [input] secret1\n", game.Do("click " + Info + "cb_password"));
            game.Do("click " + Info + "normalView/btn_regist");
            string screen = game.Do("wait 2");
            Assert.Contains("lab_c: 注册成功", screen);
            Assert.Contains(Info + "normalView/lab_accountType: 正式", screen);
            Assert.Contains("[UI_CreateRole(Clone)]", screen); // login answered 2: MsgLoop entered the region, which asks the new account for a role
            // Registration stored the salted hash of the typed password under the new name.
            Assert.Equal(Md5("secret1"), server.Accounts.Find("acctreg01").PasswordMd5);
        }
    }

    [Fact]
    public void RegistrationRefusesGuestNamesShortPasswordsAndTakenNames()
    {
        using (GameRun game = new GameRun())
        {
            Boot(game);
            game.Do("click " + Menu + "btn_user");
            // Nothing has been typed yet, so registering uses the name field as the account screen
            // filled it, and the test expects the guest-name refusal.
            Assert.Contains("lab_c: 注册账号中不允许包含“guest”字样", game.Do("click " + Info + "normalView/btn_regist"));
            game.Do("type " + Info + "input_password abc");
            // Three characters is below the allowed 4 to 20.
            Assert.Contains("lab_c: 密码长度要求为4~20", game.Do("click " + Info + "normalView/btn_regist"));
            // Seeded only in the server's store, so the duplicate-name answer has to come back
            // from the server, hence the wait before the screen is read.
            server.Accounts.Add("accttaken1", Md5("other1")); // another player's
            game.Do("type " + Info + "input_userName accttaken1");
            game.Do("type " + Info + "input_password secret1");
            game.Do("click " + Info + "normalView/btn_regist");
            string screen = game.Do("wait 2");
            Assert.Contains("lab_c: 用户名重复", screen);
            // A refused registration leaves the client on a system account and the other player's
            // stored hash untouched.
            Assert.Contains(Info + "normalView/lab_accountType: 系统", screen);
            Assert.Equal(Md5("other1"), server.Accounts.Find("accttaken1").PasswordMd5);
        }
    }

    [Fact]
    public void BindsAnEmailOnlyWithAWellFormedAddressAndTheAccountsPassword()
    {
        using (GameRun game = new GameRun())
        {
            // The guest name is kept to find the same account on the server later.
            string name = Boot(game);
            game.Do("click " + Menu + "btn_user");
            game.Do("click " + Info + "normalView/btn_email");
            game.Do("type " + Info + "bindingView/input_email not-an-email");
            // A malformed address is refused in a message box, which is closed before the screen
            // is used again.
            Assert.Contains("lab_message: 邮箱格式不正确，请输入正确邮箱", game.Do("click " + Info + "bindingView/btn_binding"));
            game.Do("click UIRoot/UI_MessageBox(Clone)/btn_middle");
            // This bind goes with the password field as it stands, which the server accepts for
            // this account.
            game.Do("type " + Info + "bindingView/input_email me@example.com");
            game.Do("click " + Info + "bindingView/btn_binding");
            Assert.Contains("lab_c: 绑定成功", game.Do("wait 1"));
            Assert.Equal("me@example.com", server.Accounts.Find(name).Email);
            // A wrong password makes the next bind fail and leaves the stored email as it was.
            game.Do("type " + Info + "input_password wrong1");
            game.Do("type " + Info + "bindingView/input_email other@example.com");
            game.Do("click " + Info + "bindingView/btn_binding");
            Assert.Contains("lab_c: 绑定失败", game.Do("wait 1"));
            Assert.Equal("me@example.com", server.Accounts.Find(name).Email);
        }
    }

    [Fact]
    public void StartLogsInWithTheSavedAccount()
    {
        using (GameRun game = new GameRun())
        {
            Boot(game);
            game.Do("click " + Menu + "btn_start");
            // WaitFor polls frames until the role screen appears, since the login round trip has
            // no fixed length.
            string screen = game.WaitFor("[UI_CreateRole(Clone)]");
            Assert.Contains("[UI_CreateRole(Clone)]", screen); // login answered 2: MsgLoop entered the region, which asks the new account for a role
            Assert.DoesNotContain("[UI_Notice(Clone)]", screen);
        }
    }

    [Fact]
    public void StartShowsWrongPasswordWhenTheServerHoldsAnotherOne()
    {
        using (GameRun game = new GameRun())
        {
            // Changing the stored hash after boot makes the saved password no longer match when
            // start logs in.
            server.Accounts.Find(Boot(game)).PasswordMd5 = Md5("changed1");
            game.Do("click " + Menu + "btn_start");
            string screen = game.Do("wait 1");
            Assert.Contains("lab_c: 密码错误", screen);
            // After the refusal the busy overlay is gone.
            Assert.DoesNotContain("[UI_Busy(Clone)]", screen);
        }
    }
}
