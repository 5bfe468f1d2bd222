/*
 * Carries a task template id and its progress value under msgID 40033. Sn writes TaskTempID then
 * TaskProccess after the head, and Usn reads them in order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_UpdateDayTaskProccess : MsgBase
	{
		public int TaskTempID;
		public int TaskProccess;
		
		public Msg_s2c_UpdateDayTaskProccess()
		{
		    msgID = 40033;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(TaskTempID)
				.Write(TaskProccess);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref TaskTempID)
				.Read(ref TaskProccess);
		}
		
	} // class Msg_s2c_UpdateDayTaskProccess
	
} // namespace MsgDefine
