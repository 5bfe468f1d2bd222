/*
 * Message with msgID 20010 and no fields: Sn writes only the head, and Usn reads nothing.
 */
namespace MsgDefine
{
	public class MsgSynClearLine : Development.Network.MsgBase
	{
		
		public MsgSynClearLine()
		{
		    msgID = 20010;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				;
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		}
		
	} // class MsgSynClearLine
	
} // namespace MsgDefine
