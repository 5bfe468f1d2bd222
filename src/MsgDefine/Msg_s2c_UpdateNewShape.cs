/*
 * Carries IsSelf and IsHold flags, a float CurrPower, a list of uint npc ids and a list of
 * MsgVector2 points under msgID 20007. Sn writes them after the head, and Usn reads them in the
 * same order, filling the two existing lists.
 */
using System.Collections.Generic;

namespace MsgDefine
{
	public class Msg_s2c_UpdateNewShape : Development.Network.MsgBase
	{
		public bool IsSelf;
		public bool IsHold;
		public float CurrPower;
		public List<uint> HoldNpcs = new List<uint>();
		public List<MsgVector2> NewShape = new List<MsgVector2>();
		public Msg_s2c_UpdateNewShape()
		{
		    msgID = 20007;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(IsSelf)
				.Write(IsHold)
				.Write(CurrPower)
				.Write(HoldNpcs)
				.Write(NewShape);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref IsSelf)
				.Read(ref IsHold)
				.Read(ref CurrPower)
				.Read(HoldNpcs)
				.Read(NewShape);
		}
		
	} // class Msg_s2c_UpdateNewShape
	
} // namespace MsgDefine
