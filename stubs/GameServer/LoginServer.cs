// Stand-in for the game's servers (plain stand-in, not the real server): the HTTP login server.
// One binary message per POST body, one reply message per response body (LoginMsgLoop.SubmitRecord).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.IO;
using System.Net;
using System.Threading;
using Development.Network;
using MsgDefine;

namespace GameServer
{
    public class LoginServer
    {
        readonly Accounts accounts;
        readonly Billing billing;
        readonly ShopTable shopTable = GameTcpServer.Table<ShopTable>("ShopTable");
        readonly int tcpPort;
        public readonly List<string> Suggestions = new List<string>(); // the players' suggestions (UISuggest's form), newest last
        readonly HttpListener listener = new HttpListener();
        // request id -> handler returning the reply; ids are those LoginMsgLoop sends
        readonly Dictionary<EMsgID, Func<MsgUsn, MsgBase>> handlers = new Dictionary<EMsgID, Func<MsgUsn, MsgBase>>();

        public LoginServer(Accounts accounts, Billing billing, int httpPort, int tcpPort)
        {
            this.accounts = accounts;
            this.billing = billing;
            this.tcpPort = tcpPort;
            listener.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            handlers[EMsgID.EmsgID_c2s_ClientRegions] = usn => RegionList(Wire.Read<Msg_c2s_ClientRegions>(usn));
            handlers[EMsgID.EmsgID_NewUserRegister] = usn => NewUser(Wire.Read<MsgNewUserRegister>(usn));
            handlers[EMsgID.EmsgID_UserRegister] = usn => Register(Wire.Read<MsgUserRegister>(usn));
            handlers[EMsgID.EmsgID_UserLogin] = usn => Login(Wire.Read<MsgUserLogin>(usn));
            handlers[EMsgID.EmsgID_c2s_BindEmail] = usn => BindEmail(Wire.Read<Msg_c2s_BindEmail>(usn));
            handlers[EMsgID.EmsgID_PlatformLogion] = usn => PlatformLogin(Wire.Read<MsgPlatformLogion>(usn));
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; } // listener closed
                byte[] reply = new byte[0];
                try
                {
                    MemoryStream body = new MemoryStream();
                    ctx.Request.InputStream.CopyTo(body);
                    string path = ctx.Request.Url.AbsolutePath;
                    reply = path == "/order" ? Order(Encoding.UTF8.GetString(body.ToArray()))
                        : path == "/suggest" ? Suggest(Encoding.UTF8.GetString(body.ToArray()))
                        : path == "/pay" ? Encoding.UTF8.GetBytes(billing.IsPaid(Encoding.UTF8.GetString(body.ToArray())) ? "paid" : "unpaid")
                        : Handle(body.ToArray());
                }
                catch (Exception e) { Console.Error.WriteLine("login server: " + e); }
                ctx.Response.ContentLength64 = reply.Length;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        }

        // The payment order (BuyStone.Onbuy): form itemId (the shop row) and identityid "region-roleUid-userId";
        // the JSON reply has quoted values, as JsonForNet reads them.
        byte[] Order(string form)
        {
            NameValueCollection fields = HttpUtility.ParseQueryString(form);
            ShopTemplate row = shopTable.Get(int.Parse(fields["itemId"]));
            string[] identity = fields["identityid"].Split('-');
            Billing.Order order = billing.Create(uint.Parse(identity[identity.Length - 1]), row.ID);
            return Encoding.UTF8.GetBytes("{\"status\":\"0\",\"orderid\":\"" + order.Id + "\",\"price\":\"" + row.Price / 100 + "\"}");
        }

        byte[] Suggest(string form)
        {
            NameValueCollection fields = HttpUtility.ParseQueryString(form);
            lock (Suggestions) Suggestions.Add(fields["report.username"] + ": " + fields["report.content"]);
            return Encoding.UTF8.GetBytes("ok");
        }

        /// <summary>The reply bytes for one request message; empty when its id has no handler.</summary>
        public byte[] Handle(byte[] request)
        {
            MsgStruct ms = NetWorkHelper.GetMsgStruct(request, 0);
            Func<MsgUsn, MsgBase> handler;
            if (ms == null || !handlers.TryGetValue((EMsgID)ms.msgID, out handler))
            {
                Console.Error.WriteLine("login server: no handler for message " + (ms == null ? "(bad length)" : ms.msgID.ToString()));
                return new byte[0];
            }
            lock (accounts)
            {
                return Wire.Encode(handler(new MsgUsn(ms.msgBody)));
            }
        }

        // Sent under EmsgID_UserRegionList (201), where LoginMsgLoop reads it. serverState: 1 recommended
        // (User.setRecommendRegion picks the first such region), 2 hot, 3 maintenance.
        MsgBase RegionList(Msg_c2s_ClientRegions req)
        {
            MsgRegionList ret = new MsgRegionList();
            ret.regionlist.Add(Region(1, "本地一区", 1));
            ret.regionlist.Add(Region(2, "本地二区", 2));
            ret.regionlist.Add(Region(3, "本地三区", 3));
            return ret;
        }

        MsgRegionInfoToClient Region(int id, string name, int state)
        {
            return new MsgRegionInfoToClient { id = id, regionName = name, serverState = state,
                serverIp1 = "127.0.0.1", serverPort1 = tcpPort, serverIp2 = "127.0.0.1", serverPort2 = tcpPort };
        }

        MsgBase NewUser(MsgNewUserRegister req)
        {
            string password;
            Account a = accounts.AddGuest(out password);
            a.Platform = req.platform;
            a.PromotionPlatform = req.promotionPlatform;
            a.PlatformId = req.promotionId;
            return new MsgNewUserInfo { userName = a.Name, password = password };
        }

        MsgBase Register(MsgUserRegister req)
        {
            Account a = accounts.Add(req.userName, req.password);
            if (a != null)
            {
                a.Platform = req.platform;
                a.PromotionPlatform = req.promotionPlatform;
                a.PlatformId = req.paltformId;
                a.Sex = req.sex;
                a.Email = req.email;
            }
            return new MsgUserRegisterRet { IsSuccess = a != null };
        }

        // longinRet: 0 no such user, 1 wrong password, 2 ok
        MsgBase Login(MsgUserLogin req)
        {
            Account a = accounts.Find(req.userName);
            MsgUserLoginRet ret = new MsgUserLoginRet();
            ret.longinRet = a == null ? 0 : a.PasswordMd5 != req.password ? 1 : 2;
            if (ret.longinRet == 2)
            {
                ret.userid = a.Id;
                ret.userName = a.Name;
            }
            return ret;
        }

        // Binds when the name and MD5 password match an account.
        MsgBase BindEmail(Msg_c2s_BindEmail req)
        {
            Account a = accounts.Find(req.userName);
            bool ok = a != null && a.PasswordMd5 == req.passwrod;
            if (ok) a.Email = req.email;
            return new Msg_s2c_BindEmail { isBindSuccess = ok };
        }

        // longinRet: 0 no account has this platform user id (the client then registers one with it), 2 ok
        MsgBase PlatformLogin(MsgPlatformLogion req)
        {
            Account a = accounts.FindByPlatformId(req.promotionPlatform, req.platformId);
            MsgPlatformLogionRet ret = new MsgPlatformLogionRet { platform = req.platform, promotionPlatform = req.promotionPlatform };
            if (a != null)
            {
                ret.longinRet = 2;
                ret.userid = (int)a.Id;
                ret.userName = a.Name;
                ret.sex = a.Sex;
            }
            return ret;
        }
    }
}
