/*
 * Message with msgID 40031 and no fields; it overrides only Sn, which writes the head.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_InfoBack : MsgBase
	{
		public Msg_c2s_InfoBack()
		{
			msgID = 40031;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				;
		}
		
	} // class Msg_c2s_InfoBack
	
} // namespace MsgDefine
