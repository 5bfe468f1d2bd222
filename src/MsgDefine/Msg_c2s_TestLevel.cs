/*
 * Carries one level id under msgID 20024: Sn writes levelId after the head, and Usn reads it back.
 */
namespace MsgDefine
{
	public class Msg_c2s_TestLevel : Development.Network.MsgBase
	{
		public int levelId;
		public Msg_c2s_TestLevel()
		{
			msgID = 20024;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(levelId);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref levelId);
		}
		
	} // class Msg_c2s_TestLevel
	
} // namespace MsgDefine
