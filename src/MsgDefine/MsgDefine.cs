/*
 * Defines the network messages passed between the client and the servers. Each one is a MsgBase
 * subclass whose constructor sets a numeric msgID and whose Sn and Usn methods mirror each other.
 * Sn calls WriteHead and then chains one Write per field. Usn chains the matching Reads in the
 * same order, so each pair of chains is the wire layout and both must be edited together. Usn
 * starts at the first body field and reads no head. Value fields are read by ref, strings by out,
 * and lists and dictionaries are passed as instances, which is why every collection field has an
 * initializer.
 */
using System;
using System.Collections.Generic;
using Development;
using Development.Network;
using UnityEngine;

namespace MsgDefine
{
    #region 排行榜相关
    //请求上传
    //客户端上传自己的排名用作请求更新
    public class Msg_s2c_ResponseUpdateRanking : MsgBase
    {
        public int Ranking;
        public Msg_s2c_ResponseUpdateRanking()
        { 
            // Every constructor in this file sets a different msgID. Reusing a number already
            // taken here would give two classes the same ID.
            msgID = 15012u;
        }

        public override void Sn(MsgSn sn)
        {
            // WriteHead returns the writer, so the body Writes chain straight after it. Here the
            // body is a single int.
            WriteHead(sn).Write(Ranking);
        }

        public override void Usn(MsgUsn usn)
        {
            // Usn begins at Ranking and reads no head, unlike Sn, which begins with WriteHead.
            // Every message below has the same split.
            usn.Read(ref Ranking);
        }
    }
    #endregion

    public class Msg_c2s_s2c_NpcIsRest : MsgBase
    {
        public uint npcid;
        public bool isRest;
        public Msg_c2s_s2c_NpcIsRest()
        { 
            msgID = 20033u;
        }

        public override void Sn(MsgSn sn)
        {
            // The wire order is npcid (uint) then isRest (bool). Usn reads in that order, and
            // swapping either chain would shift every later value.
            WriteHead(sn).Write(npcid).Write(isRest);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref npcid).Read(ref isRest);
        }
    }
    
    public class Msg_s2c_IsHoleStone : MsgBase
    {
        /// <summary>
        /// Header-only message: Sn writes WriteHead and nothing else, so the msgID is the whole
        /// payload.
        /// </summary>
        public Msg_s2c_IsHoleStone()
        { 
            msgID = 20034u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }

        public override void Usn(MsgUsn usn)
        {
            // With no body fields, Usn calls MsgBase's own Usn instead of reading anything itself.
            base.Usn(usn);
        }
    }

    public class Msg_c2s_s2c_StoneLoadingPoint : MsgBase
    {
        public uint npcUid;
        /// <summary>
        /// The initializer gives Sn an object to write even if LoadingPoint is never set. Usn
        /// passes it by ref, so a read may replace it.
        /// </summary>
        public MsgVector3 LoadingPoint = new MsgVector3();
        public Msg_c2s_s2c_StoneLoadingPoint()
        {
            msgID = 20035u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(npcUid).Write(LoadingPoint);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref npcUid).Read(ref LoadingPoint);
        }
    }

    //bossi玩家多点攻击位置更新
    public class Msg_c2s_s2c_MultilPoints : MsgBase
    {
        public uint npcid;
        /// <summary>
        /// Read(points) gets the list itself rather than a ref to the field. It can only fill this
        /// existing list, so the initializer must supply one.
        /// </summary>
        public List<MsgVector3> points = new List<MsgVector3>();
        public Msg_c2s_s2c_MultilPoints()
        {
            msgID = 40011u;
        }

        public override void Sn(MsgSn sn)
        {
            // npcid comes first, then the list, and Usn reads them in that order.
            WriteHead(sn).Write(npcid).Write(points);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref npcid).Read(points);
        }
    }

    /// <summary>
    /// Same layout as Msg_c2s_ShareRequstReleaseSkillEffect below: a uint npcid and a bool isSelf.
    /// Only msgID 40012 versus 40013 tells the two apart.
    /// </summary>
    public class Msg_c2s_ShareRequstReleaseSkill : MsgBase
    {
        public uint npcid;
        public bool isSelf;
        public Msg_c2s_ShareRequstReleaseSkill()
        { 
            msgID = 40012u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(npcid).Write(isSelf);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref npcid).Read(ref isSelf);
        }
    }

    public class Msg_c2s_ShareRequstReleaseSkillEffect : MsgBase
    {
        public uint npcid;
        public bool isSelf;
        public Msg_c2s_ShareRequstReleaseSkillEffect()
        { 
            msgID = 40013u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(npcid).Write(isSelf);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref npcid).Read(ref isSelf);
        }
    }
        
    public class Msg_g2s_System : MsgBase
    {
        /// <summary>
        /// Both strings start as "none" rather than null, so a message sent without setting them
        /// carries that text.
        /// </summary>
        public string Command = "none";
        public string Params = "none";
        public Msg_g2s_System()
        {
            msgID = 40001u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Command).Write(Params);
        }

        public override void Usn(MsgUsn usn)
        {
            // Strings use out because Read assigns a new string; the starting "none" values are
            // replaced on every read.
            usn.Read(out Command).Read(out Params);
        }
    }

    //////////////////////////Web相关
    public class H2sMsgBase
    {
        /// <summary>
        /// Shared id for the web-side classes below. Unlike MsgBase subclasses, these classes have
        /// no msgID, Sn or Usn.
        /// </summary>
        public int id;
    }

    ////////////Client & Server
    //请求商店数据
    public class H2s_RequstShopInfo : H2sMsgBase
    {
        /// <summary>
        /// Holds the same values as the body of Msg_h2s_RequstPayShopInfo, plus regionId.
        /// </summary>
        public int regionId;
        public uint userId;
        public long roleUid;
        public int shopId;
    }

    //返回商店数据
    public class S2h_ResponseShopInfo : H2sMsgBase
    {
        /// <summary>
        /// The fields match Msg_s2h_ResponsePayShopInfo's body. Here the strings have no "none"
        /// default, so name and decription are null until assigned.
        /// </summary>
        public int status;
        public uint userId;
        public long roleUid;
        public int shopId;
        public string name;
        public int credit;
        public int price;
        public string decription;
    }

    //支付成功
    public class H2s_RequstPaySuccess : H2sMsgBase
    {
        /// <summary>
        /// The same four values as Msg_h2s_PaySuccess, where orderId defaults to "none" instead of
        /// null.
        /// </summary>
        public string orderId;
        public int regionId;
        public uint userId;
        public long roleUid;
    }

    //支付响应
    public class S2h_ResponseSuccess : H2sMsgBase
    {
        public int status;
    }

    //请求商店支付商品信息
    public class Msg_h2s_RequstPayShopInfo : MsgBase
    {
        public long roleUid;
        public uint userId;
        public int shopId;
        public Msg_h2s_RequstPayShopInfo()
        {
            msgID = 40003u;
        }

        public override void Sn(MsgSn sn)
        {
            // The three fields are written in declaration order: long, uint, int. Usn reads them
            // with matching ref types.
            WriteHead(sn).Write(roleUid).Write(userId).Write(shopId);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref roleUid).Read(ref userId).Read(ref shopId);
        }
    }

    //返回商店支付商品信息
    public class Msg_s2h_ResponsePayShopInfo : MsgBase
    {
        public int status;
        public long roleUid;
        public uint userId;
        public int shopId;
        /// <summary>
        /// Defaults keep both strings non-null when a response is built without filling them.
        /// </summary>
        public string name = "none";
        public int credit;
        public int price;
        public string decription = "none";
        public Msg_s2h_ResponsePayShopInfo()
        {
            msgID = 40004u;
        }

        public override void Sn(MsgSn sn)
        {
            // Eight body fields in declaration order. name and decription are the only strings, so
            // Usn switches from ref to out at exactly those two positions.
            WriteHead(sn).Write(status).Write(roleUid).Write(userId).Write(shopId).Write(name).Write(credit).Write(price).Write(decription);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref status).Read(ref roleUid).Read(ref userId).Read(ref shopId).Read(out name).Read(ref credit).Read(ref price).Read(out decription);
        }
    }

    //告诉游戏服务器 支付成功
    public class Msg_h2s_PaySuccess : MsgBase
    {
        public string orderId = "none";
        public int regionId;
        public uint userId;
        public long roleUid;
        public Msg_h2s_PaySuccess()
        {
            msgID = 40006u;
        }

        public override void Sn(MsgSn sn)
        {
            // orderId goes first as a string, ahead of the numeric ids. H2s_RequstPaySuccess holds
            // the same four values.
            WriteHead(sn).Write(orderId).Write(regionId).Write(userId).Write(roleUid);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(out orderId).Read(ref regionId).Read(ref userId).Read(ref roleUid);
        }
    }

    //游戏服务器告诉游戏系统服务器 IP 支付成功
    public class Msg_s2s_ResponsePaySuccess : MsgBase
    {
        public int regionId;
        public uint userid;
        public long roleUid;
        /// <summary>
        /// isFirst is declared before the dictionaries but goes on the wire between them; see Sn.
        /// </summary>
        public bool isFirst;//首充标识
        public Dictionary<int, int> payInfo = new Dictionary<int, int>();//key(itemid)->(itemcount)
        /// <summary>
        /// Maps int keys to string values. Msg_s2c_PaySuccess and Msg_c2s_PayOk use the same type
        /// for their field of this name.
        /// </summary>
        public Dictionary<int, string> payNeedOkInfo = new Dictionary<int, string>();//key(itemid)->(itemcount)
        public Msg_s2s_ResponsePaySuccess()
        {
            msgID = 40007u;
        }

        public override void Sn(MsgSn sn)
        {
            // Wire order is not declaration order: payInfo is written before isFirst, and
            // payNeedOkInfo comes last. Usn repeats this order. Moving field declarations changes
            // nothing, but reordering either chain breaks decoding.
            WriteHead(sn).Write(regionId).Write(userid).Write(roleUid).Write(payInfo).Write(isFirst).Write(payNeedOkInfo);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref regionId).Read(ref userid).Read(ref roleUid).Read(payInfo).Read(ref isFirst).Read(payNeedOkInfo);
        }
    }

    //游戏服务器告诉逻辑服务器 离线物品
    public class Msg_s2d_AddOffLineItem : MsgBase
    {
        public uint userid;
        /// <summary>
        /// Read(items) fills this existing list in place, so the field has to hold a list when Usn
        /// runs.
        /// </summary>
        public List<Struct_Item> items = new List<Struct_Item>();
        public Msg_s2d_AddOffLineItem()
        {
            msgID = 40008u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(userid).Write(items);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref userid).Read(items);
        }
    }

    //逻辑服务器告诉游戏服务器支付成功
    public class Msg_s2c_PaySuccess : MsgBase
    {
        public Dictionary<int, string> payNeedOkInfo = new Dictionary<int, string>();//key(itemid)->(itemcount)
        public Msg_s2c_PaySuccess()
        {
            msgID = 40009u;
        }

        public override void Sn(MsgSn sn)
        {
            // The whole body is the one dictionary. It is passed without ref and filled in place
            // on read.
            WriteHead(sn).Write(payNeedOkInfo);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(payNeedOkInfo);
        }
    }

    //客户端响应支付成功
    public class Msg_c2s_PayOk : MsgBase
    {
        public int regionId;
        public uint userId;
        public long roleUid;
        public Dictionary<int, string> payNeedOkInfo = new Dictionary<int, string>();//key(itemid)->(itemcount)
        public Msg_c2s_PayOk()
        {
            msgID = 40010u;
        }

        public override void Sn(MsgSn sn)
        {
            // The three ids come first and the dictionary last, mirrored by Usn.
            WriteHead(sn).Write(regionId).Write(userId).Write(roleUid).Write(payNeedOkInfo);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref regionId).Read(ref userId).Read(ref roleUid).Read(payNeedOkInfo);
        }
    }

	public class MsgTool
	{
        /// <summary>
        /// Tolerance for IsFloatEqual. The test is strict (&lt;), so a computed difference equal to
        /// this value counts as unequal.
        /// </summary>
        public const float FLOAT_OFFSET = 0.002f;
        /// <summary>
        /// Returns true when |a - b| &lt; 0.002. For example, 1.0 and 1.0015 differ by 0.0015 and
        /// compare equal, while 1.0 and 1.0025 differ by 0.0025 and do not. If either argument is
        /// NaN, the difference is NaN, the comparison is false, and the method returns false.
        /// </summary>
        public static bool IsFloatEqual(float a, float b)
        {
            if (Math.Abs(a - b) < FLOAT_OFFSET)
            {
                return true;
            }
            return false;
        }
	}
	
    //返回平台奖励详细信息(游戏服务器向逻辑服务器发送)
    public class MsgPlatformGiftBagRetToDb : MsgBase
    {
        public uint userid;
        public int addGold;
        public int addStone;
        /// <summary>
        /// The int-to-int dictionary is written after the two int totals and filled in place by
        /// Usn.
        /// </summary>
        public Dictionary<int, int> addItems = new Dictionary<int, int>();
        public MsgPlatformGiftBagRetToDb()
        {
            // The gift-bag and platform messages count down from 1080 through 1075.
            msgID = 1080u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(userid).Write(addGold).Write(addStone).Write(addItems);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref userid).Read(ref addGold).Read(ref addStone).Read(addItems);
        }
    }

    //返回平台奖励详细信息(逻辑服务器向客户端发送)
    public class MsgPlatformGiftBagRetToClient : MsgBase
    {
        public string giftName = "none";
        public string awardDescription = "none";
        public int addGlod;
        public int addStone;
        public Dictionary<int, int> addItems = new Dictionary<int, int>();
        /// <summary>
        /// ret is the last value on the wire, read only after addItems has been filled.
        /// </summary>
        public int ret;//1失败,2成功,3该平台奖励已领
        public MsgPlatformGiftBagRetToClient()
        {
            msgID = 1079u;
        }

        public override void Sn(MsgSn sn)
        {
            // The body is two strings, two ints, the dictionary and then ret; Usn uses out only
            // for the strings.
            WriteHead(sn).Write(giftName).Write(awardDescription).Write(addGlod).Write(addStone).Write(addItems).Write(ret);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(out giftName).Read(out awardDescription).Read(ref addGlod).Read(ref addStone).Read(addItems).Read(ref ret);
        }
    }

    //返回平台奖励详细信息
    public class MsgPlatformGiftBagRet : MsgBase
    {
        public uint userid;
        public string cdKey = "none";
        /// <summary>
        /// Declared after cdKey but written before it; see Sn.
        /// </summary>
        public uint gameServerLinkId;
        public int gold;
        public int stone;
        public Dictionary<int, int> items = new Dictionary<int, int>();
        public string giftName = "none";
        public string awardDescription = "none";
        public int ret;//1失败,2成功,3该平台奖励已领
        public MsgPlatformGiftBagRet()
        {
            msgID = 1078u;
        }

        public override void Sn(MsgSn sn)
        {
            // Wire order swaps two fields against the declarations: gameServerLinkId is written
            // before cdKey. Usn reads them in the same swapped order.
            WriteHead(sn).Write(userid).Write(gameServerLinkId).Write(cdKey).Write(gold).Write(stone).Write(items).Write(giftName).Write(awardDescription).Write(ret);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref userid).Read(ref gameServerLinkId).Read(out cdKey).Read(ref gold).Read(ref stone).Read(items).Read(out giftName).Read(out awardDescription).Read(ref ret);
        }
    }

    //平台礼包(发送网关服务器)
    public class MsgPlatformGiftBag : MsgBase
    {
        public uint userid;
        public uint gameServerLinkId;
        public int promotion_platform;
        /// <summary>
        /// Defaults to "none" so Sn always has a non-null string to write.
        /// </summary>
        public string cdKey = "none";//领取码
        public MsgPlatformGiftBag()
        {
            msgID = 1077u;
        }

        public override void Sn(MsgSn sn)
        {
            // Both uint ids go first, then the int and the string.
            WriteHead(sn).Write(userid).Write(gameServerLinkId).Write(promotion_platform).Write(cdKey);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref userid).Read(ref gameServerLinkId).Read(ref promotion_platform).Read(out cdKey);
        }
    }

    public class MsgPlatformLogionRet : MsgBase
    {
        /// <summary>
        /// An int here, while the other messages in this file declare userid as uint.
        /// </summary>
        public int userid;
        public int sex;//1 female 2 male
        public int platform;
        public int promotionPlatform;
        public string userName = "none";
        public string lastregionName = "none";
        public int longinRet;
        public MsgPlatformLogionRet()
        {
            msgID = 1076u;
        }

        public override void Sn(MsgSn sn)
        {
            // Wire order differs from declaration. platform and promotionPlatform come before sex,
            // and lastregionName is written before userName. Usn follows this exact order, so both
            // chains must change together.
            WriteHead(sn).Write(userid).Write(platform).Write(promotionPlatform).Write(sex).Write(lastregionName).Write(userName).Write(longinRet);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref userid).Read(ref platform).Read(ref promotionPlatform).Read(ref sex).Read(out lastregionName).Read(out userName).Read(ref longinRet);
        }
    }

    public class MsgPlatformLogion : MsgBase
    {
        public int platform;
        public int promotionPlatform;
        public string platformId = "none";
        public MsgPlatformLogion()
        {
            msgID = 1075u;
        }

        public override void Sn(MsgSn sn)
        {
            // platformId is the one string and comes last, so Usn ends with an out read.
            WriteHead(sn).Write(platform).Write(promotionPlatform).Write(platformId);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref platform).Read(ref promotionPlatform).Read(out platformId);
        }
    }

    public class MsgUpdateOtherArea : MsgBase
    {
        public float Area;
        public MsgUpdateOtherArea()
        {
            msgID = 1074u;
        }

        public override void Sn(MsgSn sn)
        {
            // A single float body, read back by ref.
            WriteHead(sn).Write(Area);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref Area);
        }
    }

    public class MsgOtherByDead : MsgBase
    {
        public MsgOtherByDead()
        {
            msgID = 1073u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }

        public override void Usn(MsgUsn usn)
        {
            // No body to read, so it calls the base Usn.
            base.Usn(usn);
        }
    }


	public class MsgNetActivityGameElem : MsgBase
    {
        /// <summary>
        /// A list of ints, written whole and filled in place on read.
        /// </summary>
        public List<int> ids = new List<int>();
        public MsgNetActivityGameElem()
        {			
            msgID = 1072u;//客户端问服务器要掉落的物品（buffid）
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(ids);	
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ids);
        }
    }

	public class MsgBackSelfShape : MsgBase
	{		
		public List<MsgVector2> selfShape = new List<MsgVector2>();	
		public List<int> Ids = new List<int>();
		public float Area;
		public MsgBackSelfShape()
		{			
			msgID = 1071u;
		}
		
		public override void Sn(MsgSn sn)
		{
			// Two lists, then a float. Area is read last by ref once both lists have been filled.
			WriteHead(sn).Write(selfShape).Write(Ids).Write(Area);	
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(selfShape).Read(Ids).Read(ref Area);
		}
	}

	public class MsgUpdateShape : MsgBase
	{		
		/// <summary>
		/// Same element type as the CurrShape list in MsgInitShapeAndBuilding.
		/// </summary>
		public List<MsgVector2> CurrShape = new List<MsgVector2>();	
		public MsgUpdateShape()
		{			
			msgID = 1070u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(CurrShape);		
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(CurrShape);		
		}
	}


    public class MsgNewShapeInvalid : MsgBase
    {
        public float lineLenth;
        public MsgNewShapeInvalid()
        {
            msgID = 1069u;
        }

        public override void Sn(MsgSn sn)
        {
            // A one-float body.
            WriteHead(sn).Write(lineLenth);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref lineLenth);
        }
    }

	/// <summary>
	/// Implements IMsg rather than MsgBase: there is no msgID, and Sn writes no head. It is
	/// serialized as bare id and Pos inside an enclosing message, such as the Buildings list of
	/// MsgInitShapeAndBuilding.
	/// </summary>
	public class MsgBuilding: IMsg
	{
		public int id;
		public MsgVector2 Pos = new MsgVector2();
		
		public override void Sn(MsgSn sn)
		{
			// Only the two fields are written, so the enclosing message's head is the only head in
			// the stream.
			sn.Write(id).Write(Pos);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref id).Read(ref Pos);
		}
	}

	public class MsgInitShapeAndBuilding : MsgBase
	{
		/// <summary>
		/// Holds MsgBuilding elements, each of whose Sn writes just id and Pos. The list is written
		/// before CurrShape.
		/// </summary>
		public List<MsgBuilding> Buildings = new List<MsgBuilding>();
		public List<MsgVector2> CurrShape= new List<MsgVector2>();
		public MsgInitShapeAndBuilding()
		{
			
			msgID = 1067u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(Buildings).Write(CurrShape);
		}

		public override void Usn(MsgUsn usn)
		{
			// Both lists are passed without ref and filled in place, in the same order Sn wrote
			// them.
			usn.Read(Buildings).Read(CurrShape);
		}
	}
	
	public class MsgServerBackSearchRet : MsgBase
	{
		public int isSuccess;
		/// <summary>
		/// Initialized so Sn has an object to write. Usn passes it by ref and may replace it.
		/// </summary>
		public MsgOtherUserInfo info = new MsgOtherUserInfo();
		public MsgServerBackSearchRet()
		{
			
			msgID = 1066u;
		}

		public override void Sn(MsgSn sn)
		{
			// An int flag, then the nested info object.
			WriteHead(sn).Write(isSuccess).Write(info);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref isSuccess).Read(ref info);
		}
	}

	public class MsgClientSearchPlayer : MsgBase
	{		
		public uint targetId;
		public MsgClientSearchPlayer()
		{
			
			msgID = 1065u;
		}
		
		public override void Sn(MsgSn sn)
		{
			// A single uint, the target id.
			WriteHead(sn).Write(targetId);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref targetId);
		}
	}
	
	public class MsgTargetAgreeChallenge : MsgBase
	{		
		public uint userid;
		public int roleid;
		public string username = "none";
		public MsgTargetAgreeChallenge()
		{
			
			msgID = 1064u;
		}
		
		public override void Sn(MsgSn sn)
		{
			// Two numbers, then the name string, which Usn reads with out.
			WriteHead(sn).Write(userid).Write(roleid).Write(username);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref userid).Read(ref roleid).Read(out username);
		}
	}
	/// <summary>
	/// Header-only and overrides only Sn, so decoding uses whatever Usn MsgBase provides.
	/// </summary>
	public class MsgUserCancleChallenge : MsgBase
	{
		public MsgUserCancleChallenge()
		{
			
			msgID = 1063u;
		}        
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn);
		}
	}
	
	/// <summary>
	/// Same layout as MsgSynMummyStopMove: an int buildingid and a MsgVector2 currPos. Only msgID
	/// 1062 versus 1060 differs.
	/// </summary>
	public class MsgSynSamllElemStopMove : MsgBase
	{	
		public int buildingid;
		public MsgVector2 currPos = new MsgVector2();
		public MsgSynSamllElemStopMove()
		{
			
			msgID = 1062u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(buildingid).Write(currPos);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref buildingid).Read(ref currPos);
		}
	}
	
	/// <summary>
	/// Same layout as MsgSynMummyStartMove: buildingid, a MsgVector3 dir and a float moveSpeed.
	/// Only msgID 1061 versus 1059 differs.
	/// </summary>
	public class MsgSynSmallElemStartMove : MsgBase
	{	
		public int buildingid;
		/// <summary>
		/// Initialized so Sn never writes an unset reference. Usn reads it by ref.
		/// </summary>
		public MsgVector3 dir = new MsgVector3();
		
		public float moveSpeed;
		
		public MsgSynSmallElemStartMove()
		{
			
			msgID = 1061u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(buildingid).Write(dir).Write(moveSpeed);
		}

		public override void Usn(MsgUsn usn)
		{
			// Reads buildingid, dir and moveSpeed in the order Sn wrote them.
			usn.Read(ref buildingid).Read(ref dir).Read(ref moveSpeed);
		}
	}
	
	public class MsgSynMummyStopMove : MsgBase
	{	
		public int buildingid;
		public MsgVector2 currPos = new MsgVector2();
		public MsgSynMummyStopMove()
		{
			
			msgID = 1060u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(buildingid).Write(currPos);
		}

		public override void Usn(MsgUsn usn)
		{
			// Reads buildingid then currPos, mirroring Sn.
			usn.Read(ref buildingid).Read(ref currPos);
		}
	}
	
	public class MsgSynMummyStartMove : MsgBase
	{	
		public int buildingid;
		public MsgVector3 dir = new MsgVector3();
		
		public float moveSpeed;
		
		public MsgSynMummyStartMove()
		{
			
			msgID = 1059u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(buildingid).Write(dir).Write(moveSpeed);
		}

		public override void Usn(MsgUsn usn)
		{
			// Reads buildingid, dir, then moveSpeed.
			usn.Read(ref buildingid).Read(ref dir).Read(ref moveSpeed);
		}
	}
	
	public class MsgSynRoleStopMove : MsgBase
	{	
		/// <summary>
		/// The role stop message has no id field, only a position.
		/// </summary>
		public MsgVector2 currPos = new MsgVector2();
		public MsgSynRoleStopMove()
		{
			
			msgID = 1058u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(currPos);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref currPos);
		}
	}
	
	public class MsgSynRoleStartMove : MsgBase
	{	
		/// <summary>
		/// The role start message carries a MsgVector2 position as well as the MsgVector3
		/// direction, unlike the building start messages, which send only dir.
		/// </summary>
		public MsgVector2 CurrPos = new MsgVector2();
		public MsgVector3 dir = new MsgVector3();
		
		public float moveSpeed;
		
		public MsgSynRoleStartMove()
		{
			
			msgID = 1057u;
		}
		
		public override void Sn(MsgSn sn)
		{
			// CurrPos, dir, then moveSpeed; Usn matches this order.
			WriteHead(sn).Write(CurrPos).Write(dir).Write(moveSpeed);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref CurrPos).Read(ref dir).Read(ref moveSpeed);
		}
	}

	/// <summary>
	/// Same one-int layout as MsgDataResponseStone below. msgID 1056 versus 1055 is the only
	/// difference.
	/// </summary>
	public class MsgNoticeClientUpdateStone : MsgBase
	{
		public int newStone;
		
		public MsgNoticeClientUpdateStone()
		{
			
			msgID = 1056u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(newStone);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref newStone);
		}
	}

	public class MsgDataResponseStone : MsgBase
	{
		public int newStone;
		
		public MsgDataResponseStone()
		{
			
			msgID = 1055u;
		}
		
		public override void Sn(MsgSn sn)
		{
			// One int, read back by ref.
			WriteHead(sn).Write(newStone);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref newStone);
		}
	}

	public class MsgRequstDbGetStone : MsgBase
	{
		public int ShopId;
		
		public MsgRequstDbGetStone()
		{
			
			msgID = 1054u;
		}
		
		public override void Sn(MsgSn sn)
		{
			// One int body, ShopId.
			WriteHead(sn).Write(ShopId);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref ShopId);
		}
	}
	
	/// <summary>
	/// Header-only with no Usn override, like MsgUserCancleChallenge.
	/// </summary>
	public class MsgClientPaySuccess : MsgBase
	{
		public MsgClientPaySuccess()
		{
			
			msgID = 1053u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn);
		}
	}
    #region 进游戏更新道具快捷使用列表
    //客户端向服务器发送快捷列表
    public class MsgNoticeServerUpdateQuickItem : MsgBase
    {
        /// <summary>
        /// The ids in the list are written whole and filled in place by Read.
        /// </summary>
        public List<int> quickItem = new List<int>();
        public MsgNoticeServerUpdateQuickItem()
        {

            msgID = 1012u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(quickItem);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(quickItem);
        }
    }
    #endregion

    #region 更改角色相关
    public class MsgNoticeServerRoleLevelUp : MsgBase
    {
        public int roleindex;
        /// <summary>
        /// The nested role object is initialized so Sn has something to write. Usn reads it by ref.
        /// </summary>
        public MsgRole roleInfo = new MsgRole();
        public MsgNoticeServerRoleLevelUp()
        {

            msgID = 1011u;
        }

        public override void Sn(MsgSn sn)
        {
            // The role index comes first, then the nested role data.
            WriteHead(sn).Write(roleindex).Write(roleInfo);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref roleindex).Read(ref roleInfo);
        }
    }

    public class MsgNoticeServerChangeRole : MsgBase
    {
        public int CurrRoleIndex;
        public MsgNoticeServerChangeRole()
        {

            msgID = 1010u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(CurrRoleIndex);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref CurrRoleIndex);
        }
    }

    public class MsgNoticeServerAddRole : MsgBase
    {
        /// <summary>
        /// Same nested type as in MsgNoticeServerRoleLevelUp, but with no index field.
        /// </summary>
        public MsgRole roleInfo = new MsgRole();
        public MsgNoticeServerAddRole()
        {

            msgID = 1009u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(roleInfo);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref roleInfo);
        }
    }
    #endregion

	
	/// <summary>
	/// Same layout as MsgNoticeServerAddItem: itemid then itemcount, both ints. msgID 1008 versus
	/// 1007 tells them apart.
	/// </summary>
	public class MsgNoticeServerAddStrenglenItem : MsgBase
	{
		public int itemid;
		public int itemcount;

		public MsgNoticeServerAddStrenglenItem()
		{

			msgID = 1008u;
		}

		public override void Sn(MsgSn sn)
		{
			// Two ints in declaration order.
			WriteHead(sn).Write(itemid).Write(itemcount);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref itemid).Read(ref itemcount);
		}
	}
	//客户端向服务器发送添加物品
	public class MsgNoticeServerAddItem : MsgBase
    {
        public int itemid;
        public int itemcount;

        public MsgNoticeServerAddItem()
        {

            msgID = 1007u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(itemid).Write(itemcount);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref itemid).Read(ref itemcount);
        }
    }
    //客户端向服务器发送添加钻石
    public class MsgNoticeServerAddStone : MsgBase
    {
        /// <summary>
        /// Same one-int layout as MsgNoticeServerAddGold. Only msgID 1006 versus 1005 distinguishes
        /// them.
        /// </summary>
        public int AddCount;

        public MsgNoticeServerAddStone()
        {

            msgID = 1006u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(AddCount);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref AddCount);
        }
    }
    //客户端向服务器发送添加金币
    public class MsgNoticeServerAddGold : MsgBase
    {
        public int AddCount;

        public MsgNoticeServerAddGold()
        {

            msgID = 1005u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(AddCount);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref AddCount);
        }
    }
	//逻辑服告诉客户端 挑战返回
	public class MsgUpdateChallengeRet : MsgBase
	{
		/// <summary>
		/// A float followed by three ints on the wire.
		/// </summary>
		public float totalArea;
		public int totalScore;
		public int successCount;
		public int failCount;
		
		public MsgUpdateChallengeRet()
		{
			
			msgID = 1014u;
		}
		
		public override void Sn(MsgSn sn)
		{
			// totalArea is a float and the three counts are ints; Usn reads each by ref in this
			// order.
			WriteHead(sn).Write(totalArea).Write(totalScore).Write(successCount).Write(failCount);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref totalArea).Read(ref totalScore).Read(ref successCount).Read(ref failCount);
		}
	}
	
	public class MsgActivityGameElem : MsgBase
	{
		/// <summary>
		/// A single id here, whereas MsgNetActivityGameElem sends a list of ids.
		/// </summary>
		public int id;
		
		public MsgActivityGameElem()
		{
			
			msgID = 1004u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(id);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref id);
		}
	}
	
	public class MsgFriendOffLine : MsgBase
	{
		/// <summary>
		/// The only body field is the uint id.
		/// </summary>
		public uint targetId;
		public MsgFriendOffLine()
		{
			
			msgID = 219u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(targetId);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref targetId);
		}
	}
	
	public class MsgFriendOnLine : MsgBase
	{
		/// <summary>
		/// Initialized so Sn always has an object. Usn reads it by ref and may replace it.
		/// </summary>
		public MsgOtherUserInfo info = new MsgOtherUserInfo();
		public MsgFriendOnLine()
		{
			
			msgID = 218u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(info);
		}

		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref info);
		}
	}

	/// <summary>
	/// Carries the three fields of MsgRequstChallenge in the same order, then adds isSuccess at the
	/// end.
	/// </summary>
	public class MsgRequstChallengeRet : MsgBase
	{
        public uint selfid;
        public string selfName="none";
        public uint targetid;
        public bool isSuccess;
		public MsgRequstChallengeRet()
		{	
			msgID = 234u;
		}
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(selfid).Write(selfName).Write(targetid).Write(isSuccess);
		}

		public override void Usn(MsgUsn usn)
		{
			// selfName sits between the two uints, so Usn switches to out for that one read.
			usn.Read(ref selfid).Read(out selfName).Read(ref targetid).Read(ref isSuccess);
		}
	}
	
	public class MsgRequstChallenge : MsgBase
	{
        public uint selfid;
        public string selfName="none";
        public uint targetid;
		
		public MsgRequstChallenge()
		{
			
			msgID = 233u;
		}
		
		public override void Sn(MsgSn sn)
		{
			WriteHead(sn).Write(selfid).Write(selfName).Write(targetid);
		}

		public override void Usn(MsgUsn usn)
		{
			// Reads selfid, selfName, then targetid, mirroring Sn.
			usn.Read(ref selfid).Read(out selfName).Read(ref targetid);
		}
	}
	
}
