/*
 * Carries one npcId under msgID 20027: Sn writes the head and then npcId, and Usn reads only
 * npcId.
 */
namespace MsgDefine
{
	public class Msg_c2s_AddSkillEffect : Development.Network.MsgBase
	{
		public uint npcId;
		public Msg_c2s_AddSkillEffect()
		{
		    msgID = 20027;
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
		
	} // class Msg_c2s_AddSkillEffect
	
} // namespace MsgDefine
