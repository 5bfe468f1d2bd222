/*
 * Holds one segment as two MsgVector2 points with no head. Sn writes StartPos then EndPos, and Usn
 * must read them in that same order.
 */
namespace MsgDefine
{
	public class MsgLine : Development.Network.IMsg
	{
		public MsgVector2 StartPos = new MsgVector2();
		public MsgVector2 EndPos = new MsgVector2();
		public override void Sn(Development.Network.MsgSn sn)
		{
		    sn.Write(StartPos)
				.Write(EndPos);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref StartPos)
				.Read(ref EndPos);
		}
		
	} // class MsgLine
	
} // namespace MsgDefine
