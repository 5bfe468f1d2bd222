/*
 * Carries an npc id and a stone id under msgID 20032. Sn writes npcid then stoneid after the head,
 * and Usn reads them in that order.
 */
namespace MsgDefine
{
	public class Msg_c2s_RemoveCastStone : Development.Network.MsgBase
	{
		public uint npcid;
		public uint stoneid;
		public Msg_c2s_RemoveCastStone()
		{
		    msgID = 20032;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(npcid)
				.Write(stoneid);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref npcid)
				.Read(ref stoneid);
		}
		
	} // class Msg_c2s_RemoveCastStone
	
} // namespace MsgDefine
