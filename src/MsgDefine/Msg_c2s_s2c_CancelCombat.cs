/*
 * Carries one combat id under msgID 5018: Sn writes combatId after the head, and Usn reads it
 * back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_s2c_CancelCombat : MsgBase
	{
		public uint combatId;
		public Msg_c2s_s2c_CancelCombat()
		{
			msgID = 5018;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(combatId)
				;
		}
		
		public override void Usn(MsgUsn usn)
		{
		usn.Read(ref combatId);
		}
		
	} // class Msg_c2s_s2c_CancelCombat
	
} // namespace MsgDefine
