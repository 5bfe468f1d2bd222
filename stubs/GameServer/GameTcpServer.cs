// Stand-in for the game's servers (plain stand-in, not the real server): the TCP game server.
// Each message has the 16-byte head (len, id, link, uid) and its body; replies go back on the same connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Development.Network;
using MsgDefine;
using UnityEngine;

namespace GameServer
{
    public class GameTcpServer
    {
        public class Session
        {
            public TcpClient Client;
            public Account Account;

            public void Send(MsgBase msg)
            {
                byte[] data = Wire.Encode(msg);
                try { Client.GetStream().Write(data, 0, data.Length); }
                catch (Exception) { } // the client went away
            }
        }

        // The notices every player sees on entering, and the login awards (ids are the login day they need).
        public static readonly string[][] Notices = { new[] { "欢迎", "欢迎来到本地服务器" }, new[] { "活动", "每天登录都有奖励" } };
        static readonly int[] ContinueDays = { 1, 2, 3, 4, 5, 6, 7 };
        static readonly int[] MonthDays = { 10, 15, 20, 28 };

        readonly Accounts accounts;
        readonly TcpListener listener;
        readonly List<Session> sessions = new List<Session>();
        readonly Dictionary<EMsgID, Action<Session, MsgUsn>> handlers = new Dictionary<EMsgID, Action<Session, MsgUsn>>();
        readonly RoleTable roleTable = Table<RoleTable>("RoleTable");
        readonly PetTable petTable = Table<PetTable>("PetTable");
        readonly TaskTable taskTable = Table<TaskTable>("TaskTable");
        readonly ShopTable shopTable = Table<ShopTable>("ShopTable");
        readonly ItemTable itemTable = Table<ItemTable>("ItemTable");
        readonly PetStarTable petStarTable = Table<PetStarTable>("PetStarTable");
        readonly PetStarUpTable petStarUpTable = Table<PetStarUpTable>("PetStarUpTable");
        readonly PetResolveTable petResolveTable = Table<PetResolveTable>("PetResolveTable");
        readonly PetSkillTable petSkillTable = Table<PetSkillTable>("PetSkillTable");
        readonly RoleLevelTable roleLevelTable = Table<RoleLevelTable>("RoleLevelTable");
        readonly RoleSkillTable roleSkillTable = Table<RoleSkillTable>("RoleSkillTable");
        readonly RoleSkillLevelTable roleSkillLevelTable = Table<RoleSkillLevelTable>("RoleSkillLevelTable");
        readonly EmailTable emailTable = Table<EmailTable>("EmailTable");
        readonly LevelTable levelTable = Table<LevelTable>("LevelTable");
        readonly LevelTaskTable levelTaskTable = Table<LevelTaskTable>("LevelTaskTable");
        readonly EvaluateTable evaluateTable = Table<EvaluateTable>("EvaluateTable");
        readonly List<Struct_Chat> worldChat = new List<Struct_Chat>(); // the last world lines, for players entering
        // The game's [Param] values the server shares: the cooldown's diamond price per minute, the thanks' gold and diamonds.
        readonly float timePrice = Param("TimePrice"), thankGold = Param("Gold"), thankDiamond = Param("Diamond");
        readonly System.Random random = new System.Random();
        long nextUid = 1;
        public int DaysAhead; // how many days the server's date runs ahead of the machine's (a test's later day)

        // Gift codes: name, description, gold, diamonds; each account takes each code once.
        public static readonly Dictionary<string, object[]> GiftCodes = new Dictionary<string, object[]> { { "XINSHOU666", new object[] { "新手礼包", "获得500金币和10钻石", 500, 10 } } };
        readonly HashSet<string> giftsTaken = new HashSet<string>();
        public readonly Billing Billing;
        readonly Matches matches;
        readonly Challenges challenges;

        public GameTcpServer(Accounts accounts, int port, Billing billing)
        {
            this.accounts = accounts;
            Billing = billing;
            listener = new TcpListener(IPAddress.Loopback, port);
            handlers[EMsgID.EmsgID_UserEnterGame] = (s, usn) => EnterGame(s, Wire.Read<MsgUserEnterGame>(usn));
            handlers[EMsgID.EmsgID_c2s_CreateRole] = (s, usn) => CreateRole(s, Wire.Read<Msg_c2s_CreateRole>(usn));
            handlers[EMsgID.EmsgID_c2s_RequstGlobalRankingInfo] = (s, usn) => GlobalRanking(s, Wire.Read<Msg_c2s_RequstGlobalRankingInfo>(usn));
            handlers[EMsgID.EmsgID_c2s_RequstFriendRankingInfo] = (s, usn) => FriendRanking(s, Wire.Read<Msg_c2s_RequstFriendRankingInfo>(usn));
            handlers[EMsgID.EmsgID_c2s_RequstGlobalRanking] = (s, usn) => s.Send(new Msg_s2c_UpdateGlobalRanking { GlobalRanking = RankOf(s.Account) });
            handlers[EMsgID.EmsgID_c2s_RequstCacheChatMsg] = (s, usn) => s.Send(new Msg_s2c_WorldChatMsgs { chatMsgs = new List<Struct_Chat>(worldChat) });
            handlers[EMsgID.EmsgID_c2s_RequstNotice] = (s, usn) => Notice(s);
            handlers[EMsgID.EmsgID_c2s_RequstLoginAward] = (s, usn) => s.Send(LoginAwards(s.Account.Role));
            handlers[EMsgID.EmsgID_c2s_RequstGetLoginAward] = (s, usn) => GetLoginAward(s, Wire.Read<Msg_c2s_RequstGetLoginAward>(usn));
            handlers[EMsgID.EmsgID_c2s_FinishNewGuid] = (s, usn) => s.Account.Role.NewGuideFinish[Wire.Read<Msg_c2s_FinishNewGuid>(usn).ModuleType] = 1;
            handlers[EMsgID.EmsgID_c2s_ChangeQuickItem] = (s, usn) => s.Account.Role.QuickItem = Wire.Read<Msg_c2s_ChangeQuickItem>(usn).quickItems;
            handlers[EMsgID.EmsgID_c2s_RequstShopInfo] = (s, usn) => s.Send(ShopInfo(s.Account.Role));
            handlers[EMsgID.EmsgID_c2s_BuyItem] = (s, usn) => Buy(s, Wire.Read<Msg_c2s_TryBuyItem>(usn));
            handlers[EMsgID.EmsgID_PlatformGiftBag] = (s, usn) => GiftBag(s, Wire.Read<MsgPlatformGiftBag>(usn));
            handlers[EMsgID.EmsgID_c2s_PayOk] = (s, usn) => PayOk(s);
            handlers[EMsgID.EmsgID_c2s_RequstFeedPet] = (s, usn) => FeedPet(s, Wire.Read<Msg_c2s_RequstFeedPet>(usn));
            handlers[EMsgID.EmsgID_c2s_RequstPetStarUp] = (s, usn) => StarUp(s, Wire.Read<Msg_c2s_RequstPetStarUp>(usn).petUid);
            handlers[EMsgID.EmsgID_c2s_ClearPetFeedCd] = (s, usn) => ClearFeedCd(s, Wire.Read<Msg_c2s_ClearPetFeedCd>(usn));
            handlers[EMsgID.EmsgID_c2s_Change_Pet] = (s, usn) => ChangePet(s, Wire.Read<Msg_c2s_Change_Pet>(usn).petuid);
            handlers[EMsgID.EmsgID_c2s_RequstResolvePet] = (s, usn) => RemovePets(s, Wire.Read<Msg_c2s_RequstResolvePet>(usn).petUIds, false);
            handlers[EMsgID.EmsgID_c2s_RequstSellPet] = (s, usn) => RemovePets(s, Wire.Read<Msg_c2s_RequstSellPet>(usn).PetUIds, true);
            handlers[EMsgID.EmsgID_c2s_ThankFriend] = (s, usn) => Thank(s, Wire.Read<Msg_c2s_ThankFriend>(usn));
            handlers[EMsgID.EmsgID_c2s_RemoveVisitRecord] = (s, usn) => RemoveVisitRecord(s, Wire.Read<Msg_c2s_RemoveVisitRecord>(usn).visitRecordUid);
            handlers[EMsgID.EmsgID_c2s_RequstAddFrind] = (s, usn) => AddFriend(s, Wire.Read<Msg_c2s_RequstAddFrind>(usn).target);
            handlers[EMsgID.EmsgID_c2s_SearchPlayer] = (s, usn) => Search(s, Wire.Read<Msg_c2s_SearchPalyer>(usn));
            handlers[EMsgID.EmsgID_c2s_RequstFriendInfo] = (s, usn) => FriendInfo(s, Wire.Read<Msg_c2s_RequstFriendInfo>(usn).targetid);
            handlers[EMsgID.EmsgID_c2s_RequstRemoveFriend] = (s, usn) => RemoveFriend(s, Wire.Read<Msg_c2s_RequstRemoveFriend>(usn).targetid);
            handlers[EMsgID.EmsgID_c2s_RequstFeedPetList] = (s, usn) => FriendPets(s, Wire.Read<Msg_c2s_RequstFeedPetList>(usn).targetid);
            handlers[EMsgID.EmsgID_c2s_ReadEmail] = (s, usn) => ReadEmail(s, Wire.Read<Msg_c2s_ReadEmail>(usn).uid);
            handlers[EMsgID.EmsgID_c2s_RemoveEmail] = (s, usn) => RemoveEmail(s, Wire.Read<Msg_c2s_RemoveEmail>(usn).uid);
            handlers[EMsgID.EmsgID_c2s_s2c_Chat] = (s, usn) => Chat(s, Wire.Read<Msg_c2s_s2c_Chat>(usn).NormalChat);
            handlers[EMsgID.EmsgID_c2s_ModifySignature] = (s, usn) =>
                s.Send(new Msg_s2c_UpdateSignature { Signature = s.Account.Role.Signature = Wire.Read<Msg_c2s_ModifySignature>(usn).Signature });
            handlers[EMsgID.EmsgID_c2s_GetTaskAward] = (s, usn) => TaskAward(s, Wire.Read<Msg_c2s_GetTaskAward>(usn).TaskTempID);
            handlers[EMsgID.EmsgID_c2s_InfoBack] = (s, usn) => Progress(s, s.Account.Role, TaskTable.ETaskConditionType.ETaskConditionType_InfoBack, 1);
            handlers[EMsgID.EmsgID_c2s_RequstIntensifyRoleSkill] = (s, usn) => RoleSkillUp(s, Wire.Read<Msg_c2s_RequstIntensifyRoleSkill>(usn).skillId);
            handlers[EMsgID.EmsgID_c2s_UseItem] = (s, usn) => { Msg_c2s_UseItem m = Wire.Read<Msg_c2s_UseItem>(usn); UseItem(s, m.itemUId, m.isQuick, m.quickIndex); };
            handlers[EMsgID.EmsgID_c2s_NativeUseItem] = (s, usn) => { Msg_c2s_NativeUseItem m = Wire.Read<Msg_c2s_NativeUseItem>(usn); UseItem(s, m.itemUId, m.isQuick, m.quickIndex); };
            handlers[EMsgID.EmsgID_c2s_CompleteTranscript] = (s, usn) => CompleteTranscript(s, Wire.Read<Msg_c2sCompleteTranscript>(usn));
            handlers[EMsgID.EmsgID_c2s_HeartJump] = (s, usn) => { };
            // The online match (Match.cs).
            matches = new Matches(this, accounts);
            handlers[EMsgID.EmsgID_c2s_RequstMapping] = (s, usn) => matches.Request(s);
            handlers[EMsgID.EmsgID_c2s_RequstCancelMapping] = (s, usn) => matches.Leave(s, false);
            handlers[EMsgID.EmsgID_c2s_FighterPrepareFinish] = (s, usn) => matches.Prepared(s);
            handlers[EMsgID.EmsgID_c2s_LoadingResourceFinish] = (s, usn) => matches.Loaded(s);
            handlers[EMsgID.EmsgID_c2s_s2c_StartMove] = (s, usn) => matches.Relay(s, Wire.Read<Msg_c2s_s2c_StartMove>(usn));
            handlers[EMsgID.EmsgID_c2s_s2c_StopMove] = (s, usn) => matches.Stop(s, Wire.Read<Msg_c2s_s2c_StopMove>(usn));
            handlers[EMsgID.EmsgID_SynRoleNewLine] = (s, usn) => matches.Relay(s, Wire.Read<MsgSynNewLine>(usn));
            handlers[EMsgID.EmsgID_SynRoleRemoveLine] = (s, usn) => matches.Relay(s, new MsgSynRemoveLine());
            handlers[EMsgID.EmsgID_SynRoleClearLine] = (s, usn) => matches.Relay(s, new MsgSynClearLine());
            handlers[EMsgID.EmsgID_c2s_s2c_NpcIsRest] = (s, usn) => matches.Relay(s, Wire.Read<Msg_c2s_s2c_NpcIsRest>(usn));
            handlers[EMsgID.EmsgID_CalNewShape] = (s, usn) => matches.Claim(s, Wire.Read<MsgCalNewShape>(usn).Lines);
            handlers[EMsgID.EmsgID_c2s_ReleaseSkill] = (s, usn) => matches.ReleaseSkill(s, Wire.Read<Msg_c2s_ReleaseSkill>(usn).npcId);
            handlers[EMsgID.EmsgID_c2s_AddSkillEffect] = (s, usn) => matches.Hit(s, Wire.Read<Msg_c2s_AddSkillEffect>(usn).npcId);
            handlers[EMsgID.EmsgID_c2s_RemoveSkillEffect] = (s, usn) => { }; // a hit leaves nothing to take back
            handlers[EMsgID.EmsgID_c2s_IsWantReborn] = (s, usn) => matches.Reborn(s, Wire.Read<Msg_c2s_IsWantReborn>(usn).isReorn);
            handlers[EMsgID.EmsgID_c2s_s2c_CancelCombat] = (s, usn) => matches.Leave(s, true);
            // Friend challenges and the lists to pick from (Challenge.cs).
            challenges = new Challenges(this, matches);
            handlers[EMsgID.EmsgID_c2s_RequstOnlineFriends] = (s, usn) => challenges.OnlineFriends(s);
            handlers[EMsgID.EmsgID_c2s_RequstFreePlayerList] = (s, usn) => challenges.FreePlayers(s);
            handlers[EMsgID.EmsgID_c2s_RequstChallenge] = (s, usn) => challenges.Request(s, Wire.Read<Msg_c2s_RequstChallenge>(usn).target);
            handlers[EMsgID.EmsgID_c2s_s2c_ResponseChallenge] = (s, usn) => challenges.Response(s, Wire.Read<Msg_c2s_s2c_ResponseChallenge>(usn));
            handlers[EMsgID.EmsgID_c2s_RequstCancelChallenge] = (s, usn) => challenges.Cancel(s, Wire.Read<Msg_c2s_RequstCancelChallenge>(usn).challengeId);
            handlers[EMsgID.EmsgID_c2s_RequstChallengePrepareFinish] = (s, usn) => challenges.PrepareFinish(s, Wire.Read<Msg_c2s_RequstChallengePrepareFinish>(usn).challegeid);
        }

        static readonly string[] ConfigLines = ((TextAsset)Resources.Load("Config/GameConfig")).text.Split('\n');

        internal static float Param(string key)
        {
            foreach (string line in ConfigLines)
                if (line.StartsWith(key + "=")) return float.Parse(line.Substring(key.Length + 1).Split(' ')[0].Trim());
            return 0;
        }

        public static T Table<T>(string name) where T : ScriptableObject
        {
            T table = Resources.Load<T>("Data/" + name);
            table.GetType().GetMethod("Initialize").Invoke(table, null);
            return table;
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>Stops listening and drops every connection (the clients see the server close).</summary>
        public void Stop()
        {
            listener.Stop();
            lock (sessions)
            {
                foreach (Session s in sessions) s.Client.Close();
                sessions.Clear();
            }
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; } // listener stopped
                Session s = new Session { Client = client };
                lock (sessions) sessions.Add(s);
                new Thread(() => Serve(s)) { IsBackground = true }.Start();
            }
        }

        void Serve(Session s)
        {
            BinaryReader reader = new BinaryReader(s.Client.GetStream());
            try
            {
                while (true)
                {
                    uint len = reader.ReadUInt32();
                    uint id = reader.ReadUInt32();
                    reader.ReadUInt32();
                    reader.ReadUInt32();
                    MsgUsn usn = new MsgUsn(new BinaryReader(new MemoryStream(reader.ReadBytes((int)len - 16))));
                    Action<Session, MsgUsn> handler;
                    if (!handlers.TryGetValue((EMsgID)id, out handler))
                    {
                        Console.Error.WriteLine("game server: no handler for message " + id);
                        continue;
                    }
                    lock (accounts)
                    {
                        // A player who stays in past midnight: the day turns with the next message (the heartbeat comes every 4 s).
                        if (s.Account != null && s.Account.Role != null && CountLogin(s.Account.Role))
                        {
                            s.Send(new Msg_s2c_ResetAllPetFeed());
                            s.Send(new Msg_s2c_ResetDayTask());
                        }
                        handler(s, usn);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is EndOfStreamException) { }
            catch (Exception e) { Console.Error.WriteLine("game server: " + e); }
            lock (sessions) sessions.Remove(s);
            lock (accounts)
            {
                matches.Leave(s, false);
                challenges.Drop(s);
            }
            s.Client.Close();
        }

        void EnterGame(Session s, MsgUserEnterGame req)
        {
            s.Account = accounts.Get(req.userid);
            if (s.Account == null) { s.Client.Close(); return; }
            if (s.Account.Role == null)
            {
                s.Send(new Msg_s2c_CreateRole());
                return;
            }
            CountLogin(s.Account.Role);
            s.Send(s.Account.Role);
        }

        // A new role: the RoleTable row's gold, diamonds and level, its start pet and start items, and the welcome mail (EmailTable row 1).
        void CreateRole(Session s, Msg_c2s_CreateRole req)
        {
            RoleTemplate t = roleTable.Get(req.RoleTemId);
            if (s.Account == null || s.Account.Role != null || t == null) return;
            Msg_d2s_s2d_s2c_RoleInfo role = new Msg_d2s_s2d_s2c_RoleInfo
            {
                uid = nextUid++, RoldId = t.ID, NickName = req.NickName, Gold = t.Gold, Stone = t.Stone, Level = t.Level, Signature = ""
            };
            role.Pets.Add(NewPet(t.InitPetId));
            role.currPetuid = role.Pets[0].uid;
            role.QuickItem.AddRange(new long[5]); // five empty quick slots
            foreach (ShopTemplate shop in shopTable.Datas)
                if (shop.FreeCount > 0) role.FreeShopCount[shop.ID] = new FreeBuyCountCd();
            string[] items = t.InitItems.Split('|'), counts = t.InitItemsCount.Split('|');
            for (int i = 0; t.InitItems != "none" && i < items.Length; i++)
                role.Items.Add(new Struct_Item { uid = nextUid++, tempid = int.Parse(items[i]), count = int.Parse(counts[i]) });
            EmailTemplate welcome = emailTable.Get(1);
            role.Emails.Add(new Struct_Email { uid = nextUid++, emailType = (int)EMailMsgType.system, tempId = welcome.ID, name = welcome.Name,
                content = welcome.Content, createTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), canRead = true });
            foreach (TaskTemplate task in taskTable.Datas) role.Tasks.Add(new Struct_Task { TempId = task.ID });
            foreach (RoleSkillTemplate skill in roleSkillTable.Datas) role.RoleAtrr[skill.ID] = skill.Level; // role skill -> its level
            s.Account.Role = role;
            CountLogin(role);
            s.Send(role);
        }

        Struct_PetInfo NewPet(int petId)
        {
            PetTemplate p = petTable.Get(petId);
            Struct_PetInfo pet = new Struct_PetInfo
            {
                uid = nextUid++, petid = p.ID, level = p.Level, starLevel = p.StarLevel, hp = p.MinHp, mp = p.MinMp,
                movespeed = p.MinMoveSpeed, drawspeed = p.MinDrawSpeed, mpSpeed = p.MinMpSpeed
            };
            // SkillCount skills of PetSkillTable from the row of the pet's type on, at their lowest value.
            for (int i = 0; i < p.SkillCount; i++)
            {
                PetSkillTemplate skill = petSkillTable.Get(p.PetType + i);
                if (skill != null) pet.skills[skill.ID] = skill.MinValue;
            }
            return pet;
        }

        // One login a day counts (a player still in at midnight counts for the new day): the next day continues the run, a later day
        // starts it again; a new month restarts the month count. True when the day turned.
        bool CountLogin(Msg_d2s_s2d_s2c_RoleInfo role)
        {
            DateTime today = DateTime.Today.AddDays(DaysAhead), last;
            bool known = DateTime.TryParse(role.LastLoginTime, out last);
            if (known && last.Date == today) return false;
            foreach (FreeBuyCountCd free in role.FreeShopCount.Values) free.count = 0; // free draws are per day
            foreach (Struct_PetInfo pet in role.Pets) pet.FeedCount = 0; // and so are feeds
            foreach (Struct_Task task in role.Tasks) // and the daily tasks
                if (taskTable.Get(task.TempId).TaskMainType == (int)TaskTable.ETaskMainType.ETaskMainType_DayTask)
                    task.Process = task.IsComplete = task.IsGetAward = 0;
            if (known && last.Date == today.AddDays(-1)) role.ContinueLogin++;
            else { role.ContinueLogin = 1; role.ContinueloginAwardInfo.Clear(); }
            if (known && last.Year == today.Year && last.Month == today.Month) role.MonthTotalLogin++;
            else { role.MonthTotalLogin = 1; role.MonthTotalloginAwardInfo.Clear(); }
            role.LastLoginTime = today.ToString("yyyy-MM-dd");
            return true;
        }

        void Notice(Session s)
        {
            Msg_s2c_ResponseNotice ret = new Msg_s2c_ResponseNotice();
            for (int i = 0; i < Notices.Length; i++) ret.notices.Add(new Struct_Notice { id = i + 1, name = Notices[i][0], content = Notices[i][1] });
            s.Send(ret);
        }

        // Continuous-login days give gold (day x 100), monthly totals give diamonds (day); isget: reached and not yet taken.
        static Msg_s2c_ResponseLoginAward LoginAwards(Msg_d2s_s2d_s2c_RoleInfo role)
        {
            Msg_s2c_ResponseLoginAward ret = new Msg_s2c_ResponseLoginAward();
            foreach (int day in ContinueDays)
                ret.continueAwards.Add(new Struct_LoginAward { id = day, day_class = 0, name = "连续登录" + day + "天", gold = day * 100,
                    isget = day <= role.ContinueLogin && !role.ContinueloginAwardInfo.ContainsKey(day) });
            foreach (int day in MonthDays)
                ret.MonthTotalAwards.Add(new Struct_LoginAward { id = day, day_class = 1, name = "累计登录" + day + "天", stone = day,
                    isget = day <= role.MonthTotalLogin && !role.MonthTotalloginAwardInfo.ContainsKey(day) });
            ret.isGet = ret.continueAwards.Exists(a => a.isget) || ret.MonthTotalAwards.Exists(a => a.isget);
            return ret;
        }

        void GetLoginAward(Session s, Msg_c2s_RequstGetLoginAward req)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Msg_s2c_ResponseLoginAward awards = LoginAwards(role);
            Struct_LoginAward award = awards.continueAwards.Find(a => a.id == req.id && a.isget) ?? awards.MonthTotalAwards.Find(a => a.id == req.id && a.isget);
            if (award != null)
            {
                (award.day_class == 0 ? role.ContinueloginAwardInfo : role.MonthTotalloginAwardInfo)[award.id] = 1;
                role.Gold += award.gold;
                role.Stone += award.stone;
                if (award.gold != 0) s.Send(new Msg_s2c_UpdateGold { Gold = role.Gold });
                if (award.stone != 0) s.Send(new Msg_s2c_UpdateStone { Stone = role.Stone });
            }
            s.Send(new Msg_s2c_ResponseGetLoginAwardRet { id = req.id, isSuccess = award != null });
        }

        // Every role by honor, highest first (equal honor: the older account first).
        internal List<Struct_s2c_UserRankingInfo> Ranking()
        {
            List<Account> all = accounts.All().FindAll(a => a.Role != null);
            all.Sort((a, b) => a.Role.Honor != b.Role.Honor ? b.Role.Honor.CompareTo(a.Role.Honor) : a.Id.CompareTo(b.Id));
            return all.ConvertAll(a => new Struct_s2c_UserRankingInfo
            {
                userid = a.Id, roleid = a.Role.RoldId, honor = a.Role.Honor, level = a.Role.Level,
                ranking = all.IndexOf(a) + 1, nickName = a.Role.NickName, feedPetCount = a.Role.Pets.Count
            });
        }

        int RankOf(Account account)
        {
            return Ranking().FindIndex(r => r.userid == account.Id) + 1;
        }

        // The rows section_start..section_end (1-based, inclusive).
        void GlobalRanking(Session s, Msg_c2s_RequstGlobalRankingInfo req)
        {
            Msg_s2c_ResponseGolobalRankingInfo ret = new Msg_s2c_ResponseGolobalRankingInfo();
            ret.roleInfoList = Ranking().FindAll(r => r.ranking >= req.section_start && r.ranking <= req.section_end);
            s.Send(ret);
        }

        // The player and the friends asked for.
        void FriendRanking(Session s, Msg_c2s_RequstFriendRankingInfo req)
        {
            Msg_s2c_ResponseFriendRankingInfo ret = new Msg_s2c_ResponseFriendRankingInfo();
            ret.FriendRankingInfo = Ranking().FindAll(r => r.userid == s.Account.Id || req.FriendList.Contains(r.userid));
            s.Send(ret);
        }
    
        static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

        // Seconds left of a shop row's cooldown, counted from the player's last free draw of it.
        static uint CdLeft(Msg_d2s_s2d_s2c_RoleInfo role, ShopTemplate t)
        {
            long start, left = role.ShopItemCd.TryGetValue(t.ID, out start) ? start + t.Cd - Now : 0;
            return left > 0 ? (uint)left : 0;
        }

        Msg_s2c_ShopInfo ShopInfo(Msg_d2s_s2d_s2c_RoleInfo role)
        {
            Msg_s2c_ShopInfo ret = new Msg_s2c_ShopInfo { CurrTime = Now };
            List<StructShopItemInfo>[] tabs = { ret.Eggs, ret.Hots, ret.Gains, ret.Regains, ret.Golds, ret.Pays };
            foreach (ShopTemplate t in shopTable.Datas)
                tabs[t.ShowType].Add(new StructShopItemInfo { ShopId = t.ID, Price = t.Price, IsPutAway = t.IsPutAway == 1, Discount = t.Discount, CdTime = CdLeft(role, t) });
            return ret;
        }

        // Param 1 is a free draw; otherwise the row's price (times its discount) in gold or diamonds. Money rows are paid through Billing.
        void Buy(Session s, Msg_c2s_TryBuyItem req)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            ShopTemplate t = shopTable.Get(req.ShopId);
            int result = Take(s, role, t, req.Param);
            if (result == 0)
            {
                if (t.ShowType == (int)EShopShowType.BuyGold) AddGold(s, role, t.GiveCount);
                else Give(s, role, itemTable.Get(t.ItemId), Math.Max(1, t.EveryBuyCount), t.ShowType == (int)EShopShowType.Egg || t.IsBuyUse == 1);
                int count;
                role.ShopCount.TryGetValue(t.ID, out count);
                role.ShopCount[t.ID] = count + 1;
                s.Send(new Msg_s2c_UpdateAllBuyInfo { shopId = t.ID, count = count + 1 });
                Progress(s, role, TaskTable.ETaskConditionType.ETaskConditionType_BuyItem, 1);
            }
            s.Send(new Msg_s2c_BuyResult { ShopId = req.ShopId, BuyResult = result, UpdateCD = t == null ? 0 : CdLeft(role, t) });
        }

        // 0 paid, 1 not enough gold, 2 not enough diamonds, 3 not on sale or no free draw left.
        int Take(Session s, Msg_d2s_s2d_s2c_RoleInfo role, ShopTemplate t, int param)
        {
            if (t == null || t.IsPutAway != 1 || t.PriceType == (int)EPriceType.EPriceType_RMB) return 3;
            if (param == 1)
            {
                FreeBuyCountCd free;
                if (!role.FreeShopCount.TryGetValue(t.ID, out free) || free.count >= t.FreeCount || CdLeft(role, t) > 0) return 3;
                free.count++;
                free.Startcd = role.ShopItemCd[t.ID] = Now;
                s.Send(new Msg_s2c_UpdateFreeBuyInfo { shopId = t.ID, info = free });
                return 0;
            }
            int price = (int)(t.Price * t.Discount);
            if (t.PriceType == (int)EPriceType.EPriceType_Gold)
            {
                if (role.Gold < price) return 1;
                AddGold(s, role, -price);
            }
            else
            {
                if (role.Stone < price) return 2;
                AddStone(s, role, -price);
            }
            return 0;
        }

        static void AddGold(Session s, Msg_d2s_s2d_s2c_RoleInfo role, int gold)
        {
            role.Gold += gold;
            s.Send(new Msg_s2c_UpdateGold { Gold = role.Gold });
        }

        internal static void AddStone(Session s, Msg_d2s_s2d_s2c_RoleInfo role, int stone)
        {
            role.Stone += stone;
            s.Send(new Msg_s2c_UpdateStone { Stone = role.Stone });
        }

        // A bag item (main type 3) opened at once: a monster box (sub type 11) hatches BoxRandCount pets drawn from
        // BoxItems, a gold box (10) gives EffectValue gold, any other box its BoxItems x BoxItemCounts. Else it goes to the bag.
        void Give(Session s, Msg_d2s_s2d_s2c_RoleInfo role, ItemTemplate item, int count, bool open)
        {
            if (!open || item.ItemMainType != 3)
            {
                AddItem(s, role, item.ID, count);
                return;
            }
            string[] ids = item.BoxItems.Split('|'), counts = item.BoxItemCounts.Split('|');
            if (item.ItemSubType == 11)
            {
                Msg_s2c_s2d_CreatePet pets = new Msg_s2c_s2d_CreatePet();
                for (int i = 0; i < Math.Max(1, item.BoxRandCount) * count; i++) pets.pets.Add(NewPet(int.Parse(ids[random.Next(ids.Length)])));
                role.Pets.AddRange(pets.pets);
                s.Send(pets);
                return;
            }
            Msg_s2c_ShowBoxItems box = new Msg_s2c_ShowBoxItems();
            if (item.ItemSubType == 10) AddGold(s, role, box.Gold = (int)item.EffectValue * count);
            else
                for (int i = 0; item.BoxItems != "none" && i < ids.Length; i++)
                {
                    box.items[int.Parse(ids[i])] = int.Parse(counts[i]) * count;
                    AddItem(s, role, int.Parse(ids[i]), int.Parse(counts[i]) * count);
                }
            s.Send(box);
        }

        // One bag entry a template: a new uid the first time, a higher count after.
        void AddItem(Session s, Msg_d2s_s2d_s2c_RoleInfo role, int tempId, int count)
        {
            Struct_Item item = role.Items.Find(i => i.tempid == tempId);
            if (item == null)
            {
                role.Items.Add(item = new Struct_Item { uid = nextUid++, tempid = tempId, count = count });
                s.Send(new Msg_s2c_AddItem { itemUid = item.uid, itemTempId = tempId, itemCount = count });
                return;
            }
            item.count += count;
            s.Send(new Msg_s2c_UpdateItemCount { itemUid = item.uid, itemTempId = tempId, itemCount = item.count });
        }

        // ret 1 no such code, 2 taken now, 3 taken before.
        void GiftBag(Session s, MsgPlatformGiftBag req)
        {
            object[] gift;
            MsgPlatformGiftBagRetToClient ret = new MsgPlatformGiftBagRetToClient { ret = 1 };
            if (GiftCodes.TryGetValue(req.cdKey, out gift))
            {
                ret.ret = giftsTaken.Add(s.Account.Id + "/" + req.cdKey) ? 2 : 3;
                ret.giftName = (string)gift[0];
                ret.awardDescription = (string)gift[1];
                if (ret.ret == 2)
                {
                    AddGold(s, s.Account.Role, ret.addGlod = (int)gift[2]);
                    AddStone(s, s.Account.Role, ret.addStone = (int)gift[3]);
                }
            }
            s.Send(ret);
        }

        // Credits the diamonds of the player's orders that the payment service marked paid, once each.
        void PayOk(Session s)
        {
            Msg_s2c_PaySuccess ret = new Msg_s2c_PaySuccess();
            foreach (Billing.Order order in Billing.TakePaid(s.Account.Id))
            {
                ShopTemplate t = shopTable.Get(order.ShopId);
                AddStone(s, s.Account.Role, t.GiveCount);
                ret.payNeedOkInfo[t.ID] = t.GiveCount.ToString();
            }
            s.Send(ret);
        }
    
        // Takes count of the item with this uid; false when there are not enough.
        bool TakeItem(Session s, Msg_d2s_s2d_s2c_RoleInfo role, long uid, int count)
        {
            Struct_Item item = role.Items.Find(i => i.uid == uid);
            if (item == null || item.count < count) return false;
            item.count -= count;
            if (item.count > 0) s.Send(new Msg_s2c_UpdateItemCount { itemUid = uid, itemTempId = item.tempid, itemCount = item.count });
            else
            {
                role.Items.Remove(item);
                s.Send(new Msg_s2c_RemoveItem { itemUId = uid });
            }
            return true;
        }

        static long Ticks { get { return DateTime.Now.Ticks; } } // the clock PetInfo.LastFeedTime is read with

        // A feed: off cooldown, under the day's count, the two materials (PetTemplate.FeedMaterialCount each) and the
        // PetResolveTable row's FeedGold; the materials' EffectValue is the exp, which levels the pet up to its star's cap.
        // A friend's pet gets the feed and a visit record of who fed it with what, sent to the owner if in the game. Ret 1 fed, 0 refused.
        void FeedPet(Session s, Msg_c2s_RequstFeedPet req)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Account owner = req.targetid == s.Account.Id ? s.Account : accounts.Get(req.targetid);
            Struct_PetInfo pet = owner == null || owner.Role == null ? null : owner.Role.Pets.Find(p => p.uid == req.petinstanceid);
            Msg_s2c_ResponseFeedPetRet ret = new Msg_s2c_ResponseFeedPetRet { IsSelf = owner == s.Account, TargetUserid = req.targetid, PetUid = req.petinstanceid };
            PetTemplate t = pet == null ? null : petTable.Get(pet.petid);
            PetResolveTemplate cost = pet == null ? null : petResolveTable.Get(ToolsBasic.GetTemplateId(pet.level, pet.starLevel));
            string[] counts = t == null ? null : t.FeedMaterialCount.Split(',');
            List<Struct_Item> items = req.items.ConvertAll(uid => role.Items.Find(i => i.uid == uid));
            bool can = pet != null && cost != null && req.items.Count == counts.Length && pet.FeedCount < t.DayFeedCount
                && ToolsBasic.GetCDSecondRemain(pet.LastFeedTime, t.DayFeedCd) == 0 && role.Gold >= cost.FeedGold;
            for (int i = 0; can && i < items.Count; i++) // both slots may take from one stack
                can = items[i] != null && items[i].count >= counts.Where((c, j) => req.items[j] == req.items[i]).Sum(int.Parse);
            if (can)
            {
                int exp = 0;
                Dictionary<int, int> used = new Dictionary<int, int>(); // material -> count
                for (int i = 0; i < items.Count; i++)
                {
                    int count;
                    used.TryGetValue(items[i].tempid, out count);
                    used[items[i].tempid] = count + int.Parse(counts[i]);
                    exp += (int)itemTable.Get(items[i].tempid).EffectValue;
                    TakeItem(s, role, items[i].uid, int.Parse(counts[i]));
                }
                AddGold(s, role, -cost.FeedGold);
                int maxLevel = petStarTable.Get(pet.starLevel).MaxLevel;
                for (pet.exp += exp; pet.level < maxLevel && pet.exp >= Formula.MaxLevelExp(pet.level); pet.level++) pet.exp -= Formula.MaxLevelExp(pet.level);
                pet.FeedCount++;
                pet.LastFeedTime = Ticks;
                if (owner != s.Account)
                {
                    Struct_VisitRecord record = new Struct_VisitRecord { uid = nextUid++, sourcUserid = s.Account.Id, nickName = role.NickName, petName = t.Name,
                        time = Ticks, gold = cost.FeedGold, exp = exp, items = used };
                    owner.Role.visitRecords.Add(record);
                    Session online = Online(owner.Id);
                    if (online != null) online.Send(new Msg_s2c_AddVisitRecord { recordinfo = record });
                }
                ret.Ret = 1;
                Progress(s, role, TaskTable.ETaskConditionType.ETaskConditionType_FeedPet, 1);
            }
            if (pet != null)
            {
                ret.PetLevel = pet.level;
                ret.PetExp = pet.exp;
                ret.lastfeedTime = pet.LastFeedTime;
                ret.dayFeedCount = pet.FeedCount;
            }
            s.Send(ret);
        }

        // At its star's level cap: the PetStarUpTable row's materials (by the pet type and star) and the PetStarTable row's gold.
        void StarUp(Session s, long petUid)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Struct_PetInfo pet = role.Pets.Find(p => p.uid == petUid);
            Msg_s2c_ResponseStarUpRet ret = new Msg_s2c_ResponseStarUpRet { PetUid = petUid };
            PetTemplate t = pet == null ? null : petTable.Get(pet.petid);
            PetStarUpTemplate up = t == null ? null : petStarUpTable.Get((t.PetType << 16) + pet.starLevel);
            int gold = pet == null ? 0 : petStarTable.Get(pet.starLevel).UpStarGold;
            bool can = up != null && pet.starLevel < t.MaxStarLevel && pet.level >= petStarTable.Get(pet.starLevel).MaxLevel && role.Gold >= gold;
            string[] ids = can ? up.UpStarMaterial.Split(',') : new string[0], counts = can ? up.UpStarMaterialCount.Split(',') : null;
            for (int i = 0; i < ids.Length; i++)
            {
                Struct_Item item = role.Items.Find(it => it.tempid == int.Parse(ids[i]));
                can &= item != null && item.count >= int.Parse(counts[i]);
            }
            if (can)
            {
                for (int i = 0; i < ids.Length; i++) TakeItem(s, role, role.Items.Find(it => it.tempid == int.Parse(ids[i])).uid, int.Parse(counts[i]));
                AddGold(s, role, -gold);
                pet.starLevel++;
                ret.Ret = 1;
            }
            ret.StarLevel = pet == null ? 0 : pet.starLevel;
            s.Send(ret);
        }

        // Ends the feed cooldown for Formula's diamonds (the minutes left over the config's TimePrice, plus one). ret 1 cleared.
        void ClearFeedCd(Session s, Msg_c2s_ClearPetFeedCd req)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Account owner = req.targetid == s.Account.Id ? s.Account : accounts.Get(req.targetid);
            Struct_PetInfo pet = owner == null || owner.Role == null ? null : owner.Role.Pets.Find(p => p.uid == req.petUid);
            Msg_s2c_ClearPetFeedCdRet ret = new Msg_s2c_ClearPetFeedCdRet { isSelf = owner == s.Account, targetid = req.targetid, petUid = req.petUid };
            uint left = pet == null ? 0 : ToolsBasic.GetCDSecondRemain(pet.LastFeedTime, petTable.Get(pet.petid).DayFeedCd);
            int price = (int)(left / 60f / timePrice + 1f);
            if (left > 0 && role.Stone >= price)
            {
                AddStone(s, role, -price);
                pet.LastFeedTime = 0;
                ret.ret = 1;
            }
            s.Send(ret);
        }

        void ChangePet(Session s, long petUid)
        {
            if (!s.Account.Role.Pets.Exists(p => p.uid == petUid)) return;
            s.Account.Role.currPetuid = petUid;
            s.Send(new Msg_s2c_Change_Pet { petuid = petUid });
        }

        // Resolving gives the PetResolveTable row's (by level and star) ResolveMaterialCount of the pet's first feed
        // material at its star; selling gives the PetStarTable row's SellStone. The battle pet stays.
        void RemovePets(Session s, List<long> petUids, bool sell)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            List<Struct_PetInfo> pets = role.Pets.FindAll(p => petUids.Contains(p.uid) && p.uid != role.currPetuid && (sell || Material(p) != null));
            foreach (Struct_PetInfo pet in pets)
            {
                role.Pets.Remove(pet);
                if (sell) AddStone(s, role, petStarTable.Get(pet.starLevel).SellStone);
                else AddItem(s, role, Material(pet).ID, int.Parse(petResolveTable.Get(ToolsBasic.GetTemplateId(pet.level, pet.starLevel)).ResolveMaterialCount));
            }
            List<long> gone = pets.ConvertAll(p => p.uid);
            s.Send(new Msg_s2c_RemovePet { petuids = gone });
            if (sell) s.Send(new Msg_s2c_ResponseSellPetRet { PetUIds = gone });
            else s.Send(new Msg_s2c_ResponseResolveRet { petUIds = gone });
        }

        // What resolving the pet gives: its first feed material at the pet's star (none above the materials' stars).
        ItemTemplate Material(Struct_PetInfo pet)
        {
            int material = int.Parse(petTable.Get(pet.petid).FeedMaterial.Split(',')[0]);
            return Array.Find(itemTable.Datas, i => i.ItemMainType == 1 && i.ItemSubType == material && i.StarLevel == pet.starLevel);
        }

        // Thanks a visitor with the config's gold (type 0) or diamonds (1). Ret 2 thanked, 0 short of gold, 1 short of diamonds.
        void Thank(Session s, Msg_c2s_ThankFriend req)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Msg_s2c_ThankFriendRet ret = new Msg_s2c_ThankFriendRet { visitRecordUid = req.visitRecordUid, Ret = req.thankType };
            if (req.thankType == 0 && role.Gold >= thankGold) { AddGold(s, role, -(int)thankGold); ret.Ret = 2; }
            if (req.thankType == 1 && role.Stone >= thankDiamond) { AddStone(s, role, -(int)thankDiamond); ret.Ret = 2; }
            s.Send(ret);
        }

        void RemoveVisitRecord(Session s, long uid)
        {
            s.Account.Role.visitRecords.RemoveAll(r => r.uid == uid);
            s.Send(new Msg_s2c_RemoveVisitRecord { uids = new List<long> { uid } });
        }
    
        // The role's tasks of this condition go on by value (or to value when set); reaching the condition's value completes them.
        void Progress(Session s, Msg_d2s_s2d_s2c_RoleInfo role, TaskTable.ETaskConditionType condition, int value, bool set = false)
        {
            foreach (Struct_Task task in role.Tasks)
            {
                TaskTemplate t = taskTable.Get(task.TempId);
                if (t.TaskCondition != (int)condition || task.IsComplete == 1) continue;
                task.Process = set ? value : task.Process + value;
                if (task.Process >= t.TaskConditionValue)
                {
                    task.IsComplete = 1;
                    s.Send(new Msg_s2c_CompleteTask { TaskTempID = task.TempId });
                }
                else s.Send(new Msg_s2c_UpdateDayTaskProccess { TaskTempID = task.TempId, TaskProccess = task.Process });
            }
        }

        // A completed task's award, once: gold, diamonds, exp, honor or the item (AwardRandIds, AwardValue of it). GetTaskRet 1 taken.
        void TaskAward(Session s, int tempId)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Struct_Task task = role.Tasks.Find(t => t.TempId == tempId);
            TaskTemplate t = taskTable.Get(tempId);
            bool can = task != null && task.IsComplete == 1 && task.IsGetAward == 0;
            if (can)
            {
                task.IsGetAward = 1;
                Award(s, role, (EAwardType)t.AwardType, t.AwardValue, t.AwardType == (int)EAwardType.EAwardType_Item ? int.Parse(t.AwardRandIds.Split('|')[0]) : 0);
            }
            s.Send(new Msg_s2c_GetTaskAwardRet { TaskTempID = tempId, GetTaskRet = can ? 1 : 0 });
        }

        void Award(Session s, Msg_d2s_s2d_s2c_RoleInfo role, EAwardType type, int value, int itemId)
        {
            switch (type)
            {
                case EAwardType.EAwardType_Gold: AddGold(s, role, value); break;
                case EAwardType.EAwardType_Stone: AddStone(s, role, value); break;
                case EAwardType.EAwardType_Exp: AddExp(s, role, value); break;
                case EAwardType.EAwardType_Honor: s.Send(new Msg_s2c_UpdateHonor { Honor = role.Honor += value }); break;
                case EAwardType.EAwardType_Item: AddItem(s, role, itemId, value); break;
            }
        }

        // Exp past the RoleLevelTable row's Exp is the next level's.
        void AddExp(Session s, Msg_d2s_s2d_s2c_RoleInfo role, int exp)
        {
            int level = role.Level;
            role.CurrExp += exp;
            for (RoleLevelTemplate t = roleLevelTable.Get(role.Level); t != null && role.CurrExp >= t.Exp && roleLevelTable.Get(role.Level + 1) != null; t = roleLevelTable.Get(role.Level))
            {
                role.CurrExp -= t.Exp;
                role.Level++;
            }
            if (role.Level != level) s.Send(new Msg_s2c_UpdateLevel { Level = role.Level });
            s.Send(new Msg_s2c_UpdateExp { Exp = role.CurrExp });
        }

        // A passed level (the client's report): the rewards NativeFighter showed, worked out again from the report with
        // the battle pet's hp (the AI opponent has 300 more).
        void CompleteTranscript(Session s, Msg_c2sCompleteTranscript msg)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Struct_PetInfo pet = role.Pets.Find(p => p.uid == role.currPetuid);
            if (pet != null) Credit(s, msg, pet.hp, pet.hp + 300);
        }

        // Credits a passed level or a won match from its report with NativeFighter's scoring, the config's reward params
        // and the EvaluateTable: exp, gold, honor, the row's random items and the level task's award when the report meets
        // it. Returns what was credited (nothing for a loss) as the result screen shows it.
        internal Msg_s2c_Account Credit(Session s, Msg_c2sCompleteTranscript msg, float selfMaxHp, float otherMaxHp)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Msg_s2c_Account ret = new Msg_s2c_Account { LevelStar = 1 };
            LevelTemplate level = levelTable.Get(msg.LevelId);
            float score = NativeFighter.Score(msg, selfMaxHp);
            EvaluateTemplate e = NativeFighter.GetEvaluate(evaluateTable, (int)score);
            if (!msg.isSuccess || level == null || e == null) return ret;
            ret.LevelStar = NativeFighter.StarOfEvaluate(e.Name);
            ret.Honor = NativeFighter.Reward(score, Param("HonorOne"), Param("HonorTwo"), e.HonorParam);
            AddExp(s, role, ret.Exp = NativeFighter.Reward(score, Param("ExpOne"), Param("ExpTwo"), e.ExpParam));
            AddGold(s, role, ret.GoldTotal = NativeFighter.Reward(score, Param("GoldOne"), Param("GoldTwo"), e.GoldParam));
            s.Send(new Msg_s2c_UpdateHonor { Honor = role.Honor += ret.Honor });
            List<int> ids = GameGlobal.StringToInts(e.ItemIds);
            for (int i = 0; i < e.ItemRandCount && ids.Count > 0; i++)
            {
                int id = ids[random.Next(ids.Count)], count;
                AddItem(s, role, id, 1);
                ret.Items.TryGetValue(id, out count);
                ret.Items[id] = count + 1;
            }
            LevelTaskTemplate task = levelTaskTable.Get(level.taskId);
            if (!NativeFighter.IsTaskFinished(task, msg, score, ret.Honor, selfMaxHp, otherMaxHp)) return ret;
            ret.IsFinishTask = true;
            Award(s, role, (EAwardType)task.AwardType, task.AwardValue, task.AwardRandIds);
            switch ((EAwardType)task.AwardType)
            {
                case EAwardType.EAwardType_Gold: ret.GoldTotal += task.AwardValue; break;
                case EAwardType.EAwardType_Stone: ret.StoneTotal += task.AwardValue; break;
                case EAwardType.EAwardType_Exp: ret.Exp += task.AwardValue; break;
                case EAwardType.EAwardType_Honor: ret.Honor += task.AwardValue; break;
            }
            return ret;
        }

        internal Session Online(uint userId)
        {
            lock (sessions) return sessions.Find(x => x.Account != null && x.Account.Id == userId);
        }

        // Both become friends, within the friend limit of the asker's level (RoleLevelTable); the other gets a friend mail.
        void AddFriend(Session s, uint target)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Account other = accounts.Get(target);
            bool can = other != null && other.Role != null && other != s.Account && !role.Friends.Contains(target)
                && role.Friends.Count < roleLevelTable.Get(role.Level).FriendCount;
            if (can)
            {
                role.Friends.Add(target);
                if (!other.Role.Friends.Contains(s.Account.Id)) other.Role.Friends.Add(s.Account.Id);
                EmailTemplate t = emailTable.Get(2);
                Struct_Email mail = new Struct_Email { uid = nextUid++, emailType = (int)EMailMsgType.friend, tempId = t.ID, name = role.NickName,
                    content = role.NickName + t.Content, createTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                other.Role.Emails.Add(mail);
                Session online = Online(target);
                if (online != null) online.Send(new Msg_s2c_AddEmail { email = mail });
                Progress(s, role, TaskTable.ETaskConditionType.ETaskConditionType_HaveFriend, role.Friends.Count, true);
            }
            s.Send(new Msg_s2c_ResponseAddFriendRet { addFriendRet = can ? 1 : 0 });
        }

        // By id (SearchType 0) or else by nickname.
        void Search(Session s, Msg_c2s_SearchPalyer req)
        {
            Msg_s2c_SearchPlayerRet ret = new Msg_s2c_SearchPlayerRet();
            ret.userInfos = Ranking().FindAll(r => req.SearchType == 0 ? r.userid == req.UserId : r.nickName == req.NickName);
            s.Send(ret);
        }

        void FriendInfo(Session s, uint target)
        {
            Account other = accounts.Get(target);
            if (other == null || other.Role == null) return;
            s.Send(new Msg_s2c_ResponseFriendInfo
            {
                userid = target, roleid = other.Role.RoldId, nickName = other.Role.NickName, level = other.Role.Level, friendCount = other.Role.Friends.Count,
                threeStarPetCount = other.Role.Pets.FindAll(p => p.starLevel >= 3).Count, ranking = RankOf(other), signature = other.Role.Signature
            });
        }

        // RemoveFriendRet 1 removed (from both lists), 0 not a friend.
        void RemoveFriend(Session s, uint target)
        {
            bool was = s.Account.Role.Friends.Remove(target);
            Account other = accounts.Get(target);
            if (was && other != null) other.Role.Friends.Remove(s.Account.Id);
            s.Send(new Msg_s2c_ResponseRemoveFriend { RemoveFriendRet = was ? 1 : 0 });
        }

        void FriendPets(Session s, uint target)
        {
            Account other = accounts.Get(target);
            if (other == null || other.Role == null) return;
            s.Send(new Msg_s2c_ResponseFeedPetList { targetId = target, pets = other.Role.Pets });
        }

        // Reading takes the attachment of the mail's EmailTable row (gold, diamonds, item) once.
        void ReadEmail(Session s, long uid)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Struct_Email mail = role.Emails.Find(m => m.uid == uid);
            if (mail == null) return;
            EmailTemplate t = emailTable.Get(mail.tempId);
            if (mail.canRead && t != null)
            {
                if (t.Glod != 0) AddGold(s, role, t.Glod);
                if (t.Stone != 0) AddStone(s, role, t.Stone);
                if (t.ItemId != 0) AddItem(s, role, t.ItemId, t.ItemCount);
            }
            mail.canRead = false;
            mail.IsRead = 1;
            s.Send(new Msg_s2c_ReadEmail { uid = uid, isRead = 1 });
        }

        void RemoveEmail(Session s, long uid)
        {
            s.Account.Role.Emails.RemoveAll(m => m.uid == uid);
            s.Send(new Msg_s2c_RemoveEmail { uids = new List<long> { uid } });
        }

        // A world line goes to every player in the game (and into the cache of the last 20); a private one to its receiver and back to the sender (whose screen shows what the server relayed), an in-match one to the opponent.
        void Chat(Session s, Struct_Chat chat)
        {
            chat.SendUserId = s.Account.Id;
            chat.SendNickName = s.Account.Role.NickName;
            chat.Time = DateTime.Now.Ticks;
            List<Session> to;
            lock (sessions) to = sessions.FindAll(x => x.Account != null && x.Account.Role != null
                && (chat.MsgType == (int)EChatMsgType.EChatMsgType_World || x.Account.Id == chat.RecvUserId
                    || (x == s && chat.MsgType == (int)EChatMsgType.EChatMsgType_Private)));
            if (chat.MsgType == (int)EChatMsgType.EChatMsgType_World)
            {
                worldChat.Add(chat);
                if (worldChat.Count > 20) worldChat.RemoveAt(0);
            }
            foreach (Session x in to) x.Send(new Msg_c2s_s2c_Chat { NormalChat = chat });
        }
    
        // A role skill (RoleSkillTable id) one level up, below its MaxLevel, for the RoleSkillLevelTable row's LevelUpGold
        // (key: skill type << 16 + level). Result 1 upgraded, 0 refused.
        void RoleSkillUp(Session s, int skillId)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            RoleSkillTemplate t = roleSkillTable.Get(skillId);
            int level = 0;
            bool can = t != null && role.RoleAtrr.TryGetValue(skillId, out level) && level < t.MaxLevel;
            int gold = can ? roleSkillLevelTable.Get((t.SkillType << 16) + level).LevelUpGold : 0;
            Msg_s2c_ResponseIntensifyRoleSkillRet ret = new Msg_s2c_ResponseIntensifyRoleSkillRet { SkillId = skillId };
            if (can && role.Gold >= gold)
            {
                AddGold(s, role, -gold);
                ret.SkillLevel = role.RoleAtrr[skillId] = level + 1;
                ret.Result = 1;
                Progress(s, role, TaskTable.ETaskConditionType.ETaskConditionType_RoleIntensify, 1);
            }
            s.Send(ret);
        }
    
        // One of the item is spent (UseRet 0); with none left, 2 (ECommaonMsgTyoe).
        void UseItem(Session s, long uid, bool isQuick, int quickIndex)
        {
            Struct_Item item = s.Account.Role.Items.Find(i => i.uid == uid);
            bool used = TakeItem(s, s.Account.Role, uid, 1);
            s.Send(new Msg_s2c_UseItemRet { itemUid = uid, isQuickItem = isQuick, quickIndex = quickIndex,
                UseRet = (int)(used ? ECommaonMsgTyoe.ECT_UseSucceed : ECommaonMsgTyoe.ECT_ExpendLimit) });
            if (used) matches.UseItem(s, itemTable.Get(item.tempid)); // in a match the item takes effect there
        }
    }
}
