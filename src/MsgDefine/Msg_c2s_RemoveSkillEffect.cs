/*
 * Carries one npcid under msgID 20028: Sn writes it after the head, and Usn reads it back.
 */
namespace MsgDefine
{
	public class Msg_c2s_RemoveSkillEffect : Development.Network.MsgBase
	{
		public uint npcid;
		public Msg_c2s_RemoveSkillEffect()
		{
		    msgID = 20028;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(npcid);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref npcid);
		}
		
	} // class Msg_c2s_RemoveSkillEffect
	
} // namespace MsgDefine
