/*
 * Message with msgID 40026 and no fields: Sn writes only the head, and Usn defers to the base Usn.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_EnterSingleGame : MsgBase
	{
		
		public Msg_c2s_EnterSingleGame()
		{
			msgID = 40026;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				;
		}
		
		public override void Usn(MsgUsn usn)
		{
		    base.Usn(usn);
		}
		
	} // class Msg_c2s_EnterSingleGame
	
} // namespace MsgDefine
