/*
 * Carries an IsSelf flag and a float Hp under msgID 20013. Sn writes the flag then Hp after the
 * head, and Usn reads them in that order.
 */
namespace MsgDefine
{
	public class Msg_s2c_UpdateHp : Development.Network.MsgBase
	{
		public bool IsSelf;
		public float Hp;
		public Msg_s2c_UpdateHp()
		{
		    msgID = 20013;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(IsSelf)
				.Write(Hp);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref IsSelf)
				.Read(ref Hp);
		}
		
	} // class Msg_s2c_UpdateHp
	
} // namespace MsgDefine
