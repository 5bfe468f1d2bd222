/*
 * Record of four ints with no head: TempId, Process, IsComplete and IsGetAward, which Sn writes
 * and Usn reads in that order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Struct_Task : Development.Network.IMsg
	{
		public int TempId;
		public int Process;
		public int IsComplete;
		public int IsGetAward;
		public override void Sn(MsgSn sn)
		{
		    sn.Write(TempId)
				.Write(Process)
				.Write(IsComplete)
				.Write(IsGetAward);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref TempId)
				.Read(ref Process)
				.Read(ref IsComplete)
				.Read(ref IsGetAward);
		}
		
	} // class Struct_Task
	
} // namespace MsgDefine
