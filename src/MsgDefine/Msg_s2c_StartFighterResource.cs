/*
 * Carries combat and level ids, two Struct_CombatPet_Info records, a list of MsgVector2 points and
 * a list of Struct_Npc_Info under msgID 20002. Sn writes them after the head in that order, and
 * Usn reads them back the same way.
 */
using System.Collections.Generic;
using Development.Network;

namespace MsgDefine
{
	public class Msg_s2c_StartFighterResource : MsgBase
	{
		public uint combatid;
		public int Levelid;
		
		/// <summary>
		/// Both pet records and both lists start non-null, since Usn hands these existing instances
		/// to Read.
		/// </summary>
		public Struct_CombatPet_Info selfCombatPet = new Struct_CombatPet_Info();
		public Struct_CombatPet_Info otherCombatPet = new Struct_CombatPet_Info();
		public List<MsgVector2> shape = new List<MsgVector2>();
		public List<Struct_Npc_Info> npcs = new List<Struct_Npc_Info>();
		
		public Msg_s2c_StartFighterResource()
		{
		    msgID = 20002;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(combatid)
				.Write(Levelid)
				.Write(selfCombatPet)
				.Write(otherCombatPet)
				.Write(shape)
				.Write(npcs);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref combatid)
		    	.Read(ref Levelid)
				.Read(ref selfCombatPet)
				.Read(ref otherCombatPet)
				.Read(shape)
				.Read(npcs);
		}
		
	} // class Msg_s2c_StartFighterResource
	
} // namespace MsgDefine
