/*
 * Describes a combat under msgID 5017: the combat and level ids, this side's host flag and camp,
 * the opponent's id, role template, nickname and pet, and a task id. Sn writes these after the
 * head, and Usn reads them in the same order.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_CombatInfo : MsgBase
	{
		public uint CombatId;
		public int LevelId;
		public bool selfIsHost;
		public int selfCamp;

		public uint opponentUserid;
		public int opponentRoleTempId;
		/// <summary>
		/// Stays "none" until Usn replaces it through an out read.
		/// </summary>
		public string opponentUserNickName = "none";
		public int opponentPetId;
		public int opponentPetLevel;

		public int taskid;
		public Msg_s2c_CombatInfo()
		{
			msgID = 5017;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(CombatId)
				.Write(LevelId)
				.Write(selfIsHost)
				.Write(selfCamp)
                .Write(opponentUserid)
                .Write(opponentRoleTempId)
                .Write(opponentUserNickName)
                .Write(opponentPetId)
                .Write(opponentPetLevel)
                .Write(taskid);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    // Mirrors Sn field for field; the nickname is the only value read through out instead
		    // of ref.
		    usn.Read(ref CombatId)
		    	.Read(ref LevelId)
                .Read(ref selfIsHost)
                .Read(ref selfCamp)
                .Read(ref opponentUserid)
                .Read(ref opponentRoleTempId)
                .Read(out opponentUserNickName)
                .Read(ref opponentPetId)
                .Read(ref opponentPetLevel)
                .Read(ref taskid);
		}
		
	} // class Msg_s2c_CombatInfo
	
} // namespace MsgDefine
