/*
 * Carries a list of Struct_s2c_UserRankingInfo entries under msgID 6130. Sn writes the head and
 * then the list, and Usn reads entries into the existing userInfos list, which the initializer
 * keeps non-null.
 */
using System.Collections.Generic;
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_SearchPlayerRet : MsgBase
	{
		public List<Struct_s2c_UserRankingInfo> userInfos = new List<Struct_s2c_UserRankingInfo>();
		
		public Msg_s2c_SearchPlayerRet()
		{
		    msgID = 6130;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write<Struct_s2c_UserRankingInfo>(userInfos);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read<Struct_s2c_UserRankingInfo>(userInfos);
		}
		
	} // class Msg_s2c_SearchPlayerRet
	
} // namespace MsgDefine
