/*
 * Boots a client with no saved data, which reaches the main menu as a guest on the local region
 * and registers that account on the server. A second run on the same data folder must show the
 * same user and create no further account.
 */
using Xunit;

[Collection("game")]
public class StartTests
{
    readonly ServerFixture server;
    public StartTests(ServerFixture server) { this.server = server; }

    [Fact]
    public void BootsToTheMainMenuWithAGuestAndKeepsItOnTheNextRun()
    {
        string name;
        string dataDir;
        using (GameRun game = new GameRun())
        {
            string screen = game.Do("wait 5");
            Assert.Contains("[UI_MainMenu(Clone)]", screen);
            Assert.Contains("labRegion: [ffffff]本地一区", screen);
            // The user name is the text after "labUser: " up to the end of that line.
            name = screen.Substring(screen.IndexOf("labUser: ") + 9).Split('\n')[0].Trim();
            Assert.NotNull(server.Accounts.Find(name));
            dataDir = game.DataDir;
        }
        using (GameRun again = new GameRun(dataDir))
        {
            string screen = again.Do("wait 5");
            Assert.Contains("labUser: " + name, screen);
            // No account has the next id, so the second run reused the guest and did not register
            // a new one.
            Assert.Null(server.Accounts.Get(server.Accounts.Find(name).Id + 1));
        }
    }
}
