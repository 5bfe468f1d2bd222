/*
 * Carries a buff id, a buff template id and an isSelf flag under msgID 20029. Sn writes them after
 * the head, and Usn reads them in that order.
 */
namespace MsgDefine
{
	public class Msg_s2c_AddBuff : Development.Network.MsgBase
	{
		
		public uint buffId;
		public int bufftempId;
		public bool isSelf;
		public Msg_s2c_AddBuff()
		{
		    msgID = 20029;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(buffId)
				.Write(bufftempId)
				.Write(isSelf);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref buffId)
		    	.Read(ref bufftempId)
				.Read(ref isSelf);
		}
		
	} // class Msg_s2c_AddBuff
	
} // namespace MsgDefine
