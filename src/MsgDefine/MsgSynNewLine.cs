/*
 * Sends one segment under msgID 20008. It has the same pair of points as MsgLine plus a head: Sn
 * writes the head, StartPos and EndPos, and Usn reads the two points back in that order.
 */
namespace MsgDefine
{
	public class MsgSynNewLine : Development.Network.MsgBase
	{
		public MsgVector2 StartPos = new MsgVector2();
		public MsgVector2 EndPos = new MsgVector2();
		public MsgSynNewLine()
		{
		    msgID = 20008;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(StartPos)
				.Write(EndPos);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref StartPos)
				.Read(ref EndPos);
		}
		
	} // class MsgSynNewLine
	
} // namespace MsgDefine
