/*
 * Message with msgID 20021 and no fields: Sn writes only the head, and Usn defers to the base Usn.
 */
namespace MsgDefine
{
	public class Msg_s2c_PauseGame : Development.Network.MsgBase
	{
		public Msg_s2c_PauseGame()
		{
		    msgID = 20021;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				;
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    base.Usn(usn);
		}
		
	} // class Msg_s2c_PauseGame
	
} // namespace MsgDefine
