/*
 * Message with msgID 10013 and no fields; only Sn is overridden, and it writes just the head.
 */
using Development.Network;

namespace MsgDefine
{
    public class Msg_c2s_RequstUpdateRanking : Development.Network.MsgBase
	{
		public Msg_c2s_RequstUpdateRanking()
		{
			msgID = 10013;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				;
		}
		
	} // class Msg_c2s_RequstUpdateRanking
} // namespace MsgDefine
