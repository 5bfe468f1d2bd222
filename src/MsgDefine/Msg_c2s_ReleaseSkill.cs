/*
 * Carries one npcId under msgID 20025: Sn writes the head and then npcId, and Usn reads only
 * npcId.
 */
namespace MsgDefine
{
	public class Msg_c2s_ReleaseSkill : Development.Network.MsgBase
	{
		public uint npcId;
		public Msg_c2s_ReleaseSkill()
		{
		    msgID = 20025;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(npcId);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref npcId);
		}
		
	} // class Msg_c2s_ReleaseSkill
	
} // namespace MsgDefine
