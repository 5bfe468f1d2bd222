/*
 * Carries a search type, a user id and a nickname under msgID 6129. Sn writes them after the head,
 * and Usn reads them in the same order; NickName stays "none" until the out read replaces it.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_SearchPalyer : MsgBase
	{
		public int SearchType;
		public uint UserId;
		public string NickName = "none";
		
		public Msg_c2s_SearchPalyer()
		{
		    msgID = 6129;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(SearchType)
				.Write(UserId)
				.Write(NickName);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref SearchType)
				.Read(ref UserId)
				.Read(out NickName);
		}
		
	} // class Msg_c2s_SearchPalyer
	
} // namespace MsgDefine
