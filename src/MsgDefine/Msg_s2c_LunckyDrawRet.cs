/*
 * Carries a draw result under msgID 40025: index, ret, awardId and a list of int ids. Sn writes
 * them after the head, and Usn reads them in the same order, filling the existing ids list.
 */
using System.Collections.Generic;
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_LunckyDrawRet : MsgBase
	{
		public int index;
		//是否成功
		public int ret;
		
		public int awardId;
		public List<int> ids = new List<int>();
		public Msg_s2c_LunckyDrawRet()
		{
		    msgID = 40025;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(index)
				.Write(ret)
				.Write(awardId)
				.Write(ids);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref index)
				.Read(ref ret)
				.Read(ref awardId)
				.Read(ids);
		}
		
	} // class Msg_s2c_LunckyDrawRet
	
} // namespace MsgDefine
