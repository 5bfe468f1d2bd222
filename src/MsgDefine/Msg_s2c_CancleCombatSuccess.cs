/*
 * Message with msgID 40016 and no fields: Sn writes only the head, and Usn defers to the base Usn.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_CancleCombatSuccess : MsgBase
	{
		
		public Msg_s2c_CancleCombatSuccess()
		{
		    msgID = 40016;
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
		
	} // class Msg_s2c_CancleCombatSuccess
	
} // namespace MsgDefine
