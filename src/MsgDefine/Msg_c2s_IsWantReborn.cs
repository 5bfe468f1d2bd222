/*
 * Carries a single bool, isReorn, under msgID 20019: Sn writes it after the head, and Usn reads it
 * back.
 */
namespace MsgDefine
{
	public class Msg_c2s_IsWantReborn : Development.Network.MsgBase
	{
		public bool isReorn;
		public Msg_c2s_IsWantReborn()
		{
		    msgID = 20019;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(isReorn);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref isReorn);
		}
		
	} // class Msg_c2s_IsWantReborn
	
} // namespace MsgDefine
