/*
 * Carries an element type, an id and a position under msgID 20006. Sn writes the three after the
 * head, and Usn reads them back in that order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_s2c_StopMove : MsgBase
	{
		public int elemType;
		public uint elemId;
		public MsgVector2 pos = new MsgVector2();
		
		public Msg_c2s_s2c_StopMove()
		{
		    msgID = 20006;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(elemType)
				.Write(elemId)
				.Write(pos);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref elemType)
		    	.Read(ref elemId)
				.Read(ref pos);
		}
		
	} // class Msg_c2s_s2c_StopMove
	
} // namespace MsgDefine
