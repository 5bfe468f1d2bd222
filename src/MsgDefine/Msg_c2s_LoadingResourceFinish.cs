/*
 * Carries one combat id under msgID 20003: Sn writes combatId after the head, and Usn reads it
 * back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_LoadingResourceFinish : MsgBase
	{
		public uint combatId;
		
		public Msg_c2s_LoadingResourceFinish()
		{
		    msgID = 20003;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(combatId);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref combatId);
		}
		
	} // class Msg_c2s_LoadingResourceFinish
	
} // namespace MsgDefine
