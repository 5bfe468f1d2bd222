/*
 * Describes an element starting to move under msgID 20005: its type, id, direction vector, speed
 * and position. Sn writes these after the head, and Usn reads them in the same order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_s2c_StartMove : MsgBase
	{
		public int elemType;
		public uint elemId;
		public MsgVector2 dir = new MsgVector2();
		public float speed;
		public MsgVector2 pos = new MsgVector2();
		
		public Msg_c2s_s2c_StartMove()
		{
		    msgID = 20005;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(elemType)
				.Write(elemId)
				.Write(dir)
				.Write(speed)
				.Write(pos);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref elemType)
		    	.Read(ref elemId)
				.Read(ref dir)
				.Read(ref speed)
				.Read(ref pos);
		}
		
	} // class Msg_c2s_s2c_StartMove
	
} // namespace MsgDefine
