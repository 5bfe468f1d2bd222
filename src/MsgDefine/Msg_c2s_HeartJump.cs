/*
 * Message with msgID 40020 and no fields: Sn writes only the head, and Usn has an empty body.
 */
namespace MsgDefine
{
	public class Msg_c2s_HeartJump : Development.Network.MsgBase
	{
		
		public Msg_c2s_HeartJump()
		{
		    msgID = 40020;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				;
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		}
		
	} // class Msg_c2s_HeartJump
	
} // namespace MsgDefine
