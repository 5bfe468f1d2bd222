/*
 * Carries one float, MpSpeed, under msgID 20016: Sn writes it after the head, and Usn reads it
 * back.
 */
namespace MsgDefine
{
	public class Msg_s2c_UpdateMpSpeed : Development.Network.MsgBase
	{
		public float MpSpeed;
		public Msg_s2c_UpdateMpSpeed()
		{
		    msgID = 20016;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(MpSpeed);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref MpSpeed);
		}
		
	} // class Msg_s2c_UpdateMpSpeed
	
} // namespace MsgDefine
