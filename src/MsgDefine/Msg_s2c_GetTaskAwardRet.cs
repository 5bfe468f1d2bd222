/*
 * Carries a task template id and a result code under msgID 40036. Sn writes TaskTempID then
 * GetTaskRet after the head, and Usn reads both in order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_GetTaskAwardRet : MsgBase
	{
		public int TaskTempID;
		public int GetTaskRet;
		
		public Msg_s2c_GetTaskAwardRet()
		{
		    msgID = 40036;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(TaskTempID)
				.Write(GetTaskRet);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref TaskTempID)
		    	.Read(ref GetTaskRet);
		}
		
	} // class Msg_s2c_GetTaskAwardRet
	
} // namespace MsgDefine
