/*
 * Carries one float, AddMp, under msgID 20017: Sn writes it after the head, and Usn reads it back.
 */
namespace MsgDefine
{
	public class Msg_s2c_UpdateAddMp : Development.Network.MsgBase
	{
		public float AddMp;
		public Msg_s2c_UpdateAddMp()
		{
		    msgID = 20017;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(AddMp);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref AddMp);
		}
		
	} // class Msg_s2c_UpdateAddMp
	
} // namespace MsgDefine
