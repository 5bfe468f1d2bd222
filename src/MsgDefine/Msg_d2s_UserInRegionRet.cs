/*
 * Defines messages for registration, username login, Msg_d2s_UserInRegionRet, role creation, the
 * full role snapshot, pet creation, removal and switching, and matchmaking, together with the row
 * types they embed. Sn writes the header and then the fields, and Usn reads the fields back in the
 * identical order. Msg_d2s_s2d_s2c_RoleInfo nests Struct_PetInfo, FreeBuyCountCd and many
 * collections, so its two call chains must stay aligned field by field. Struct_PetInfo is also
 * embedded in Msg_s2c_s2d_CreatePet and in the feed-list reply, so changing its layout changes
 * several messages at once.
 */
namespace MsgDefine
{
using System.Collections.Generic;


using MsgTypes;
using Development.Network;
	
	
	//*******************注册发送的消息 ************************/ 
	// 用于注册是 新用户注册
	public class MsgNewUserRegister : MsgBase
	{
		public MsgNewUserRegister()
		{
			msgID = MsgTypes.MsgID.eMI_NewUserRegister;
		}
		
		/// <summary>
		/// On the wire this is two ints and then a string, and Usn reads platform,
		/// promotionPlatform and promotionId in that same order.
		/// </summary>
		public int platform;
		public int promotionPlatform;
		public string promotionId = "none";
		
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(platform).Write(promotionPlatform).Write(promotionId);
		}
		
		public override void Usn( MsgUsn usn)
		{
			usn.Read(ref platform).Read(ref promotionPlatform).Read(out promotionId);
		}
	}
	
	// 用户名登陆
	public class MsgNewUserInfo : MsgBase
	{
		public MsgNewUserInfo()
		{
			msgID = MsgTypes.MsgID.eMI_NewUserInfo;
		}
		
		/// <summary>
		/// Both credentials are written as plain strings after the header, and each defaults to
		/// "none" until set.
		/// </summary>
		public string userName = "none";
		public string password = "none";
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(userName).Write(password);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(out userName).Read(out password);
		}
	}
	
	public class Msg_d2s_UserInRegionRet : MsgBase
	{
		public Msg_d2s_UserInRegionRet()
		{
			msgID = MsgTypes.MsgID.eMI_d2s_UserInRegionRet;
		}
		
		/// <summary>
		/// HaveRole and GmLevel are carried as ints, and this class gives no meaning to their
		/// values.
		/// </summary>
		public int HaveRole;
		public int GmLevel;
		public string MacAddress = "none";
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(HaveRole).Write(GmLevel).Write(MacAddress);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref HaveRole).Read(ref GmLevel).Read(out MacAddress);
		}
	}
	
	//************ 新用户无角色 需要创建角色角色***********//
	public class Msg_s2c_CreateRole 	: MsgBase
	{
		/// <summary>
		/// This is a header-only message with no Usn override, so reading uses MsgBase.
		/// </summary>
		public Msg_s2c_CreateRole()
		{
			msgID = MsgTypes.MsgID.eMI_s2c_CreateRole;
		}
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn);
		}
	}
	
	public class Msg_c2s_CreateRole :MsgBase
	{
		public Msg_c2s_CreateRole()
		{
			msgID = MsgTypes.MsgID.eMI_c2s_CreateRole;
		}
		
		public int RoleTemId;
		public string NickName = "none";
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(RoleTemId).Write(NickName);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref RoleTemId).Read(out NickName);
		}
	}
	
	/// <summary>
	/// Key is written before Value, so any reordering has to be made in Sn and Usn together.
	/// </summary>
	public class Stru_DoubleInt : IMsg
	{
		public int Key;
		public int Value;
		public override void Sn(MsgSn sn)
		{
			sn.Write(Key).Write(Value);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref Key).Read(ref Value);
		}
	}
	
	// 此结构体客户端和服务器都存在，改动需同时变化
	public class Struct_PetInfo : IMsg
	{
		public long uid;
		public int petid;
		public int level;
		public int starLevel;
		public int exp;
	    public float hp;
		public float mp;
		public float movespeed;
		public float drawspeed;
		public float mpSpeed;
		
		/// <summary>
		/// Skills are written as an int-to-float map between mpSpeed and FeedCount, and Usn fills
		/// this same dictionary instance.
		/// </summary>
		public Dictionary<int,float> skills = new Dictionary<int, float>();
		
		public int FeedCount = 0;
		/// <summary>
		/// FeedCount and LastFeedTime default to zero and come after the skills map in the byte
		/// stream.
		/// </summary>
		public long LastFeedTime = 0;
		
		public override void Sn(MsgSn sn)
		{
			sn.Write(uid).Write(petid).Write(level).Write(starLevel).Write(exp).Write(hp).Write(mp).Write(movespeed)
				.Write(drawspeed).Write(mpSpeed).Write(skills).Write(FeedCount).Write(LastFeedTime);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref uid).Read(ref petid).Read(ref level).Read(ref starLevel).Read(ref exp).Read(ref hp).Read(ref mp).Read(ref movespeed)
				.Read(ref drawspeed).Read(ref mpSpeed).Read(skills).Read(ref FeedCount).Read(ref LastFeedTime);
		}
	}
	
	//此结构体暂时从发送到客户端并不存储，如果存储，需要整上面的
	public class FreeBuyCountCd : IMsg
	{
		/// <summary>
		/// This is the value type of Msg_d2s_s2d_s2c_RoleInfo.FreeShopCount: an int count followed
		/// by a long Startcd.
		/// </summary>
		public int count;
		public long Startcd;
		public override void Sn(MsgSn sn)
		{
			sn.Write(count).Write(Startcd);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref count).Read(ref Startcd);
		}
	}
	
	/// <summary>
	/// One class with a single Sn/Usn pair serves every endpoint that sends or receives this
	/// message, so all of them depend on the same field order.
	/// </summary>
	public class Msg_d2s_s2d_s2c_RoleInfo : MsgBase
	{
		public Msg_d2s_s2d_s2c_RoleInfo()
		{
			msgID = MsgTypes.MsgID.eMI_d2s_s2d_s2c_RoleInfo;
		}
		
		public long uid;
		public int RoldId;
		public string NickName = "none";
		public int Gold;
		public int Stone;
		public int CurrExp;
		public int Level;
		public int Honor;
		public string Signature = "none";
		
		/// <summary>
		/// RoleAtrr is an int-to-int map, serialized between Signature and LastLoginTime.
		/// </summary>
		public Dictionary<int,int> RoleAtrr = new Dictionary<int,int>();
		
		/// <summary>
		/// Login and logout times are carried as strings rather than numbers, so their format is
		/// whatever the sender wrote.
		/// </summary>
		public string LastLoginTime = "none";
		public string LastLogoutTime = "none";
		public int TotalRanking;
		/// <summary>
		/// Friend ids are uint, the same type as the target ids in the friend and ranking messages.
		/// </summary>
		public List<uint> Friends = new List<uint>();
		/// <summary>
		/// currPetuid is a long, the same type as Struct_PetInfo.uid, and it is written just before
		/// the Pets list.
		/// </summary>
		public long currPetuid;
		public List<Struct_PetInfo> Pets = new List<Struct_PetInfo>();
		
		public int Totalhonor;
		public int TotalArea;
		public List<long> QuickItem = new List<long>();
		public List<Struct_Item> Items = new List<Struct_Item>();
		/// <summary>
		/// FreeShopCount, ShopCount and ShopItemCd are written back to back, so only their position
		/// in the Sn and Usn chains tells them apart on the wire.
		/// </summary>
		public Dictionary<int,FreeBuyCountCd> FreeShopCount = new Dictionary<int, FreeBuyCountCd>();
		public Dictionary<int,int> ShopCount = new Dictionary<int,int>();
		public Dictionary<int,long> ShopItemCd = new Dictionary<int, long>();
		
		public int ContinueLogin;
		public int MonthTotalLogin;
		
		// 邮件
		public List<Struct_Email> Emails = new List<Struct_Email>();
		// 伙伴
		public List<Struct_VisitRecord> visitRecords = new List<Struct_VisitRecord>();
		// 连续登陆
		public Dictionary<int, int> ContinueloginAwardInfo = new Dictionary<int, int>();		// KEY:id, VALUE:isGet
		public Dictionary<int, int> MonthTotalloginAwardInfo = new Dictionary<int, int>();			// KEY:id, VALUE:isGet
		// 新版教程
		// 教程完成情况
		public Dictionary<int, int> NewGuideFinish = new Dictionary<int, int>();		// KEY:id, VALUE:isGet
		
		/// <summary>
		/// Tasks is the last field written and read. Appending new fields after it in both methods
		/// leaves the order of every earlier field unchanged.
		/// </summary>
		public List<Struct_Task> Tasks = new List<Struct_Task>();
		
		/// <summary>
		/// The header comes first and then every field in declaration order. The line breaks inside
		/// the chain are layout only.
		/// </summary>
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(uid).Write(RoldId).Write(NickName).Write(Gold).Write(Stone).Write(CurrExp)
				.Write(Level).Write(Honor).Write(Signature).Write(RoleAtrr).Write(LastLoginTime).Write(LastLogoutTime)
				.Write(TotalRanking).Write(Friends).Write(currPetuid).Write(Pets).Write(Totalhonor).Write(TotalArea)
					.Write(QuickItem).Write(Items).Write(FreeShopCount).Write(ShopCount).Write(ShopItemCd)
				.Write(ContinueLogin).Write(MonthTotalLogin)
				.Write(Emails).Write(visitRecords).Write(ContinueloginAwardInfo).Write(MonthTotalloginAwardInfo).Write(NewGuideFinish)
				.Write(Tasks);
		}
		
		/// <summary>
		/// This mirrors Sn call for call: value fields use ref, strings use out, and collections
		/// are filled in the instances created by the field initializers.
		/// </summary>
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref uid).Read(ref RoldId).Read(out NickName).Read(ref Gold).Read(ref Stone).Read(ref CurrExp).Read(ref Level)
				.Read(ref Honor).Read(out Signature).Read(RoleAtrr).Read(out LastLoginTime).Read(out LastLogoutTime)
				.Read(ref TotalRanking).Read(Friends).Read(ref currPetuid).Read(Pets).Read(ref Totalhonor).Read(ref TotalArea)
					.Read(QuickItem).Read(Items).Read(FreeShopCount).Read(ShopCount).Read(ShopItemCd)
				.Read(ref ContinueLogin).Read(ref MonthTotalLogin)
				.Read(Emails).Read(visitRecords).Read(ContinueloginAwardInfo).Read(MonthTotalloginAwardInfo).Read(NewGuideFinish)
				.Read(Tasks);
		}
	}
	
	// 为了适应自动升级时的区域服列表
	public class Msg_c2s_ClientRegions : MsgBase
	{
		public Msg_c2s_ClientRegions()
		{
			msgID = MsgTypes.MsgID.eMI_c2s_ClientRegions;
		}
		
        public string ClientVerson = "none";
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(ClientVerson);
		}
		
		public override void Usn( MsgUsn usn)
		{
			usn.Read( out ClientVerson);
		}
	}
	
	// 请求区域列表
	public class Msg_s2s_CenterRequstRegionInfoFromDb : MsgBase
	{
		public Msg_s2s_CenterRequstRegionInfoFromDb()
		{
			msgID = MsgTypes.MsgID.eMI_s2s_CenterRequstRegionInfoFromDb;
		}
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn);
		}
		
		/// <summary>
		/// Nothing is read here, which matches the header-only Sn. Unlike the other payload-free
		/// messages, this method does not call base.Usn either.
		/// </summary>
		public override void Usn( MsgUsn usn)
		{
		}
	}
	
	//************ 创建血脉 ************//
	public class Msg_c2s_CreatePet 		: MsgBase
	{
		public Msg_c2s_CreatePet()
		{
			msgID = MsgTypes.MsgID.eMI_c2s_CreatePet;
		}
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn);
		}
		
		/// <summary>
		/// This body is empty, like the one above, so after the header the message has no payload
		/// in either direction.
		/// </summary>
		public override void Usn(MsgUsn usn)
		{
		}
	}
	
	public class Msg_s2c_s2d_CreatePet: MsgBase
	{
		public Msg_s2c_s2d_CreatePet()
		{
			msgID = MsgTypes.MsgID.eMI_s2c_s2d_CreatePet;
		}
		
		/// <summary>
		/// The pet list is written after the header, with each element using Struct_PetInfo's
		/// thirteen-value layout.
		/// </summary>
		public List<Struct_PetInfo> pets = new List<Struct_PetInfo>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(pets);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(pets);
		}
	}
	
	// ***********删除血脉 ***********//
	public class Msg_s2c_RemovePet : MsgBase
	{
		public Msg_s2c_RemovePet()
		{
			msgID = MsgTypes.MsgID.eMI_s2c_RemovePet;
		}
		/// <summary>
		/// Only pet uids are sent, as longs that match Struct_PetInfo.uid.
		/// </summary>
		public List<long> petuids = new List<long>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(petuids);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(petuids);
		}
	}
	
	// ***********改变血脉 ***********//
	public class Msg_c2s_Change_Pet : MsgBase
	{
		/// <summary>
		/// This request and Msg_s2c_Change_Pet have the same layout, a header plus one long petuid,
		/// and differ only in msgID.
		/// </summary>
		public Msg_c2s_Change_Pet()
		{
			msgID = MsgTypes.MsgID.eMI_c2s_Change_Pet;
		}
		
		public long petuid;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(petuid);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref petuid);
		}
	}
	
	public class Msg_s2c_Change_Pet : MsgBase
	{
		public Msg_s2c_Change_Pet()
		{
			msgID = MsgTypes.MsgID.eMI_s2c_Change_Pet;
		}
		
		public long petuid;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(petuid);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref petuid);
		}
	}
	
	// ***********匹配玩家 ***********//
	public class Msg_c2s_RequstMapping : MsgBase
	{
		public Msg_c2s_RequstMapping()
		{
			msgID = MsgTypes.MsgID.eMI_c2s_RequstMapping;
		}
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn);
		}
		
		public override void Usn(MsgUsn usn)
		{
			base.Usn(usn);
		}
	}
	
	public class Msg_s2c_ResponseCanMapping : MsgBase
	{
		public Msg_s2c_ResponseCanMapping()
		{
			msgID = MsgTypes.MsgID.eMI_s2c_ResponseCanMapping;
		}
		/// <summary>
		/// MappingRet is the only payload: one int written after the header.
		/// </summary>
		public int MappingRet;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(MappingRet);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref MappingRet);
		}
	}
	
	/// <summary>
	/// This cancel request is header-only and relies on MsgBase for reading.
	/// </summary>
	public class Msg_c2s_RequstCancelMapping : MsgBase
	{
		public Msg_c2s_RequstCancelMapping()
		{
			msgID = MsgTypes.MsgID.eMI_c2s_RequstCancelMapping;
		}
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn);
		}
		
		public override void Usn(MsgUsn usn)
		{
			base.Usn(usn);
		}
	}
}
