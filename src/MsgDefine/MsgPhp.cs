/*
 * Declares network messages derived from MsgBase. Each constructor fixes msgID. Sn writes the
 * header through WriteHead and then the body fields, and Usn reads the body fields back. Usn reads
 * the same fields in the same order that Sn writes them, so a new field has to go in at the same
 * position in both.
 */
using System.Collections.Generic;
using Development.Network;

namespace MsgDefine
{
    public class Msg_d2s_ResponseDbGameInfo : MsgBase
    {
        public Msg_d2s_ResponseDbGameInfo()
        {
            msgID = 2012u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(notices).Write(loginAwards);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(notices).Read(loginAwards);
        }


        /// <summary>
        /// Both lists are created empty here so that Usn has instances to read into.
        /// </summary>
        public List<Struct_Notice> notices = new List<Struct_Notice>();

        public List<Struct_LoginAward> loginAwards = new List<Struct_LoginAward>();

    }

    /// <summary>
    /// This message carries no body: Sn writes only the header, and no Usn override is declared.
    /// </summary>
    public class Msg_s2d_RequstDbGameInfo : MsgBase
    {
        public Msg_s2d_RequstDbGameInfo()
        {
            msgID = 2011u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
    }

    public class Msg_s2d_DbSpecialEvent : MsgBase
    {
        public Msg_s2d_DbSpecialEvent()
        {
            msgID = 40005u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
            .Write(OperatorType)
            .Write(Pram)
            .Write(AllParms);
        }

        public override void Usn(MsgUsn usn)
        {
            // OperatorType and Pram are value fields, so they are read by ref. The dictionary is
            // passed as the instance to fill.
            usn.Read(ref OperatorType)
            .Read(ref Pram)
            .Read(AllParms);
        }

        public int OperatorType;
        public int Pram;
        public Dictionary<string, string> AllParms = new Dictionary<string, string>();
    }

    /// <summary>
    /// Like the request above, this message writes only its header and declares no Usn.
    /// </summary>
    public class Msg_s2d_Ranking : MsgBase
    {
        public Msg_s2d_Ranking()
        {
            msgID = 40021u;
        }

        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
    }
}
