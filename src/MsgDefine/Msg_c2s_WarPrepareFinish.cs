/*
 * Carries one combat id under msgID 20001: Sn writes combatid after the head, and Usn reads it
 * back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_WarPrepareFinish : MsgBase
	{
		public uint combatid;
		
		public Msg_c2s_WarPrepareFinish()
		{
		    msgID = 20001;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(combatid);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref combatid);
		}
		
	} // class Msg_c2s_WarPrepareFinish
	
} // namespace MsgDefine
