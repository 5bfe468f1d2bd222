/*
 * Carries an IsSelf flag and an int CollectionGold under msgID 20012. Sn writes the flag first
 * after the head, and Usn reads them in that order.
 */
namespace MsgDefine
{
	public class Msg_s2c_UpdateCollectionGold : Development.Network.MsgBase
	{
		public bool IsSelf;
		public int CollectionGold;
		public Msg_s2c_UpdateCollectionGold()
		{
		    msgID = 20012;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(IsSelf)
				.Write(CollectionGold);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    usn.Read(ref IsSelf)
				.Read(ref CollectionGold);
		}
		
	} // class Msg_s2c_UpdateCollectionGold
	
} // namespace MsgDefine
