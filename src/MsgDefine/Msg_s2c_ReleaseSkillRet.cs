/*
 * Carries a skill result under msgID 20026: npcId, isSelf, isSuccess and the float Cd. Sn writes
 * the four after the head, and Usn reads them in the same order.
 */
namespace MsgDefine
{
	public class Msg_s2c_ReleaseSkillRet : Development.Network.MsgBase
	{
		public uint npcId;
		public bool isSelf;
		public bool isSuccess;
		public float Cd;
		public Msg_s2c_ReleaseSkillRet()
		{
		    msgID = 20026;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(npcId)
				.Write(isSelf)
				.Write(isSuccess)
				.Write(Cd);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref npcId)
		    	.Read(ref isSelf)
				.Read(ref isSuccess)
				.Read(ref Cd);
		}
		
	} // class Msg_s2c_ReleaseSkillRet
	
} // namespace MsgDefine
