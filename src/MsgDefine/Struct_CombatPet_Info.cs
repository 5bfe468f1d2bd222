/*
 * Pet record with no head or msgID, embedded in messages such as Msg_s2c_StartFighterResource. Sn
 * writes three ints, seven floats, the MsgVector3 pos and the float Dir in declaration order, and
 * Usn reads them back identically.
 */
using Development.Network;

namespace MsgDefine
{
	public class Struct_CombatPet_Info : Development.Network.IMsg
	{
		public int tempid;
		public int level;
		public int starLevel;
		public float hp;
		public float mp;
		public float moveSpeed;
		public float drawSpeed;
		public float mpSpeed;
		public float MaxPower;
		public float CurrPower;
		/// <summary>
		/// Starts as a new MsgVector3, so it is non-null before Usn reads into it by ref.
		/// </summary>
		public MsgVector3 pos = new MsgVector3();
		public float Dir;
		public override void Sn(MsgSn sn)
		{
		    sn.Write(tempid)
				.Write(level)
                .Write(starLevel)
				.Write(hp)
				.Write(mp)
				.Write(moveSpeed)
				.Write(drawSpeed)
				.Write(mpSpeed)
				.Write(MaxPower)
				.Write(CurrPower)
                .Write(pos)
                .Write(Dir);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    usn.Read(ref tempid)
				.Read(ref level)
                .Read(ref starLevel)
				.Read(ref hp)
				.Read(ref mp)
				.Read(ref moveSpeed)
				.Read(ref drawSpeed)
				.Read(ref mpSpeed)
				.Read(ref MaxPower)
				.Read(ref CurrPower)
                .Read(ref pos)
                .Read(ref Dir);
		}
		
	} // class Struct_CombatPet_Info
	
} // namespace MsgDefine
