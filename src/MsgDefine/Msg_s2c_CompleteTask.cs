/*
 * Carries one task template id under msgID 40034: Sn writes TaskTempID after the head, and Usn
 * reads it back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_CompleteTask : MsgBase
	{
		public int TaskTempID;
		
		public Msg_s2c_CompleteTask()
		{
		    msgID = 40034;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(TaskTempID);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref TaskTempID);
		}
		
	} // class Msg_s2c_CompleteTask
	
} // namespace MsgDefine
