/*
 * Carries one int result, RebornRet, under msgID 20020: Sn writes it after the head, and Usn reads
 * it back.
 */
namespace MsgDefine
{
	public class Msg_s2c_RebornRet : Development.Network.MsgBase
	{
		public int RebornRet;
		public Msg_s2c_RebornRet()
		{
		    msgID = 20020;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(RebornRet);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref RebornRet);
		}
		
	} // class Msg_s2c_RebornRet
	
} // namespace MsgDefine
