/*
 * Carries one int, sharePlatform, under msgID 40022: Sn writes it after the head, and Usn reads it
 * back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_Share : MsgBase
	{
		public int sharePlatform;
		
		public Msg_c2s_Share()
		{
		    msgID = 40022;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(sharePlatform);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref sharePlatform);
		}
		
	} // class Msg_c2s_Share
	
} // namespace MsgDefine
