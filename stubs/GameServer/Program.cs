// Stand-in for the game's servers (plain stand-in, not the real server): starts them on 127.0.0.1.
// dotnet run --project stubs/GameServer -- [--http PORT] [--tcp PORT]
using System;
using System.Threading;

namespace GameServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int http = 18080, tcp = 18081;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--http") http = int.Parse(args[++i]);
                else if (args[i] == "--tcp") tcp = int.Parse(args[++i]);
            }
            Accounts accounts = new Accounts();
            Billing billing = new Billing();
            new LoginServer(accounts, billing, http, tcp).Start();
            new GameTcpServer(accounts, tcp, billing).Start();
            Console.WriteLine("login server http://127.0.0.1:" + http + "/ tcp " + tcp);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
