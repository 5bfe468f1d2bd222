/*
 * Carries one int result, Ret, under msgID 40030: Sn writes it after the head, and Usn reads it
 * back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_RelieveChumsRet : MsgBase
	{
		public int Ret;
		
		public Msg_s2c_RelieveChumsRet()
		{
		    msgID = 40030;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(Ret);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref Ret);
		}
		
	} // class Msg_s2c_RelieveChumsRet
	
} // namespace MsgDefine
