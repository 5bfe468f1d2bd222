/*
 * Reports a level result under msgID 40019 as counts, totals, hit points, areas, gold, time and a
 * success flag. Sn writes the head and then the sixteen fields in declaration order, and Usn reads
 * them back without a head.
 */
using Development.Network;

namespace MsgDefine
{
	public class Msg_c2sCompleteTranscript : MsgBase
	{
		/// <summary>
		/// Each count is written just before its matching total, for example buildingCount then
		/// buildingTotalCount.
		/// </summary>
		public int LevelId;
		public int buildingCount;
		public int buildingTotalCount;
		public int npcCount;
		public int npcTotalCount;
		public int magicCount;
		public int magicTotalCount;
		public int itemCount;
		public int itemTotalCount;
		/// <summary>
		/// From here on, floats and ints are mixed, so the write chain in Sn and the read chain in
		/// Usn must change together, field for field.
		/// </summary>
		public float selfHp;
		public float oppentHp;
		public float area;
		public float totalArea;
		public int collectionGold;
		public float time;
		public bool isSuccess;
		
		public Msg_c2sCompleteTranscript()
		{
		    msgID = 40019;
		}
		
		public override void Sn(MsgSn sn)
		{
		    WriteHead(sn)
				.Write(LevelId)
				.Write(buildingCount)
				.Write(buildingTotalCount)
				.Write(npcCount)
				.Write(npcTotalCount)
				.Write(magicCount)
				.Write(magicTotalCount)
				.Write(itemCount)
				.Write(itemTotalCount)
				.Write(selfHp)
				.Write(oppentHp)
				.Write(area)
				.Write(totalArea)
				.Write(collectionGold)
				.Write(time)
				.Write(isSuccess);
		}
		
		public override void Usn(MsgUsn usn)
		{
		    // Reading starts directly at LevelId, with no head read here, and follows Sn's order
		    // exactly.
		    usn.Read(ref LevelId)
                .Read(ref buildingCount)
                .Read(ref buildingTotalCount)
                .Read(ref npcCount)
                .Read(ref npcTotalCount)
                .Read(ref magicCount)
                .Read(ref magicTotalCount)
                .Read(ref itemCount)
                .Read(ref itemTotalCount)
                .Read(ref selfHp)
                .Read(ref oppentHp)
                .Read(ref area)
                .Read(ref totalArea)
                .Read(ref collectionGold)
                .Read(ref time)
                .Read(ref isSuccess);
		}
		
	} // class Msg_c2sCompleteTranscript
	
} // namespace MsgDefine
