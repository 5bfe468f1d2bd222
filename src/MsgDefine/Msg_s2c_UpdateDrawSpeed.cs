/*
 * Carries one float, DrawSpeed, under msgID 20015: Sn writes it after the head, and Usn reads it
 * back.
 */
namespace MsgDefine
{
	public class Msg_s2c_UpdateDrawSpeed : Development.Network.MsgBase
	{
		public float DrawSpeed;
		public Msg_s2c_UpdateDrawSpeed()
		{
			msgID = 20015;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(DrawSpeed);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref DrawSpeed);
		}
		
	} // class Msg_s2c_UpdateDrawSpeed
	
} // namespace MsgDefine
