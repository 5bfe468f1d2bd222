/*
 * Record with no head, sent as a list inside Msg_s2c_StartFighterResource; Sn and Usn handle uid,
 * tempId, pos, dir and camp in that order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Struct_Npc_Info : Development.Network.IMsg
	{
		public uint uid;
		public int tempId;
		public MsgVector3 pos = new MsgVector3();
		public float dir;
		/// <summary>
		/// Defaults to 2 until Usn overwrites it.
		/// </summary>
		public int camp = 2;
		public override void Sn(MsgSn sn)
		{
		    sn.Write(uid)
				.Write(tempId)
				.Write(pos)
				.Write(dir)
                .Write(camp);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref uid)
				.Read(ref tempId)
				.Read(ref pos)
				.Read(ref dir)
                .Read(ref camp);
		}
		
	} // class Struct_Npc_Info
	
} // namespace MsgDefine
