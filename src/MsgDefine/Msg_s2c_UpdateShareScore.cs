/*
 * Carries one int, ShareScore, under msgID 40023: Sn writes it after the head, and Usn reads it
 * back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_UpdateShareScore : MsgBase
	{
		public int ShareScore;
		
		public Msg_s2c_UpdateShareScore()
		{
		    msgID = 40023;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(ShareScore);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref ShareScore);
		}
		
	} // class Msg_s2c_UpdateShareScore
	
} // namespace MsgDefine
