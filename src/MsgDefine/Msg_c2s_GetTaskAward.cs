/*
 * Carries one task template id under msgID 40035: Sn writes TaskTempID after the head, and Usn
 * reads it back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_GetTaskAward : MsgBase
	{
		public int TaskTempID;
		
		public Msg_c2s_GetTaskAward()
		{
		    msgID = 40035;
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
		
	} // class Msg_c2s_GetTaskAward
	
} // namespace MsgDefine
