/*
 * Carries a long item uid, the bool isQuick and the int quickIndex under msgID 6132. Sn writes
 * them after the head, and Usn reads them back in the same order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_NativeUseItem : MsgBase
	{
		public long itemUId;
		//是否快捷
		public bool isQuick;
		//快捷使用位置
		public int quickIndex;
		
		public Msg_c2s_NativeUseItem()
		{
		    msgID = 6132;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(itemUId)
				.Write(isQuick)
				.Write(quickIndex);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref itemUId)
                .Read(ref isQuick)
                .Read(ref quickIndex);
		}
		
	} // class Msg_c2s_NativeUseItem
	
} // namespace MsgDefine
