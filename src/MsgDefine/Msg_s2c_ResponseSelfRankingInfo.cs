/*
 * Defines the online-friends request, which sends only the header, and its reply. The reply
 * returns a list of Struct_s2c_UserRankingInfo rows, which Usn reads into the list instance the
 * field already holds.
 */
namespace MsgDefine
{
using System.Collections.Generic;


using MsgTypes;
using Development.Network;
	
	// 在线好友
	public class Msg_c2s_RequstOnlineFriends : MsgBase
	{
		public Msg_c2s_RequstOnlineFriends()
		{
			msgID = MsgTypes.MsgID.eMI_RequstOnlineFriends;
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
	
	// 在线好友回调
	public class Msg_s2c_ResponseOnlineFriends : MsgBase
	{
		public Msg_s2c_ResponseOnlineFriends()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseOnlineFriends;
		}
		
		public List<Struct_s2c_UserRankingInfo> FriendsList = new List<Struct_s2c_UserRankingInfo>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(FriendsList);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(FriendsList);
		}
	}
}
