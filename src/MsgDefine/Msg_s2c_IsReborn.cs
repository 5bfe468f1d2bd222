/*
 * Message with msgID 20018 and no fields: Sn writes only the head, and Usn defers to the base Usn.
 */
namespace MsgDefine
{
	public class Msg_s2c_IsReborn : Development.Network.MsgBase
	{
		public Msg_s2c_IsReborn()
		{
		    msgID = 20018;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				;
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    base.Usn(usn);
		}
		
	} // class Msg_s2c_IsReborn
	
} // namespace MsgDefine
