/*
 * Carries one combat id under msgID 20004: Sn writes combatId after the head, and Usn reads it
 * back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_StartCombat : MsgBase
	{
		public uint combatId;
		
		public Msg_s2c_StartCombat()
		{
		    msgID = 20004;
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
		
	} // class Msg_s2c_StartCombat
	
} // namespace MsgDefine
