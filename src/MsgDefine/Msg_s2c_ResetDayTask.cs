/*
 * Message with msgID 40032 and no fields; only Sn is overridden, and it writes just the head.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_ResetDayTask : MsgBase
	{
		public Msg_s2c_ResetDayTask()
		{
		    msgID = 40032;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				;
		}
		
	} // class Msg_s2c_ResetDayTask
	
} // namespace MsgDefine
