/*
 * Carries an npc id, a stone id, a stone position and an isSelf flag under msgID 20031. Sn writes
 * them after the head, and Usn reads them in the same order.
 */
namespace MsgDefine
{
	public class Msg_c2s_CastStone : Development.Network.MsgBase
	{
		public uint npcid;
		public uint stoneId;
		public MsgVector2 stonePos = new MsgVector2() ;
		public bool isSelf;
		public Msg_c2s_CastStone()
		{
		    msgID = 20031;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(npcid)
				.Write(stoneId)
				.Write(stonePos)
                .Write(isSelf);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref npcid)
				.Read(ref stoneId)
				.Read(ref stonePos)
				.Read(ref isSelf);
		}
		
	} // class Msg_c2s_CastStone
	
} // namespace MsgDefine
