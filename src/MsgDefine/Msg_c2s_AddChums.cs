/*
 * Sends userid and then macaddress after the head, under msgID 40027; Usn reads both back in that
 * order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2s_AddChums : MsgBase
	{
		public uint userid;
		/// <summary>
		/// Holds "none" until Usn overwrites it through the out read.
		/// </summary>
		public string macaddress = "none";
		
		public Msg_c2s_AddChums()
		{
		    msgID = 40027;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(userid)
				.Write(macaddress);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref userid)
				.Read(out macaddress);
		}
		
	} // class Msg_c2s_AddChums
	
} // namespace MsgDefine
