// Stand-in for the game's servers (plain stand-in, not the real server): friend challenges and the lists to pick an
// opponent from. A challenge goes to the target's session; the target's answer goes back to the challenger; an
// accepted challenge is paired as a match (Matches.Pair) once both have pressed start on the prepare screen.
// challengeRet of Msg_s2c_ResponseCanChallenge: 1 asked, 0 the target is not online, 2 it is busy (in a match, the
// match queue or another challenge) or is the asker.
using System;
using System.Collections.Generic;
using MsgDefine;
using Session = GameServer.GameTcpServer.Session;

namespace GameServer
{
    public class Challenges
    {
        class Challenge
        {
            public uint Id;
            public Session From, To;
            public bool Accepted, FromReady, ToReady;
            public Session Other(Session s) { return s == From ? To : From; }
        }

        const int FreePlayerCount = 10; // the most idle players one list holds
        readonly GameTcpServer server;
        readonly Matches matches;
        readonly List<Challenge> challenges = new List<Challenge>();
        readonly Random random = new Random();
        uint nextId = 1;

        public Challenges(GameTcpServer server, Matches matches)
        {
            this.server = server;
            this.matches = matches;
        }

        Challenge Of(Session s)
        {
            return challenges.Find(c => c.From == s || c.To == s);
        }

        bool Idle(Session s)
        {
            return s.Account != null && s.Account.Role != null && !matches.Busy(s) && Of(s) == null;
        }

        // Msg_c2s_RequstOnlineFriends: the player's friends who list the player too, are online and not in a match.
        public void OnlineFriends(Session s)
        {
            List<uint> friends = s.Account.Role.Friends;
            Msg_s2c_ResponseOnlineFriends ret = new Msg_s2c_ResponseOnlineFriends();
            ret.FriendsList = server.Ranking().FindAll(r =>
            {
                Session f = friends.Contains(r.userid) ? server.Online(r.userid) : null;
                return f != null && f.Account.Role.Friends.Contains(s.Account.Id) && !matches.Busy(f);
            });
            s.Send(ret);
        }

        // Msg_c2s_RequstFreePlayerList: up to ten idle online players other than the asker, picked at random.
        public void FreePlayers(Session s)
        {
            List<Struct_s2c_UserRankingInfo> idle = server.Ranking().FindAll(r =>
            {
                Session p = r.userid == s.Account.Id ? null : server.Online(r.userid);
                return p != null && Idle(p);
            });
            Msg_s2c_ResponseFreePlayerList ret = new Msg_s2c_ResponseFreePlayerList();
            while (idle.Count > 0 && ret.list.Count < FreePlayerCount)
            {
                int i = random.Next(idle.Count);
                ret.list.Add(idle[i]);
                idle.RemoveAt(i);
            }
            s.Send(ret);
        }

        // Msg_c2s_RequstChallenge: a challenge the asker still had is dropped first; an idle target is asked.
        public void Request(Session s, uint target)
        {
            Drop(s);
            Session to = server.Online(target);
            Msg_s2c_ResponseCanChallenge ret = new Msg_s2c_ResponseCanChallenge { taretUserid = target };
            if (to != null && to.Account.Role != null) ret.targetNickName = to.Account.Role.NickName;
            if (to == null || to.Account.Role == null) ret.challengeRet = 0;
            else if (to == s || !Idle(to) || matches.Busy(s)) ret.challengeRet = 2;
            else
            {
                Challenge c = new Challenge { Id = nextId++, From = s, To = to };
                challenges.Add(c);
                ret.challengeId = c.Id;
                ret.challengeRet = 1;
                to.Send(new Msg_s2c_RequstChallenge { challengeId = c.Id, requstUserid = s.Account.Id, requstNickName = s.Account.Role.NickName });
            }
            s.Send(ret);
        }

        // Msg_c2s_s2c_ResponseChallenge from the target: the challenger gets it with the target's id and name; a
        // refusal ends the challenge.
        public void Response(Session s, Msg_c2s_s2c_ResponseChallenge msg)
        {
            Challenge c = challenges.Find(x => x.Id == msg.challengeId && x.To == s && !x.Accepted);
            if (c == null) return;
            if (msg.responseChallengeRet == 1) c.Accepted = true;
            else challenges.Remove(c);
            c.From.Send(new Msg_c2s_s2c_ResponseChallenge
            {
                challengeId = c.Id, responseUserid = s.Account.Id, responseNickName = s.Account.Role.NickName, responseChallengeRet = msg.responseChallengeRet == 1 ? 1 : 0
            });
        }

        // Msg_c2s_RequstCancelChallenge: both sides get Msg_s2c_ResponseCancelChallenge. Once paired the challenge is
        // a match, and cancelling it (the wait screen's back) leaves the match.
        public void Cancel(Session s, uint challengeId)
        {
            Challenge c = challenges.Find(x => x.Id == challengeId && (x.From == s || x.To == s));
            if (c != null) End(c);
            else if (matches.Busy(s)) matches.Leave(s, false);
        }

        // Msg_c2s_RequstChallengePrepareFinish: when both sides of an accepted challenge have started, the challenger
        // and the target are paired (the challenger hosts) and the challenge is done.
        public void PrepareFinish(Session s, uint challengeId)
        {
            Challenge c = challenges.Find(x => x.Id == challengeId && x.Accepted && (x.From == s || x.To == s));
            if (c == null) return;
            if (s == c.From) c.FromReady = true;
            else c.ToReady = true;
            if (!c.FromReady || !c.ToReady) return;
            challenges.Remove(c);
            matches.Pair(c.From, c.To);
        }

        // A closed connection: its challenge ends and the other side is told.
        public void Drop(Session s)
        {
            Challenge c = Of(s);
            if (c != null) End(c);
        }

        void End(Challenge c)
        {
            challenges.Remove(c);
            c.From.Send(new Msg_s2c_ResponseCancelChallenge { challegeid = c.Id });
            c.To.Send(new Msg_s2c_ResponseCancelChallenge { challegeid = c.Id });
        }
    }
}
