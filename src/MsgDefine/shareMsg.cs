/*
 * Defines the network messages and their binary layouts. Each class derived from MsgBase sets its
 * message id in its constructor. Its Sn writes a head through WriteHead and then its fields in a
 * fixed order, and its Usn, where it reads anything, reads the same fields back in that same order
 * without reading a head. Classes derived from IMsg write no head and are carried inside other
 * messages as single fields or list entries. The order on the wire comes only from the chain of
 * Write and Read calls, not from the order the fields are declared in, so any field added, removed
 * or moved in Sn must change the same way in Usn. Several messages carry no body and are told
 * apart only by their id.
 */
using UnityEngine;
using System.Collections.Generic;
using Development.Network;

namespace MsgDefine
{
    /// <summary>
    /// Carries a user's currencies, item tables, quick item list, roles, power values, win and loss
    /// counts, area and score totals, and friend ids. The layout is close to MsgUserInfo but leaves
    /// out userName, isgm, sex, accuday and offlinechat, and the shared fields sit at different
    /// positions, so one message cannot be read with the other's Usn.
    /// </summary>
    public class MsgSaveUserInfo : MsgBase
    {
        public int userid;
        public int gold;
        public int stone;
        public int roleIndex;
        public int victorycount;
        public int failcount;
        public float totalArea;
        public int totalScore;
        /// <summary>
        /// Usn passes this dictionary without ref, so Read can only fill the instance already here
        /// and cannot swap in a new one. The initializer therefore supplies the object that
        /// incoming data lands in. The same holds for strengleitem, quickitem, roles and friend.
        /// </summary>
        public Dictionary<int, int> items = new Dictionary<int, int>();
        public Dictionary<int, int> strengleitem = new Dictionary<int, int>();
        public List<int> quickitem = new List<int>();
        public List<MsgRole> roles = new List<MsgRole>();
        /// <summary>
        /// Unlike the collections, power is read with ref in Usn, so the reader is able to hand
        /// back a different MsgPower instance than the one created here.
        /// </summary>
        public MsgPower power = new MsgPower();
        public List<uint> friend = new List<uint>();
        public MsgSaveUserInfo()
        {
            this.msgID = (ushort)MsgIdDefine.MsgSaveUserInfo;
        }
        public override void Sn(MsgSn sn)
        {
            // Wire order is userid, gold, stone, the two dictionaries, quickitem, then roleIndex.
            // roleIndex is declared before the collections but travels after them. The float
            // totalArea is followed by the int totalScore, and Usn must keep exactly this
            // sequence.
            WriteHead(sn).
                Write(userid).
                Write(gold).
                Write(stone).
                Write(items).
                Write(strengleitem).
                Write(quickitem).
                Write(roleIndex).
                Write(roles).
                Write(power).
                Write(victorycount).
                Write(failcount).
                Write(friend).
                Write(totalArea).
                Write(totalScore);
        }
        public override void Usn(MsgUsn usn)
        {
            // Reading starts directly at userid with no head read. Each step lines up with the
            // write at the same position in Sn after its WriteHead.
            usn.Read(ref userid).
                Read(ref gold).
                Read(ref stone).
                Read(items).
                Read(strengleitem).
                Read(quickitem).
                Read(ref roleIndex).
                Read(roles).
                Read(ref power).
                Read(ref victorycount).
                Read(ref failcount).
                Read(friend).
                Read(ref totalArea).
                Read(ref totalScore);
        }
    }
    /// <summary>
    /// Sends only the shop list. After the head, each MsgShopItem entry lays itself out through its
    /// own Sn.
    /// </summary>
    public class MsgShopInfo : MsgBase
    {
        public List<MsgShopItem> Shop = new List<MsgShopItem>();
        public MsgShopInfo()
        {
            this.msgID = (ushort)MsgIdDefine.MsgShopInfo;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Shop);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(Shop);
        }
    }
    /// <summary>
    /// Nested record with no message id and no head, written as an entry of
    /// MsgStartDayAwardByServer.listDA. Its four ints are read back in the same order they are
    /// written.
    /// </summary>
    public class MsgDayAward : IMsg
    {
        public int goldType;
        public int goldCount;
        public int itemId;
        public int itemCount;

        public MsgDayAward()
        {
        }

        public override void Sn(MsgSn sn)
        {
            sn.Write(goldType).
                Write(goldCount).
                Write(itemId).
                Write(itemCount);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref goldType).
                Read(ref goldCount).
                Read(ref itemId).
                Read(ref itemCount);
        }
    }
    /// <summary>
    /// Sends an int day count followed by a list of MsgDayAward entries. Usn must read continueDay
    /// first, because the list data starts right after it.
    /// </summary>
    public class MsgStartDayAwardByServer : MsgBase
    {
        public int continueDay;
        public List<MsgDayAward> listDA = new List<MsgDayAward>();
        public MsgStartDayAwardByServer()
        {
            this.msgID = (ushort)MsgIdDefine.MsgStartDayAwardByServer;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).
                Write(continueDay).
                Write(listDA);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref continueDay).
                Read(listDA);
        }
    }
    /// <summary>
    /// Bundles the login reward table and the shop table into one message. LoginRewards goes first
    /// on the wire, and a receiver that read Shop first would misread every entry of both lists.
    /// </summary>
    public class MsgDbGameInfo : MsgBase
    {
        public List<MsgLoginReward> LoginRewards = new List<MsgLoginReward>();
        public List<MsgShopItem> Shop = new List<MsgShopItem>();
        public MsgDbGameInfo()
        {
            this.msgID = (ushort)MsgIdDefine.MsgDbGameInfo;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).
                Write(LoginRewards).
                Write(Shop);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(LoginRewards).
                Read(Shop);
        }
    }
    /// <summary>
    /// Nested shop entry with five ints and no head, carried in the Shop lists of MsgShopInfo and
    /// MsgDbGameInfo. The wire order matches the order the fields are declared in.
    /// </summary>
    public class MsgShopItem : IMsg
    {
        public int id;
        public int priceType;
        public int price;
        public int activity;
        public int isvalid;

        public MsgShopItem()
        {
        }

        public override void Sn(MsgSn sn)
        {
            sn.Write(id).
                Write(priceType).
                Write(price).
                Write(activity).
                Write(isvalid);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref id).
                Read(ref priceType).
                Read(ref price).
                Read(ref activity).
                Read(ref isvalid);
        }
    }
    /// <summary>
    /// Nested login reward entry. It has the same money and item shape as MsgDayAward plus a
    /// leading id. That extra int shifts every later field by one position, so the two types cannot
    /// read each other's data.
    /// </summary>
    public class MsgLoginReward : IMsg
    {
        public int id;
        public int moneyType;
        public int moneyCount;
        public int itemid;
        public int itemcount;

        public MsgLoginReward()
        {
        }

        public override void Sn(MsgSn sn)
        {
            sn.Write(id).
                Write(moneyType).
                Write(moneyCount).
                Write(itemid).
                Write(itemcount);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref id).
                Read(ref moneyType).
                Read(ref moneyCount).
                Read(ref itemid).
                Read(ref itemcount);
        }
    }
    /// <summary>
    /// Request that consists of the head alone. Usn is empty because nothing follows the head.
    /// </summary>
    public class MsgRequstGameInfoFromDb : MsgBase
    {
        public MsgRequstGameInfoFromDb()
        {
            this.msgID = (ushort)MsgIdDefine.MsgRequstGameInfoFromDb;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        public override void Usn(MsgUsn usn)
        {
        }
    }
    /// <summary>
    /// Carries a single int reason after the head.
    /// </summary>
    public class MsgGameOver : MsgBase
    {
        public int reason;
        public MsgGameOver()
        {
            this.msgID = (ushort)MsgIdDefine.MsgGameOver;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(reason);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref reason);
        }
    }
    /// <summary>
    /// Result of a match: a bool, four ints, a float time and an int reason, in the order they are
    /// declared. The bool comes first, so a reader that skipped it would misread area and
    /// everything after it.
    /// </summary>
    public class MsgGameAccount : MsgBase
    {
        public bool isSuccess;
        public int area;
        public int grade;
        public int OtherGrade;
        public int OtherArea;
        public float usetime;
        public int reason;
        public MsgGameAccount()
        {
            this.msgID = (ushort)MsgIdDefine.MsgGameAccount;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).
                Write(isSuccess).
                Write(area).
                Write(grade).
                Write(OtherGrade).
                Write(OtherArea).
                Write(usetime).
                Write(reason);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref isSuccess).
                Read(ref area).
                Read(ref grade).
                Read(ref OtherGrade).
                Read(ref OtherArea).
                Read(ref usetime).
                Read(ref reason);
        }
    }
    /// <summary>
    /// reason is written before grade, the reverse of a grade-first reading. Usn follows the same
    /// reason-then-grade order.
    /// </summary>
    public class MsgGradeInfo : MsgBase
    {
        public int reason;
        public int grade;
        public MsgGradeInfo()
        {
            this.msgID = (ushort)MsgIdDefine.MsgGradeInfo;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(reason).Write(grade);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref reason).Read(ref grade);
        }
    }
    /// <summary>
    /// Body-less message. Sn writes only the head.
    /// </summary>
    public class MsgRunAway : MsgBase
    {
        public MsgRunAway()
        {
            this.msgID = (ushort)MsgIdDefine.MsgRunAway;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        /// <summary>
        /// Defers to MsgBase.Usn instead of leaving the body empty as some other body-less messages
        /// here do.
        /// </summary>
        public override void Usn(MsgUsn usn)
        {
            base.Usn(usn);
        }
    }
    /// <summary>
    /// Carries one float, levelTime, after the head.
    /// </summary>
    public class MsgStartGame : MsgBase
    {
        public float levelTime;
        public MsgStartGame()
        {
            this.msgID = (ushort)MsgIdDefine.MsgStartGame;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(levelTime);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref levelTime);
        }
    }
    /// <summary>
    /// Body-less notice. Sn writes the head and Usn reads nothing.
    /// </summary>
    public class MsgCountDownFinish : MsgBase
    {
        public MsgCountDownFinish()
        {
            this.msgID = (ushort)MsgIdDefine.MsgCountDownFinish;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        public override void Usn(MsgUsn usn)
        {
        }
    }
    /// <summary>
    /// Carries one MsgVector2 position, written as its two floats x then y.
    /// </summary>
    public class MsgSynRoleReBorn : MsgBase
    {
        public MsgVector2 pos = new MsgVector2();
        public MsgSynRoleReBorn()
        {
            this.msgID = (ushort)MsgIdDefine.MsgSynRoleReBorn;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(pos);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref pos);
        }
    }
    /// <summary>
    /// Same layout as MsgSynRoleReBorn, a single MsgVector2, and told apart only by its message id.
    /// </summary>
    public class MsgSynOtherRoleDead : MsgBase
    {
        public MsgVector2 pos = new MsgVector2();
        public MsgSynOtherRoleDead()
        {
            this.msgID = (ushort)MsgIdDefine.MsgSynOtherRoleDead;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(pos);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref pos);
        }
    }
    /// <summary>
    /// Syncs a change of shape: two flags, two floats, then two lists of points. AddShape is always
    /// written before NewShape, and Usn fills both existing lists in that order.
    /// </summary>
    public class MsgSynRoleShape : MsgBase
    {
        /// <summary>
        /// The defaults apply only to a message that is built locally and sent before these fields
        /// are set. Usn overwrites all four values.
        /// </summary>
        public bool isOtherDead = false;
        public bool IsOwn = false;
        public float AddArea = 0;
        public float DrawLineLength = 0;
        public List<MsgVector2> AddShape = new List<MsgVector2>();
        public List<MsgVector2> NewShape = new List<MsgVector2>();
        public MsgSynRoleShape()
        {
            this.msgID = (ushort)MsgIdDefine.MsgSynRoleShape;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).
                Write(isOtherDead).
                Write(IsOwn).
                Write(AddArea).
                Write(DrawLineLength).
                Write(AddShape).
                Write(NewShape);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref isOtherDead).
                Read(ref IsOwn).
                Read(ref AddArea).
                Read(ref DrawLineLength).
                Read(AddShape).
                Read(NewShape);
        }
    }
    /// <summary>
    /// A mutable two-float point used as a nested message with no head. The parameterless
    /// constructor leaves x and y at 0.
    /// </summary>
    public class MsgVector2 : IMsg
    {
        public float x;
        public float y;
        public MsgVector2()
        {

        }
        public MsgVector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
        public override void Sn(MsgSn sn)
        {
            sn.Write(x).Write(y);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref x).Read(ref y);
        }

        /// <summary>
        /// Compares each component with MsgTool.IsFloatEqual rather than ==, so the tolerance is
        /// whatever that helper uses. Because point.x is read directly, passing null throws
        /// NullReferenceException.
        /// </summary>
        public bool IsEqual(MsgVector2 point)
        {
            if (MsgTool.IsFloatEqual(point.x, x) && MsgTool.IsFloatEqual(point.y, y))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds b into a and returns a itself, so a + b changes its left operand. For example, with
        /// a=(1,2) and b=(3,0.5), a becomes (4,2.5) and the result is that same object. Pass a copy
        /// when the left operand has to stay unchanged.
        /// </summary>
        public static MsgVector2 operator +(MsgVector2 a, MsgVector2 b)
        {
            a.x += b.x;
            a.y += b.y;
            return a;
        }
        /// <summary>
        /// Scales a in place and returns it. For example, a=(2,3) times c=0.5 turns a into (1,1.5),
        /// and every other reference to a sees the new values.
        /// </summary>
        public static MsgVector2 operator *(MsgVector2 a, float c)
        {
            a.x *= c;
            a.y *= c;
            return a;
        }
    }
    /// <summary>
    /// Three-float point used as a nested message. Sn and Usn move x, y and z in that order.
    /// </summary>
    public class MsgVector3 : IMsg
    {
        public float x;
        public float y;
        public float z;

        public MsgVector3()
        {

        }

        public MsgVector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override void Sn(MsgSn sn)
        {
            sn.Write(x).Write(y).Write(z);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref x).Read(ref y).Read(ref z);
        }

        /// <summary>
        /// Compares only x and z; y is never checked. For example, (1,5,2) and (1,9,2) count as
        /// equal here. A null point throws when point.x is read.
        /// </summary>
        public bool IsEqual(MsgVector3 point)
        {
            if (MsgTool.IsFloatEqual(point.x, x) && MsgTool.IsFloatEqual(point.z, z))
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Carries an int animation state followed by a float speed.
    /// </summary>
    public class MsgSynRoleAnimation : MsgBase
    {
        public int animationState;
        public float speed;
        public MsgSynRoleAnimation()
        {
            this.msgID = (ushort)MsgIdDefine.MsgSynRoleAnimation;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(animationState).Write(speed);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref animationState).Read(ref speed);
        }
    }
    /// <summary>
    /// Carries a position with x and z only, plus rotation and speed, as four floats. There is no y
    /// component, so height is not synced by this message.
    /// </summary>
    public class MsgSynRoleTransform : MsgBase
    {
        public float posx;
        public float posz;
        public float rotation;
        public float speed;
        public MsgSynRoleTransform()
        {
            this.msgID = (ushort)MsgIdDefine.MsgSynRoleTransform;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).
                Write(posx).Write(posz).Write(rotation).Write(speed);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref posx).Read(ref posz).Read(ref rotation).Read(ref speed);
        }
    }
    /// <summary>
    /// Carries an int role id and an int camp, then five floats: the three position axes, a y
    /// rotation and a scale. Usn must read the two ints before the floats.
    /// </summary>
    public class MsgSynCreateRole : MsgBase
    {
        public int roleid;
        public int camp;
        public float posX;
        public float posY;
        public float posZ;
        public float rotationY;
        public float scale;
        public MsgSynCreateRole()
        {
            this.msgID = (ushort)MsgIdDefine.MsgSynCreateRole;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).
                Write(roleid).
                Write(camp).
                Write(posX).
                Write(posY).
                Write(posZ).
                Write(rotationY).
                Write(scale);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref roleid).
                Read(ref camp).
                Read(ref posX).
                Read(ref posY).
                Read(ref posZ).
                Read(ref rotationY).
                Read(ref scale);
        }
    }
    /// <summary>
    /// Carries one int camp after the head.
    /// </summary>
    public class MsgCreateRole : MsgBase
    {
        public int camp;
        public MsgCreateRole()
        {
            this.msgID = (ushort)MsgIdDefine.MsgCreateRole;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(camp);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref camp);
        }
    }
    /// <summary>
    /// Body-less notice. Like MsgRunAway, its Usn defers to MsgBase.Usn.
    /// </summary>
    public class MsgLoadFinish : MsgBase
    {
        public MsgLoadFinish()
        {
            base.msgID = (ushort)MsgIdDefine.MsgLoadFinish;
        }
        public override void Sn(MsgSn sn)
        {
            base.WriteHead(sn);
        }
        public override void Usn(MsgUsn usn)
        {
            base.Usn(usn);
        }
    }
    /// <summary>
    /// Carries an int levelid followed by a bool isHost.
    /// </summary>
    public class MsgStartLoadingLevel : MsgBase
    {
        public int levelid;
        public bool isHost;
        public MsgStartLoadingLevel()
        {
            base.msgID = (ushort)MsgIdDefine.MsgStartLoadingLevel;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(levelid).Write(isHost);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref levelid).Read(ref isHost);
        }
    }
    /// <summary>
    /// Describes another user. On the wire the order is userid, roleid, then username, which
    /// differs from the order the fields are declared in, and Usn follows the wire order.
    /// </summary>
    public class MsgMappingOtherInfo : MsgBase
    {
        /// <summary>
        /// userid is a uint here, while MsgUserInfo and MsgSaveUserInfo declare userid as int.
        /// </summary>
        public uint userid;
        public string username = "none";
        public int roleid;

        public MsgMappingOtherInfo()
        {
            base.msgID = (ushort)MsgIdDefine.MsgMappingOtherInfo;
        }

        public override void Sn(MsgSn sn)
        {
            base.WriteHead(sn).Write(userid).Write(roleid).Write(username);
        }
        public override void Usn(MsgUsn usn)
        {
            // username is read with out, so the "none" default is only what Sn sends when the
            // field was never set before sending.
            usn.Read(ref userid).Read(ref roleid).Read(out username);
        }
    }
    /// <summary>
    /// Body-less request. Its Usn defers to MsgBase.Usn.
    /// </summary>
    public class MsgRequstRandList : MsgBase
    {
        public MsgRequstRandList()
        {
            this.msgID = (ushort)MsgIdDefine.MsgRequstRandList;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        public override void Usn(MsgUsn usn)
        {
            base.Usn(usn);
        }
    }
    /// <summary>
    /// Body-less request. Sn writes the head and Usn reads nothing.
    /// </summary>
    public class MsgCancleRandMapping : MsgBase
    {
        public MsgCancleRandMapping()
        {
            this.msgID = (ushort)MsgIdDefine.MsgCancleRandMapping;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        public override void Usn(MsgUsn usn)
        {
        }
    }
    /// <summary>
    /// Body-less request with the same shape as MsgCancleRandMapping, told apart only by its id.
    /// </summary>
    public class MsgRequstRandMapping : MsgBase
    {
        public MsgRequstRandMapping()
        {
            this.msgID = (ushort)MsgIdDefine.MsgRequstRandMapping;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        public override void Usn(MsgUsn usn)
        {
        }
    }
    /// <summary>
    /// Does not override Usn, so reading falls through to MsgBase.Usn. Sn writes only the head.
    /// </summary>
    public class MsgServerClose : MsgBase
    {
        public MsgServerClose()
        {
            this.msgID = (ushort)MsgIdDefine.MsgServerClose;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
    }
    /// <summary>
    /// The class name and the id differ: this class sends the id MsgIdDefine.MsgEnterGame, and its
    /// body is empty.
    /// </summary>
    public class MsgSendToClientEnterGame : MsgBase
    {
        public MsgSendToClientEnterGame()
        {
            base.msgID = (ushort)MsgIdDefine.MsgEnterGame;
        }
        public override void Sn(MsgSn sn)
        {
            base.WriteHead(sn);
        }
        public override void Usn(MsgUsn usn)
        {
        }
    }
    /// <summary>
    /// Carries a list of MsgOtherUserInfo entries that Usn fills in place.
    /// </summary>
    public class MsgRateUserList : MsgBase
    {
        public List<MsgOtherUserInfo> list = new List<MsgOtherUserInfo>();
        public MsgRateUserList()
        {
            base.msgID = (ushort)MsgIdDefine.MsgRateUserList;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(list);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(list);
        }
    }
    /// <summary>
    /// Sends the id MsgIdDefine.MsgOfflineFriendIdList. The body is a list of uint user ids.
    /// </summary>
    public class MsgOfflienFriendIdList : MsgBase
    {
        public List<uint> list = new List<uint>();
        public MsgOfflienFriendIdList()
        {
            base.msgID = (ushort)MsgIdDefine.MsgOfflineFriendIdList;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(list);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(list);
        }
    }
    /// <summary>
    /// Sends the id MsgIdDefine.MsgSendChatMsgToServer. After the head come the uint targetId and
    /// then one MsgChatInfo; targetId is 0 unless it is set.
    /// </summary>
    public class MsgSendChatMsg : MsgBase
    {
        public uint targetId = 0;
        public MsgChatInfo chatContent = new MsgChatInfo();
        public MsgSendChatMsg()
        {
            base.msgID = (ushort)MsgIdDefine.MsgSendChatMsgToServer;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(targetId).Write(chatContent);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref targetId).Read(ref chatContent);
        }
    }
    /// <summary>
    /// Carries the single uint targetuserid.
    /// </summary>
    public class MsgRemoveFriendToClient : MsgBase
    {
        public uint targetuserid;

        public MsgRemoveFriendToClient()
        {
            base.msgID = (ushort)MsgIdDefine.MsgRemoveFriendToClient;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(targetuserid);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref targetuserid);
        }
    }
    /// <summary>
    /// targetuserid goes before ownuserid on the wire. Swapping the two in only one of Sn or Usn
    /// would exchange the ids without any error.
    /// </summary>
    public class MsgRemoveFriendToServer : MsgBase
    {
        public uint targetuserid;
        public uint ownuserid;
        public MsgRemoveFriendToServer()
        {
            base.msgID = (ushort)MsgIdDefine.MsgRemoveFriendToServer;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(targetuserid).Write(ownuserid);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref targetuserid).Read(ref ownuserid);
        }
    }
    /// <summary>
    /// Carries one MsgOtherUserInfo. It is read with ref, so the reader is able to replace the
    /// instance.
    /// </summary>
    public class MsgAddFriendToClient : MsgBase
    {
        public MsgOtherUserInfo friend = new MsgOtherUserInfo();
        public MsgAddFriendToClient()
        {
            base.msgID = (ushort)MsgIdDefine.MsgAddFriendToClient;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(friend);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref friend);
        }
    }
    /// <summary>
    /// Sends the id MsgIdDefine.MsgAddFriendRetToClient. Wire order is selfid, selfname, targetid,
    /// then ret; the string sits between the two uints.
    /// </summary>
    public class MsgAddFriendRet : MsgBase
    {
        public uint selfid;
        public string selfname = "none";
        public uint targetid;
        public int ret;
        public MsgAddFriendRet()
        {
            base.msgID = (ushort)MsgIdDefine.MsgAddFriendRetToClient;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(selfid).Write(selfname).Write(targetid).Write(ret);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref selfid).Read(out selfname).Read(ref targetid).Read(ref ret);
        }
    }
    /// <summary>
    /// Wire order is targetUserid, ownUserid, then username. The string is last, so a shorter or
    /// longer name does not move the two ids before it.
    /// </summary>
    public class MsgAddFriendToServer : MsgBase
    {
        public uint targetUserid;
        public uint ownUserid;
        public string username = "none";
        public MsgAddFriendToServer()
        {
            base.msgID = (ushort)MsgIdDefine.MsgAddFriendToServer;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(targetUserid).Write(ownUserid).Write(username);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref targetUserid).Read(ref ownUserid).Read(out username);
        }
    }
    /// <summary>
    /// Carries a list of MsgChatInfo entries. Each entry is a uint followed by three strings.
    /// </summary>
    public class MsgOffLineChat : MsgBase
    {
        public List<MsgChatInfo> list = new List<MsgChatInfo>();
        public MsgOffLineChat()
        {
            base.msgID = (ushort)MsgIdDefine.MsgOffLineChatList;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(list);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(list);
        }
    }
    /// <summary>
    /// Carries a list of MsgOtherUserInfo entries, the same layout as MsgOnLineFriendUserList and
    /// MsgRateUserList; only the id differs.
    /// </summary>
    public class MsgOffLineFriendUserList : MsgBase
    {
        public List<MsgOtherUserInfo> list = new List<MsgOtherUserInfo>();
        public MsgOffLineFriendUserList()
        {
            base.msgID = (ushort)MsgIdDefine.MsgOffLineFriendUserList;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(list);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(list);
        }
    }
    /// <summary>
    /// Same list layout as MsgOffLineFriendUserList, told apart only by its message id.
    /// </summary>
    public class MsgOnLineFriendUserList : MsgBase
    {
        public List<MsgOtherUserInfo> list = new List<MsgOtherUserInfo>();
        public MsgOnLineFriendUserList()
        {
            base.msgID = (ushort)MsgIdDefine.MsgOnLineFriendUserList;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(list);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(list);
        }
    }
    /// <summary>
    /// Nested user profile with no head. Wire order is targetuserid, roleid, sex, username, area,
    /// successRate, strenglenCount, isOnLine. This is not the order the fields are declared in, and
    /// Usn must follow the wire order exactly.
    /// </summary>
    public class MsgOtherUserInfo : IMsg
    {
        public uint targetuserid = 0;
        public string username = "none";
        /// <summary>
        /// area is a string here, unlike the int area in MsgGameAccount.
        /// </summary>
        public string area = "none";
        public int roleid;
        public int sex;
        public float successRate;
        public int strenglenCount;
        public bool isOnLine;
        public MsgOtherUserInfo()
        {
        }
        public override void Sn(MsgSn sn)
        {
            sn.Write(targetuserid).
                Write(roleid).
                Write(sex).
                Write(username).
                Write(area).
                Write(successRate).
                Write(strenglenCount).
                Write(isOnLine);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref targetuserid).
                Read(ref roleid).
                Read(ref sex).
                Read(out username).
                Read(out area).
                Read(ref successRate).
                Read(ref strenglenCount).
                Read(ref isOnLine);
        }
    }
    /// <summary>
    /// Carries one int state after the head.
    /// </summary>
    public class MsgUpdateGameServerState : MsgBase
    {
        public int state;
        public MsgUpdateGameServerState()
        {
            msgID = (ushort)MsgIdDefine.MsgUpdateGameServerState;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(state);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref state);
        }
    }
    /// <summary>
    /// Nested chat entry: a uint user id and three strings, with time carried as text rather than a
    /// number. Each string is replaced on read, so "none" is only a send-side default.
    /// </summary>
    public class MsgChatInfo : IMsg
    {
        public uint userid;
        public string username = "none";
        public string chatText = "none";
        public string time = "none";
        public MsgChatInfo()
        {
        }

        public override void Sn(MsgSn sn)
        {
            sn.Write(userid).
                Write(username).
                Write(chatText).
                Write(time);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref userid).
                Read(out username).
                Read(out chatText).
                Read(out time);
        }
    }
    /// <summary>
    /// Carries an address string followed by an int port. Usn reads ip with out and port with ref,
    /// in that order.
    /// </summary>
    public class MsgMappGame : MsgBase
    {
        public string ip = "none";
        public int port = 0;
        public MsgMappGame()
        {
            this.msgID = (ushort)MsgIdDefine.MsgMappGame;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(ip).Write(port);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(out ip).Read(ref port);
        }
    }
    /// <summary>
    /// Carries a single string, regionName, after the head.
    /// </summary>
    public class MsgUpdateRegionNameInDb : MsgBase
    {
        public string regionName = "none";
        public MsgUpdateRegionNameInDb()
        {
            msgID = (ushort)(MsgIdDefine.MsgUpdateRegionNameInDb);
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(regionName);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(out regionName);
        }
    }
    /// <summary>
    /// Carries one int reason after the head.
    /// </summary>
    public class MsgCloseUserByServer : MsgBase
    {
        public int reason;
        public MsgCloseUserByServer()
        {
            msgID = (ushort)(MsgIdDefine.MsgCloseUserByServer);
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(reason);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref reason);
        }
    }
    /// <summary>
    /// Body-less notice. Usn reads nothing.
    /// </summary>
    public class MsgUserLeave : MsgBase
    {
        public MsgUserLeave()
        {
            msgID = (ushort)(MsgIdDefine.MsgUserLeave);
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        public override void Usn(MsgUsn usn)
        {
        }
    }
    /// <summary>
    /// Body-less message that does not override Usn, so reading falls through to MsgBase.Usn.
    /// </summary>
    public class MsgNewUser : MsgBase
    {
        public MsgNewUser()
        {
            msgID = (ushort)(MsgIdDefine.MsgNewUser);
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
    }
    /// <summary>
    /// Nested role record: an int id, four floats and an int level. Wire order matches declaration
    /// order, and each role in a roles list is laid out this way one after another.
    /// </summary>
    public class MsgRole : IMsg
    {
        public int roleid;
        public float moveSpeed;
        public float drawSpeed;
        public float backTime;
        public float rebornTime;
        public int roleLevel;
        public MsgRole() { }
        public override void Sn(MsgSn sn)
        {
            sn.Write(roleid).
                 Write(moveSpeed).
                 Write(drawSpeed).
                 Write(backTime).
                 Write(rebornTime).
                 Write(roleLevel);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref roleid).
                Read(ref moveSpeed).
                Read(ref drawSpeed).
                Read(ref backTime).
                Read(ref rebornTime).
                Read(ref roleLevel);
        }
    }
    /// <summary>
    /// Nested record of five floats, written in declaration order.
    /// </summary>
    public class MsgPower : IMsg
    {
        public float MaxPower;
        public float PowerRiseSpeed;
        public float FirstBreakPower;
        public float SecondBreakPower;
        public float ThirdBreakPower;
        public MsgPower() { }
        public override void Sn(MsgSn sn)
        {
            sn.Write(MaxPower).
                Write(PowerRiseSpeed).
                Write(FirstBreakPower).
                Write(SecondBreakPower).
                Write(ThirdBreakPower);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref MaxPower).
                Read(ref PowerRiseSpeed).
                Read(ref FirstBreakPower).
                Read(ref SecondBreakPower).
                Read(ref ThirdBreakPower);
        }
    }
    /// <summary>
    /// Full user record. It shares many fields with MsgSaveUserInfo but adds userName, isgm, sex,
    /// accuday and offlinechat, which shifts the position of every later shared field.
    /// </summary>
    public class MsgUserInfo : MsgBase
    {
        public int userid;
        public string userName = "none";
        public int gold;
        public int stone;
        public int roleIndex;
        public int isgm;
        public int victorycount;
        public int failcount;
        public int sex;
        public int accuday;
        public float totalArea;
        public int totalscore;
        public Dictionary<int, int> items = new Dictionary<int, int>();
        public Dictionary<int, int> strengleitem = new Dictionary<int, int>();
        public List<int> quickitem = new List<int>();
        public List<MsgRole> roles = new List<MsgRole>();
        public MsgPower power = new MsgPower();
        public List<MsgChatInfo> offlinechat = new List<MsgChatInfo>();
        public List<uint> friend = new List<uint>();

        public MsgUserInfo()
        {
            this.msgID = (ushort)MsgIdDefine.MsgUserInfo;
        }

        public override void Sn(MsgSn sn)
        {
            // After power, the order is isgm, victorycount, failcount, offlinechat, sex, friend,
            // accuday, totalArea, totalscore. offlinechat and friend are lists sitting between
            // plain ints, so a wrong position would misread their counts.
            WriteHead(sn).
                Write(userid).
                Write(userName).
                Write(gold).
                Write(stone).
                Write(items).
                Write(strengleitem).
                Write(quickitem).
                Write(roleIndex).
                Write(roles).
                Write(power).
                Write(isgm).
                Write(victorycount).
                Write(failcount).
                Write(offlinechat).
                Write(sex).
                Write(friend).
                Write(accuday).
                Write(totalArea).
                Write(totalscore);
        }
        public override void Usn(MsgUsn usn)
        {
            // Reads in the same order as Sn. userName is replaced through out, while the
            // dictionaries and lists are filled in their existing instances.
            usn.Read(ref userid).
                Read(out userName).
                Read(ref gold).
                Read(ref stone).
                Read(items).
                Read(strengleitem).
                Read(quickitem).
                Read(ref roleIndex).
                Read(roles).
                Read(ref power).
                Read(ref isgm).
                Read(ref victorycount).
                Read(ref failcount).
                Read(offlinechat).
                Read(ref sex).
                Read(friend).
                Read(ref accuday).
                Read(ref totalArea).
                Read(ref totalscore);
        }
    }
    /// <summary>
    /// Carries a uint userid, then the userName string, then an int sex.
    /// </summary>
    public class MsgUserEnterGame : MsgBase
    {
        public uint userid;
        public string userName = "none";
        public int sex;

        public MsgUserEnterGame()
        {
            this.msgID = (ushort)MsgIdDefine.MsgUserEnterGame;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(userid).Write(userName).Write(sex);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref userid).Read(out userName).Read(ref sex);
        }
    }
    /// <summary>
    /// Nested region entry. Only the lowercase fields travel on the wire. Wire order is id,
    /// isDoubleLine, isNewRegion, serverState, regionName, serverIp1, serverPort1, serverIp2,
    /// serverPort2, which differs from the order the fields are declared in.
    /// </summary>
    public class MsgRegionInfoToClient : IMsg
    {
        public int id;
        public string regionName = "none";
        public int isDoubleLine;
        public int isNewRegion;
        public int serverState;
        public string serverIp1 = "none";
        public string serverIp2 = "none";
        public int serverPort1;
        public int serverPort2;

        public MsgRegionInfoToClient() { }
        /// <summary>
        /// These auto-properties keep their own backing storage, separate from the lowercase fields
        /// above. Setting ID does not change id, and Sn and Usn never touch the properties.
        /// </summary>
        public int ID { get; set; }
        public int IsDoubleLine { get; set; }
        public int IsNewRegion { get; set; }
        public int ServerState { get; set; }
        public string RegionName { get; set; }
        public string ServerIp1 { get; set; }
        public int ServerPort1 { get; set; }
        public string ServerIp2 { get; set; }
        public int ServerPort2 { get; set; }

        public override void Sn(MsgSn sn)
        {
            sn.Write(id).
                Write(isDoubleLine).
                Write(isNewRegion).
                Write(serverState).
                Write(regionName).
                Write(serverIp1).
                Write(serverPort1).
                Write(serverIp2).
                Write(serverPort2);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref id).
                Read(ref isDoubleLine).
                Read(ref isNewRegion).
                Read(ref serverState).
                Read(out regionName).
                Read(out serverIp1).
                Read(ref serverPort1).
                Read(out serverIp2).
                Read(ref serverPort2);
        }
    }
    /// <summary>
    /// Carries a list of MsgRegionInfoToClient entries, each written without a head.
    /// </summary>
    public class MsgRegionList : MsgBase
    {
        public List<MsgRegionInfoToClient> regionlist = new List<MsgRegionInfoToClient>();
        public MsgRegionList()
        {
            this.msgID = (ushort)MsgIdDefine.MsgRegionList;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(regionlist);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(regionlist);
        }
    }
    /// <summary>
    /// Carries one region: an int id, the region name, an int flag, an address string and an int
    /// port. Each string is followed by an int, and the order must match in Sn and Usn.
    /// </summary>
    public class MsgRegionInfo : MsgBase
    {
        public int id;
        public string regionName = "none";
        public int isNewRegion;
        public string regionAddress;
        public int regionPort;

        public MsgRegionInfo()
        {
            this.msgID = (ushort)MsgIdDefine.MsgRegionInfo;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).
                Write(id).
                Write(regionName).
                Write(isNewRegion).
                Write(regionAddress).
                Write(regionPort);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref id).
                Read(out regionName).
                Read(ref isNewRegion).
                Read(out regionAddress).
                Read(ref regionPort);
        }
    }
    /// <summary>
    /// Carries three strings in the order userName, password, mei. Each is replaced on read, so
    /// "none" is only what Sn sends for a field that was never set.
    /// </summary>
    public class MsgUserLogin : MsgBase
    {
        public string userName = "none";
        public string password = "none";
        public string mei = "none";

        public MsgUserLogin()
        {
            this.msgID = (ushort)MsgIdDefine.MsgUserLogin;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(userName).Write(password).Write(mei);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(out userName).Read(out password).Read(out mei);
        }
    }
}
