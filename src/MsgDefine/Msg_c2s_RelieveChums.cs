/*
 * Carries one target user id under msgID 40029: Sn writes targetid after the head, and Usn reads
 * it back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_RelieveChums : MsgBase
	{
		public uint targetid;
		
		public Msg_c2s_RelieveChums()
		{
		    msgID = 40029;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(targetid);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref targetid);
		}
		
	} // class Msg_c2s_RelieveChums
	
} // namespace MsgDefine
