// Stand-in for the game's servers (plain stand-in, not the real server): the accounts, kept in memory only.
using System;
using System.Collections.Generic;
using DevelopEngine.Network;

namespace GameServer
{
    public class Account
    {
        public uint Id;
        public string Name;
        public string PasswordMd5; // MD5(password + "void"), the form the client sends
        public int Platform;
        public int PromotionPlatform;
        public string PlatformId = "none";
        public int Sex;
        public string Email = "none";
        public MsgDefine.Msg_d2s_s2d_s2c_RoleInfo Role; // null until the first entry creates one
    }

    public class Accounts
    {
        readonly Dictionary<string, Account> byName = new Dictionary<string, Account>();
        readonly Dictionary<uint, Account> byId = new Dictionary<uint, Account>();
        readonly Random random = new Random();
        uint nextId = 10001;

        public Account Find(string name)
        {
            Account a;
            return byName.TryGetValue(name, out a) ? a : null;
        }

        public Account Get(uint id)
        {
            Account a;
            return byId.TryGetValue(id, out a) ? a : null;
        }

        public List<Account> All()
        {
            return new List<Account>(byId.Values);
        }

        /// <summary>The account a promotion platform's user id was registered with, or null.</summary>
        public Account FindByPlatformId(int promotionPlatform, string platformId)
        {
            foreach (Account a in byId.Values) if (a.PromotionPlatform == promotionPlatform && a.PlatformId == platformId) return a;
            return null;
        }

        /// <summary>A new account, or null when the name is taken.</summary>
        public Account Add(string name, string passwordMd5)
        {
            if (byName.ContainsKey(name)) return null;
            Account a = new Account { Id = nextId++, Name = name, PasswordMd5 = passwordMd5 };
            byName[name] = a;
            byId[a.Id] = a;
            return a;
        }

        /// <summary>A guest account with a generated name and password (the plain password is handed back once).</summary>
        public Account AddGuest(out string password)
        {
            password = random.Next(100000, 1000000).ToString();
            string name = "guest" + nextId;
            while (byName.ContainsKey(name)) name = "guest" + random.Next(100000, 1000000);
            return Add(name, MD5Common.GetMd5Hash(password + "void"));
        }
    }
}
