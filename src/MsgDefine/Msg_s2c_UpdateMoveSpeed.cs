/*
 * Carries one float, CurrMoveSpeed, under msgID 20014: Sn writes it after the head, and Usn reads
 * it back.
 */
namespace MsgDefine
{
	public class Msg_s2c_UpdateMoveSpeed : Development.Network.MsgBase
	{
		public float CurrMoveSpeed;
		public Msg_s2c_UpdateMoveSpeed()
		{
		    msgID = 20014;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(CurrMoveSpeed);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref CurrMoveSpeed);
		}
		
	} // class Msg_s2c_UpdateMoveSpeed
	
} // namespace MsgDefine
