/*
 * Carries a buff id, a buff template id and an isSelf flag under msgID 20030, the same layout as
 * Msg_s2c_AddBuff. Sn writes them after the head, and Usn reads them in order.
 */
namespace MsgDefine
{
	public class Msg_s2c_RemoveBuff : Development.Network.MsgBase
	{
		public uint buffId;
		public int buffTempid;
		public bool isSelf;
		public Msg_s2c_RemoveBuff()
		{
		    msgID = 20030;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(buffId)
				.Write(buffTempid)
				.Write(isSelf);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref buffId)
		    	.Read(ref buffTempid)
				.Read(ref isSelf);
		}
		
	} // class Msg_s2c_RemoveBuff
	
} // namespace MsgDefine
