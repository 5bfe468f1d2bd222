/*
 * Defines the wire messages for notices, login awards and the free-player list, plus the row types
 * Struct_Notice and Struct_LoginAward that travel inside response lists. Each message sets its
 * msgID in its constructor. Sn writes the header through WriteHead and then the fields in a fixed
 * order, and Usn reads the same fields back in that same order without the header. Requests with
 * no payload write only the header. The byte layout is simply the order of the calls, so a field
 * added to Sn must be added at the same position in Usn.
 */
namespace MsgDefine
{
using System.Collections.Generic;


using MsgTypes;
using Development.Network;
	
	// 请求通知信息
	public class Msg_c2s_RequstNotice : MsgBase
	{
		/// <summary>
		/// The msgID is the only thing that separates this payload-free request from the other
		/// header-only messages in the namespace.
		/// </summary>
		public Msg_c2s_RequstNotice()
		{
			msgID = MsgTypes.MsgID.eMI_RequstNotice;
		}
		
		/// <summary>
		/// Only the header is written, and Usn is not overridden, so reading falls back to MsgBase.
		/// </summary>
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn);
		}
	}
	
	// 通知信息
	public class Struct_Notice : IMsg
	{
		public int id;
		/// <summary>
		/// Strings start as "none" rather than null, so Sn has a value to write even when the
		/// caller never sets them.
		/// </summary>
		public string name = "none";
		public string content = "none";
		
		public int ID { get{return id;}set{id=value;} }
		public string Name { get{return name;}set{name=value;} }
		public string Content { get{return content;}set{content=value;} }
		
		/// <summary>
		/// There is no WriteHead here, because this row is written as an element of
		/// Msg_s2c_ResponseNotice.notices rather than as a message of its own.
		/// </summary>
		public override void Sn(MsgSn sn)
		{
			sn.Write(id).Write(name).Write(content);
		}
		
		public override void Usn(MsgUsn usn)
		{
			// Value fields are read with ref and strings with out. The order must match Sn
			// exactly: id, then name, then content.
			usn.Read(ref id).Read(out name).Read(out content);
		}
	}
	
	// 请求七天登陆奖励
	public class Msg_c2s_RequstLoginAward : MsgBase
	{
		public Msg_c2s_RequstLoginAward()
		{
			msgID = MsgTypes.MsgID.eMI_RequstLoginAward;
		}
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn);
		}
	}
	
	// 七日登陆奖励信息
	public class Struct_LoginAward : IMsg
	{
		public int id;
		public int day_class;
		public string name = "none";
		public string description = "none";
		public int gold;
		public int stone;
		public int itemid;
		public int itemcount;
		/// <summary>
		/// isget is the ninth and last value in the row, so inserting a field anywhere above it in
		/// Sn without doing the same in Usn shifts every later read.
		/// </summary>
		public bool isget;
		
		public override void Sn(MsgSn sn)
		{
			sn.Write(id).Write(day_class).Write(name).Write(description)
				.Write(gold).Write(stone).Write(itemid).Write(itemcount).Write(isget);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref id).Read(ref day_class).Read(out name).Read(out description)
				.Read(ref gold).Read(ref stone).Read(ref itemid).Read(ref itemcount).Read(ref isget);
		}
	}
	
	// 通知信息
	public class Msg_s2c_ResponseNotice : MsgBase
	{
		public Msg_s2c_ResponseNotice()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseNotice;
		}
		
		/// <summary>
		/// Read receives the list object, not a ref to the field, so Usn fills the instance made by
		/// this initializer instead of replacing it.
		/// </summary>
		public List<Struct_Notice> notices = new List<Struct_Notice>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(notices);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(notices);
		}
	}
	
	// 七日登陆奖励信息
	public class Msg_s2c_ResponseLoginAward : MsgBase
	{
		public Msg_s2c_ResponseLoginAward()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseLoginAward;
		}
		
		public bool isGet;
		/// <summary>
		/// continueAwards and MonthTotalAwards share the element type Struct_LoginAward.
		/// </summary>
		public List<Struct_LoginAward> continueAwards = new List<Struct_LoginAward>();
		public List<Struct_LoginAward> MonthTotalAwards = new List<Struct_LoginAward>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(isGet).Write(continueAwards).Write(MonthTotalAwards);
		}
		
		/// <summary>
		/// This mirrors Sn: first isGet, then the two lists. Swapping the two Read calls would not
		/// fail at once, because both lists hold the same row type, but each list's rows would end
		/// up in the other field.
		/// </summary>
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref isGet).Read(continueAwards).Read(MonthTotalAwards);
		}
	}
	
	// 请求七天登陆奖励
	public class Msg_c2s_RequstGetLoginAward : MsgBase
	{
		public Msg_c2s_RequstGetLoginAward()
		{
			msgID = MsgTypes.MsgID.eMI_RequstGetLoginAward;
		}
		
		public int id;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(id);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref id);
		}
	}
	
	// 领取登陆奖励结果
	public class Msg_s2c_ResponseGetLoginAwardRet : MsgBase
	{
		public Msg_s2c_ResponseGetLoginAwardRet()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseGetLoginAwardRet;
		}
		
		public int id;
		public bool isSuccess;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(id).Write(isSuccess);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref id).Read(ref isSuccess);
		}
	}
	
	// 客户端版本错误
	public class Msg_s2c_ClientVersonError : MsgBase
	{
		public Msg_s2c_ClientVersonError()
		{
			msgID = MsgTypes.MsgID.eMI_s2c_ClientVersonError;
		}
		
		public string CurrClientVersion = "none";
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(CurrClientVersion);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(out CurrClientVersion);
		}
	}
	
	// 请求自由之身列表
	public class Msg_c2s_RequstFreePlayerList : MsgBase
	{
		public Msg_c2s_RequstFreePlayerList()
		{
			msgID = MsgTypes.MsgID.eMI_c2s_RequstFreePlayerList;
		}
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn);
		}
		
		/// <summary>
		/// This delegates to MsgBase, because the request carries nothing beyond the header.
		/// </summary>
		public override void Usn(MsgUsn usn)
		{
			base.Usn(usn);
		}
	}
	
	// 自由之身列表
	public class Msg_s2c_ResponseFreePlayerList : MsgBase
	{
		public Msg_s2c_ResponseFreePlayerList()
		{
			msgID = MsgTypes.MsgID.eMI_s2c_ResponseFreePlayerList;
		}
		
		/// <summary>
		/// The free-player list reuses the ranking row type, so each entry uses the same
		/// seven-value layout as the leaderboard rows.
		/// </summary>
		public List<Struct_s2c_UserRankingInfo> list = new List<Struct_s2c_UserRankingInfo>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(list);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(list);
		}
	}
}
