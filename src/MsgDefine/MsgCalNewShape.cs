/*
 * Carries a list of MsgLine segments under msgID 20011. Sn writes the head and then every entry of
 * Lines, and Usn reads entries back into that same list.
 */
using System.Collections.Generic;

namespace MsgDefine
{
	public class MsgCalNewShape : Development.Network.MsgBase
	{
		public List<MsgLine> Lines = new List<MsgLine>();
		public MsgCalNewShape()
		{
		    msgID = 20011;
		}
		
		public override void Sn(Development.Network.MsgSn sn)
		{
		    WriteHead(sn)
				.Write(Lines);
		}
		
		public override void Usn(Development.Network.MsgUsn usn)
		{
		    // The field initializer keeps Lines non-null, because Usn passes this existing list to
		    // Read without ref.
		    usn.Read(Lines);
		}
		
	} // class MsgCalNewShape
	
} // namespace MsgDefine
