/*
 * Carries one int, ModuleType, under msgID 40015: Sn writes it after the head, and Usn reads it
 * back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_FinishNewGuid : MsgBase
	{
		public int ModuleType;
		
		public Msg_c2s_FinishNewGuid()
		{
		    msgID = 40015;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(ModuleType);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref ModuleType);
		}
		
	} // class Msg_c2s_FinishNewGuid
	
} // namespace MsgDefine
