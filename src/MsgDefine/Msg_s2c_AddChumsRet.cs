/*
 * Carries one int result, addchumsret, under msgID 40028: Sn writes it after the head, and Usn
 * reads it back.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_AddChumsRet : MsgBase
	{
		public int addchumsret;
		
		public Msg_s2c_AddChumsRet()
		{
		    msgID = 40028;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(addchumsret);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref addchumsret);
		}
		
	} // class Msg_s2c_AddChumsRet
	
} // namespace MsgDefine
