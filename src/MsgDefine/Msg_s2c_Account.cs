/*
 * Carries a combat result under msgID 20023: flags, star level, hit points, damage, area share,
 * time, counts, rewards and totals, then an int-to-int dictionary of items. Sn writes the head and
 * all sixteen fields in declaration order, and Usn reads them back in the same order without a
 * head.
 */
using System.Collections.Generic;

namespace MsgDefine
{
	public class Msg_s2c_Account : Development.Network.MsgBase
	{
		public bool IsSucces;
		public bool IsFinishTask;
		public int LevelStar;
		public int Hp;
		public int Harm;
		public float AreaPersent;
		public int CombatTime;
		public int CollectionGold;
		public int BuildingCount;
		public int AnimailCount;
		public int MagicCount;
		public int Exp;
		public int Honor;
		public int GoldTotal;
		public int StoneTotal;
		/// <summary>
		/// Usn passes this instance to Read without ref, so it must already exist; the initializer
		/// ensures it does.
		/// </summary>
		public Dictionary<int, int> Items = new Dictionary<int, int>();
		
		public Msg_s2c_Account()
		{
		    msgID = 20023;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(IsSucces)
				.Write(IsFinishTask)
				.Write(LevelStar)
				.Write(Hp)
				.Write(Harm)
				.Write(AreaPersent)
				.Write(CombatTime)
				.Write(CollectionGold)
				.Write(BuildingCount)
				.Write(AnimailCount)
				.Write(MagicCount)
				.Write(Exp)
				.Write(Honor)
				.Write(GoldTotal)
				.Write(StoneTotal)
				.Write(Items)
				;
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref IsSucces)
				.Read(ref IsFinishTask)
				.Read(ref LevelStar)
				.Read(ref Hp)
				.Read(ref Harm)
				.Read(ref AreaPersent)
				.Read(ref CombatTime)
				.Read(ref CollectionGold)
				.Read(ref BuildingCount)
				.Read(ref AnimailCount)
				.Read(ref MagicCount)
				.Read(ref Exp)
				.Read(ref Honor)
				.Read(ref GoldTotal)
				.Read(ref StoneTotal)
				.Read(Items)
				;
		}
		
	} // class Msg_s2c_Account
	
} // namespace MsgDefine
