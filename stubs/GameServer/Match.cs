// Stand-in for the game's servers (plain stand-in, not the real server): the online 1v1 match.
// Players asking for a match are paired in turn on a match level (a LevelTable row that is neither a single-player
// level nor the guide). When both have counted down, and again when both have loaded the level, the match goes on;
// then the pets' moves and lines go to the opponent, and the server keeps the match's one territory (the game's own
// Shape), the NPCs, each side's hp, claimed area and collected gold. It ends when what is left of the level grid is at
// most GameOverAreaPersent, when a dead pet is not revived, or when a player leaves; each player still there gets
// Msg_s2c_Account, credited as a passed level is (a loser earns nothing).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Development.Network;
using MsgDefine;
using UnityEngine;
using Session = GameServer.GameTcpServer.Session;

namespace GameServer
{
    public class Matches
    {
        class Match
        {
            public uint Id;
            public LevelTemplate Level;
            public Player[] Players;
            public Shape Territory;      // one for both: a claim replaces it by the merged shape, as GameFighter.UpdateShape does
            public readonly List<Npc> Npcs = new List<Npc>();
            public float GridArea;       // GridStartPos..GridEndPos on x and z
            public DateTime Started;     // at StartCombat
            public Player Dying;         // at 0 hp and asked about reviving; the game is paused meanwhile
            public bool Over;
        }

        class Player
        {
            public Session Session;
            public Match Match;
            public Player Opponent;
            public Struct_PetInfo Pet;   // the battle pet; its hp is the maximum
            public Vector3 Born;
            public float Dir, Hp, MoveSpeed, DrawSpeed, Area;
            public int Gold;
            public bool Prepared, Loaded, Revived, Left;
            public Msg_d2s_s2d_s2c_RoleInfo Role { get { return Session.Account.Role; } }
            public void Send(MsgBase msg) { if (!Left) Session.Send(msg); }
        }

        class Npc
        {
            public uint Uid;
            public NpcTemplate Template;
            public int SkillLevel;
            public Vector3 Pos;          // its start, then the last stop a client reported
            public float Dir;
            public Player Holder;        // who enclosed it
        }

        readonly GameTcpServer server;
        readonly object gate; // the lock the server's handlers run under; timers take it too
        readonly List<Session> waiting = new List<Session>();
        readonly Dictionary<Session, Player> players = new Dictionary<Session, Player>();
        readonly LevelTable levelTable = GameTcpServer.Table<LevelTable>("LevelTable");
        readonly LevelNpcTable levelNpcTable = GameTcpServer.Table<LevelNpcTable>("LevelNpcTable");
        readonly NpcTable npcTable = GameTcpServer.Table<NpcTable>("NpcTable");
        readonly SkillTable skillTable = GameTcpServer.Table<SkillTable>("SkillTable");
        readonly BuffTable buffTable = GameTcpServer.Table<BuffTable>("BuffTable");
        readonly ItemTable itemTable = GameTcpServer.Table<ItemTable>("ItemTable");
        readonly float endArea = GameTcpServer.Param("GameOverAreaPersent"), guideLevel = GameTcpServer.Param("NewGuidLevelId");
        readonly int rebornDiamonds = new GameConfig().RebornDiamondNum; // the client's own price (its config file has none)
        readonly System.Random random = new System.Random();
        uint nextCombatId = 1, nextUid = 1; // NPC and buff uids stay unique across matches (the client's NpcSkills keeps them)

        public Matches(GameTcpServer server, object gate)
        {
            this.server = server;
            this.gate = gate;
        }

        Player Of(Session s)
        {
            Player p;
            return players.TryGetValue(s, out p) && !p.Match.Over ? p : null;
        }

        static void Both(Match m, Func<Player, MsgBase> message)
        {
            foreach (Player p in m.Players) p.Send(message(p));
        }

        // Runs later under the server's lock, unless the match is over by then.
        void After(float seconds, Match m, Action action)
        {
            Task.Delay((int)(seconds * 1000)).ContinueWith(t => { lock (gate) if (!m.Over) action(); });
        }

        static Vector3 Point(MsgVector2 v) { return new Vector3(v.x, 0, v.y); }

        // Msg_c2s_RequstMapping: the first two waiting players are paired.
        public void Request(Session s)
        {
            if (s.Account == null || s.Account.Role == null || waiting.Contains(s) || players.ContainsKey(s)) return;
            waiting.Add(s);
            if (waiting.Count < 2) return;
            Pair(waiting[0], waiting[1]);
            waiting.RemoveRange(0, 2);
        }

        // Msg_c2s_RequstCancelMapping or a closed connection: out of the queue. Msg_c2s_s2c_CancelCombat (cancelled), or
        // those from a paired player (the wait screen's back button sends the cancel of the queue): the opponent wins.
        public void Leave(Session s, bool cancelled)
        {
            waiting.Remove(s);
            Player p = Of(s);
            if (p == null) return;
            if (cancelled) s.Send(new Msg_s2c_CancleCombatSuccess());
            p.Left = true;
            End(p.Match, p.Opponent);
        }

        // In the queue or in a match that is not over.
        public bool Busy(Session s)
        {
            return waiting.Contains(s) || Of(s) != null;
        }

        // The host (first in the queue, or the challenger) is red, the other blue; each gets its opponent, the level and
        // its task.
        public void Pair(Session a, Session b)
        {
            List<LevelTemplate> levels = new List<LevelTemplate>(Array.FindAll(levelTable.Datas, l => l.IsTranscript == 0 && l.ID != (int)guideLevel));
            if (levels.Count == 0) return;
            Match m = new Match { Id = nextCombatId++, Level = levels[random.Next(levels.Count)] };
            m.Players = new[] { NewPlayer(a, m, m.Level.RedBornPos, m.Level.RedBornRotationY), NewPlayer(b, m, m.Level.BlueBornPos, m.Level.BlueBornRotationY) };
            m.Players[0].Opponent = m.Players[1];
            m.Players[1].Opponent = m.Players[0];
            m.Territory = Shape.GetShapeByPoint(GameGlobal.StringToShape(m.Level.Lines));
            m.Territory.ShapePointToShapeLine();
            Vector3 start = GameGlobal.StringToVector3(m.Level.GridStartPos), end = GameGlobal.StringToVector3(m.Level.GridEndPos);
            m.GridArea = Mathf.Abs((end.x - start.x) * (end.z - start.z));
            foreach (LevelNpcTemplate row in Array.FindAll(levelNpcTable.Datas, r => r.LevelId == m.Level.ID))
            {
                List<Vector3> points = GameGlobal.StringToShape(row.NpcPositions);
                List<float> dirs = GameGlobal.StringToFloats(row.NpcDir);
                for (int i = 0; i < points.Count; i++)
                    m.Npcs.Add(new Npc { Uid = nextUid++, Template = npcTable.Get(row.NpcId), SkillLevel = row.NpcSkillLevel, Pos = points[i], Dir = i < dirs.Count ? dirs[i] : 0 });
            }
            foreach (Player p in m.Players)
            {
                players[p.Session] = p;
                Msg_d2s_s2d_s2c_RoleInfo other = p.Opponent.Role;
                p.Send(new Msg_s2c_CombatInfo
                {
                    CombatId = m.Id, LevelId = m.Level.ID, selfIsHost = p == m.Players[0], selfCamp = p == m.Players[0] ? (int)ECAMP.ECAMP_RED : (int)ECAMP.ECAMP_BLUE,
                    opponentUserid = p.Opponent.Session.Account.Id, opponentRoleTempId = other.RoldId, opponentUserNickName = other.NickName,
                    opponentPetId = p.Opponent.Pet.petid, opponentPetLevel = p.Opponent.Pet.level, taskid = m.Level.taskId
                });
            }
        }

        static Player NewPlayer(Session s, Match m, string born, float dir)
        {
            Msg_d2s_s2d_s2c_RoleInfo role = s.Account.Role;
            Struct_PetInfo pet = role.Pets.Find(x => x.uid == role.currPetuid) ?? role.Pets[0];
            return new Player { Session = s, Match = m, Pet = pet, Born = GameGlobal.StringToVector3(born), Dir = dir, Hp = pet.hp, MoveSpeed = pet.movespeed, DrawSpeed = pet.drawspeed };
        }

        static Struct_CombatPet_Info CombatPet(Player p)
        {
            return new Struct_CombatPet_Info
            {
                tempid = p.Pet.petid, level = p.Pet.level, starLevel = p.Pet.starLevel, hp = p.Hp, mp = p.Pet.mp, moveSpeed = p.MoveSpeed,
                drawSpeed = p.DrawSpeed, mpSpeed = p.Pet.mpSpeed, MaxPower = 100, pos = new MsgVector3(p.Born.x, p.Born.y, p.Born.z), Dir = p.Dir
            };
        }

        static List<MsgVector2> Points(Shape shape)
        {
            return shape.CurrShape.ConvertAll(v => new MsgVector2(v.x, v.z));
        }

        // Msg_c2s_WarPrepareFinish (the countdown is over): with both, each gets the pets, the territory and the NPCs to load.
        public void Prepared(Session s)
        {
            Player p = Of(s);
            if (p == null || p.Prepared) return;
            p.Prepared = true;
            Match m = p.Match;
            if (!p.Opponent.Prepared) return;
            Both(m, q => new Msg_s2c_StartFighterResource
            {
                combatid = m.Id, Levelid = m.Level.ID, selfCombatPet = CombatPet(q), otherCombatPet = CombatPet(q.Opponent), shape = Points(m.Territory),
                npcs = m.Npcs.ConvertAll(n => new Struct_Npc_Info { uid = n.Uid, tempId = n.Template.ID, pos = new MsgVector3(n.Pos.x, n.Pos.y, n.Pos.z), dir = n.Dir })
            });
        }

        // Msg_c2s_LoadingResourceFinish: with both, the fight starts.
        public void Loaded(Session s)
        {
            Player p = Of(s);
            if (p == null || !p.Prepared || p.Loaded) return;
            p.Loaded = true;
            if (!p.Opponent.Loaded) return;
            p.Match.Started = DateTime.Now;
            Both(p.Match, q => new Msg_s2c_StartCombat { combatId = p.Match.Id });
        }

        // Moves, lines and NPC rests go to the opponent as they came.
        public void Relay(Session s, MsgBase msg)
        {
            Player p = Of(s);
            if (p != null) p.Opponent.Send(msg);
        }

        // An NPC's stop (elemType not 0, sent by the client moving it) is where it now stands.
        public void Stop(Session s, Msg_c2s_s2c_StopMove msg)
        {
            Player p = Of(s);
            Npc n = p == null || msg.elemType == 0 ? null : p.Match.Npcs.Find(x => x.Uid == msg.elemId);
            if (n != null) n.Pos = Point(msg.pos);
            Relay(s, msg);
        }

        // MsgCalNewShape: the closed line's segments. The territory becomes the merged shape (Shape.CalShape); the area and
        // the unheld NPCs of the enclosed part go to the claimer, a gold NPC's ItemTable gold to its collected gold.
        public void Claim(Session s, List<MsgLine> lines)
        {
            Player p = Of(s);
            if (p == null || lines.Count == 0) return;
            Match m = p.Match;
            List<RenderLine> path = lines.ConvertAll(l =>
            {
                RenderLine line = new GameObject("claim").AddComponent<RenderLine>(); // only its two ends are read
                line.StartPos = Point(l.StartPos);
                line.EndPos = Point(l.EndPos);
                return line;
            });
            Shape enclosed, merged;
            bool closed = Shape.CalShape(path, out enclosed, out merged, m.Territory);
            foreach (RenderLine line in path) GameObject.DestroyImmediate(line.gameObject);
            if (!closed)
            {
                Debug.LogWarning("match " + m.Id + ": the line does not close on the territory");
                return;
            }
            merged.ShapePointToShapeLine();
            m.Territory = merged;
            p.Area += enclosed.GetShapeArea();
            List<Npc> held = m.Npcs.FindAll(n => n.Holder == null && enclosed.IsInShape(n.Pos));
            int gold = 0;
            foreach (Npc n in held)
            {
                n.Holder = p;
                if (n.Template.ScriptName == "JinBi") gold += (int)itemTable.Get(n.Template.ItemId).EffectValue;
            }
            List<uint> uids = held.ConvertAll(n => n.Uid);
            Both(m, q => new Msg_s2c_UpdateNewShape { IsSelf = q == p, IsHold = true, HoldNpcs = uids, NewShape = Points(merged) });
            if (gold > 0)
            {
                p.Gold += gold;
                Both(m, q => new Msg_s2c_UpdateCollectionGold { IsSelf = q == p, CollectionGold = p.Gold });
            }
            if (1 - merged.GetShapeArea() / m.GridArea <= endArea) End(m, p.Opponent.Area > p.Area ? p.Opponent : p);
        }

        // Msg_c2s_ReleaseSkill from the client of the NPC's holder: released, with the SkillTable row's cooldown.
        public void ReleaseSkill(Session s, uint npcId)
        {
            Player p = Of(s);
            Npc n = p == null ? null : p.Match.Npcs.Find(x => x.Uid == npcId && x.Holder == p);
            SkillTemplate skill = n == null ? null : skillTable.Get(n.Template.SkillID);
            if (skill != null) Both(p.Match, q => new Msg_s2c_ReleaseSkillRet { npcId = npcId, isSelf = q == p, isSuccess = true, Cd = skill.CD });
        }

        // Msg_c2s_AddSkillEffect: the hit pet's client reports the opponent's NPC's skill reaching it. The damage is that of
        // Skill_base.CalEffect: each hp debuff (BuffTable) of the skill's SkillBuffIds, its EffectValues value x the NPC's level.
        public void Hit(Session s, uint npcId)
        {
            Player p = Of(s);
            Npc n = p == null || p.Match.Dying != null ? null : p.Match.Npcs.Find(x => x.Uid == npcId && x.Holder == p.Opponent);
            SkillTemplate skill = n == null ? null : skillTable.Get(n.Template.SkillID);
            if (skill == null) return;
            List<int> buffs = GameGlobal.StringToInts(skill.SkillBuffIds);
            List<float> values = GameGlobal.StringToFloats(skill.EffectValues);
            float damage = 0;
            for (int i = 0; i < buffs.Count && i < values.Count; i++)
            {
                BuffTemplate buff = buffTable.Get(buffs[i]);
                if (buff != null && buff.BuffMainType == (int)EBuffMainType.EBuffMainType_DeBuff && buff.BuffSubType == (int)EDeBuffSubType.EDeBuffSubType_Hp)
                    damage += values[i] * n.SkillLevel;
            }
            if (damage <= 0) return;
            SetHp(p, Mathf.Max(0, p.Hp - damage));
            if (p.Hp > 0) return;
            // Dead: asked about reviving with the game paused; no answer in 10 s (the client's box gives 5) ends it.
            p.Match.Dying = p;
            p.Send(new Msg_s2c_IsReborn());
            Both(p.Match, q => new Msg_s2c_PauseGame());
            After(10, p.Match, () => { if (p.Match.Dying == p) End(p.Match, p.Opponent); });
        }

        void SetHp(Player p, float hp)
        {
            p.Hp = hp;
            Both(p.Match, q => new Msg_s2c_UpdateHp { IsSelf = q == p, Hp = hp });
        }

        // Msg_c2s_IsWantReborn: a first revive costs the diamonds and gives back 20% of the hp. Not wanted: the opponent wins;
        // refused (RebornRet 0 short of diamonds, 1 revived before): the answer timer ends it.
        public void Reborn(Session s, bool want)
        {
            Player p = Of(s);
            if (p == null || p.Match.Dying != p) return;
            if (!want) End(p.Match, p.Opponent);
            else if (p.Revived) p.Send(new Msg_s2c_RebornRet { RebornRet = 1 });
            else if (p.Role.Stone < rebornDiamonds) p.Send(new Msg_s2c_RebornRet { RebornRet = 0 });
            else
            {
                GameTcpServer.AddStone(s, p.Role, -rebornDiamonds);
                p.Revived = true;
                p.Match.Dying = null;
                SetHp(p, p.Pet.hp * 0.2f);
                Both(p.Match, q => new Msg_s2c_PlayGame());
            }
        }

        // A quick item spent in a match (Msg_c2s_UseItem) has its ItemTable buffs: shown on both sides (Msg_s2c_AddBuff) and
        // applied as the local fight's Buff_buff does (more mp at once; move and draw speed up by EffectValue for
        // ContinueTime); a buff without a ContinueTime ends at once.
        public void UseItem(Session s, ItemTemplate item)
        {
            Player p = Of(s);
            if (p == null || item == null) return;
            foreach (int id in GameGlobal.StringToInts(item.BuffIds))
            {
                BuffTemplate buff = buffTable.Get(id);
                if (buff == null || buff.BuffMainType != (int)EBuffMainType.EBuffMainType_Buff) continue;
                uint uid = nextUid++;
                Both(p.Match, q => new Msg_s2c_AddBuff { buffId = uid, bufftempId = id, isSelf = q == p });
                if (buff.BuffSubType == (int)EBuffSubType.EBuffSubType_AddMp) p.Send(new Msg_s2c_UpdateAddMp { AddMp = item.EffectValue });
                if (buff.BuffSubType == (int)EBuffSubType.EBuffSubType_MoveSpeed) Speed(p, item.EffectValue);
                After(item.ContinueTime, p.Match, () =>
                {
                    if (buff.BuffSubType == (int)EBuffSubType.EBuffSubType_MoveSpeed) Speed(p, -item.EffectValue);
                    Both(p.Match, q => new Msg_s2c_RemoveBuff { buffId = uid, buffTempid = id, isSelf = q == p });
                });
            }
        }

        static void Speed(Player p, float more)
        {
            p.Send(new Msg_s2c_UpdateMoveSpeed { CurrMoveSpeed = p.MoveSpeed += more });
            p.Send(new Msg_s2c_UpdateDrawSpeed { DrawSpeed = p.DrawSpeed += more });
        }

        // Each player still there gets the result; the winner is credited from the report a level would send.
        void End(Match m, Player winner)
        {
            m.Over = true;
            foreach (Player p in m.Players)
            {
                players.Remove(p.Session);
                if (!p.Left) p.Send(Account(m, p, p == winner));
            }
        }

        Msg_s2c_Account Account(Match m, Player p, bool won)
        {
            Player o = p.Opponent;
            Msg_c2sCompleteTranscript report = new Msg_c2sCompleteTranscript
            {
                LevelId = m.Level.ID, selfHp = p.Hp, oppentHp = o.Hp, area = p.Area, totalArea = m.GridArea, collectionGold = p.Gold, isSuccess = won,
                time = m.Started == default(DateTime) ? 0 : (float)(DateTime.Now - m.Started).TotalSeconds,
                buildingCount = Count(m, p, ENpcType.ENpcType_Builidng), buildingTotalCount = Count(m, null, ENpcType.ENpcType_Builidng),
                npcCount = Count(m, p, ENpcType.ENpcType_Animal), npcTotalCount = Count(m, null, ENpcType.ENpcType_Animal),
                magicCount = Count(m, p, ENpcType.ENpcType_Magic), magicTotalCount = Count(m, null, ENpcType.ENpcType_Magic),
                itemCount = Count(m, p, ENpcType.ENpcType_Item), itemTotalCount = Count(m, null, ENpcType.ENpcType_Item)
            };
            Msg_s2c_Account ret = server.Credit(p.Session, report, p.Pet.hp, o.Pet.hp);
            ret.IsSucces = won;
            ret.Hp = (int)p.Hp;
            ret.Harm = (int)(o.Pet.hp - o.Hp);
            ret.AreaPersent = p.Area / m.GridArea;
            ret.CombatTime = (int)report.time;
            ret.CollectionGold = p.Gold;
            ret.BuildingCount = report.buildingCount;
            ret.AnimailCount = report.npcCount;
            ret.MagicCount = report.magicCount;
            return ret;
        }

        // The NPCs of a kind the player holds (all of them for null).
        static int Count(Match m, Player p, ENpcType type)
        {
            return m.Npcs.FindAll(n => n.Template.NpcType == (int)type && (p == null || n.Holder == p)).Count;
        }
    }
}
