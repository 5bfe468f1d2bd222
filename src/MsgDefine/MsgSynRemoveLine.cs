/*
 * Message with msgID 20009 and no fields: Sn writes only the head, and Usn reads nothing.
 */
namespace MsgDefine
{
	public class MsgSynRemoveLine : Development.Network.MsgBase
	{
		public MsgSynRemoveLine()
		{
		    msgID = 20009;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				;
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		}
		
	} // class MsgSynRemoveLine
	
} // namespace MsgDefine
