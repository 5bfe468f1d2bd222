/*
 * Carries an index and a count under msgID 40024. Sn writes index then count after the head, and
 * Usn reads them in that order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_LunckyDraw : MsgBase
	{
		public int index;
		//抽卡数量
		public int count;
		
		public Msg_c2s_LunckyDraw()
		{
		    msgID = 40024;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(index)
				.Write(count);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref index)
				.Read(ref count);
		}
		
	} // class Msg_c2s_LunckyDraw
	
} // namespace MsgDefine
