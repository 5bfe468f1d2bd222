/*
 * Declares server-side messages: two header-only notices, a friend-list update, a generic
 * non-query database request, two offline pet data transfers, and a name/bytes pair type. The
 * message classes set msgID in the constructor, write the header then their fields in Sn, and read
 * the fields in matching order in Usn. StructGameSqlParam sets no msgID and writes no header, so
 * its bytes are only its own two fields.
 */
using System.Collections.Generic;
using Development.Network;

namespace MsgDefine
{
    //! 刷新排行榜
    public class Msg_System_Refresh_Honor : MsgBase
    {
        /// <summary>
        /// Carries no fields and writes only the header. No Usn override is declared here, so
        /// reading uses whatever MsgBase.Usn does.
        /// </summary>
        public Msg_System_Refresh_Honor()
        {
            msgID = 2000;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
    }
    
 
    
    /*跨天*/
    public class Msg_System_DayChange  : MsgBase
    {
        /// <summary>
        /// Header-only like Msg_System_Refresh_Honor, also with no Usn override in this class.
        /// </summary>
        public Msg_System_DayChange()
        {
            msgID = 2006;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
    }
    public class Msg_System_DbUpdate_RoleFriend : MsgBase
    {
        public long roleuid = 0;
        /// <summary>
        /// Read receives this existing list rather than a ref, so the field must be non-null when
        /// Usn runs; the same holds for every collection read this way below.
        /// </summary>
        public List<uint> friends = new List<uint>();
        public Msg_System_DbUpdate_RoleFriend()
        {
            msgID = 2001;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(roleuid)
                .Write(friends);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref roleuid)
                .Read(friends);
        }
    }

    /// <summary>
    /// Four scalars go on the wire first, then the two dictionaries: string values before
    /// byte-array values. Usn fills the existing dictionary instances in that same order.
    /// </summary>
    public class Msg_System_DbSqlNonQueryMsg : MsgBase
    {
        public int OperateType = 0;
        public string TableName = "none";
        public string Condition = "none";
        public int flag = 0;
        public Dictionary<string, string> param = new Dictionary<string, string>();
        public Dictionary<string, byte[]> parambyte = new Dictionary<string, byte[]>();

        public Msg_System_DbSqlNonQueryMsg()
        {
            msgID = 2002;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(OperateType)
                .Write(TableName)
                .Write(Condition)
                .Write(flag)
                .Write(param)
                .Write(parambyte);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref OperateType)
                .Read(out TableName)
                .Read(out Condition)
                .Read(ref flag)
                .Read(param)
                .Read(parambyte);
        }
    }

    /// <summary>
    /// Three scalars (uint, long, bool) come first, then the Struct_PetInfo list and the long list.
    /// Each pet element is laid out by Struct_PetInfo, so changing that type changes this message
    /// too.
    /// </summary>
    public class Msg_s2s_BackOffLinePetInfo : MsgBase
    {
        public uint targetUserid = 0;
        public long petUid = 0;
        public bool isTakeStoneFeedPet = false;
        public List<Struct_PetInfo> pets = new List<Struct_PetInfo>();
        public List<long> Items  = new List<long>(); 
        public Msg_s2s_BackOffLinePetInfo()
        {
            msgID = 2009;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(targetUserid)
                .Write(petUid)
                .Write(isTakeStoneFeedPet)
                .Write(pets)
                .Write(Items);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref targetUserid)
                .Read(ref petUid)
                .Read(ref isTakeStoneFeedPet)
                .Read(pets)
                .Read(Items);
        }
    }

    /// <summary>
    /// These fields have no initializers, so ids that are never set are sent as 0. The layout is
    /// the same as Msg_s2s_BackOffLinePetInfo without the bool and the Items list.
    /// </summary>
    public class Msg_s2s_BackOffLinePetCdInfo : MsgBase
    {
        public uint targetUserid;
        public long petUid;
        public List<Struct_PetInfo> pets = new List<Struct_PetInfo>(); 
        public Msg_s2s_BackOffLinePetCdInfo()
        {
            msgID = 2010;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(targetUserid)
                .Write(petUid)
                .Write(pets);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref targetUserid)
                .Read(ref petUid)
                .Read(pets);
        }
    }
    
    /// <summary>
    /// A name/bytes pair whose Sn writes no header and whose constructor sets no msgID. Serialized,
    /// it is just ParamName followed by Data.
    /// </summary>
    public class StructGameSqlParam : IMsg
    {
        public string ParamName = "none";
        /// <summary>
        /// Has no initializer, so it stays null unless Create or Usn assigns it.
        /// </summary>
        public byte[] Data;
        public StructGameSqlParam()
        {
        }

        /// <summary>
        /// Fills both fields in a single object initializer; the array reference is stored as
        /// given, not copied.
        /// </summary>
        public static StructGameSqlParam Create(string paramName, byte[] data)
        {
            return new StructGameSqlParam(){ ParamName = paramName, Data = data};
        }

        public override void Sn(MsgSn sn)
        {
            sn.Write(ParamName)
                .Write(Data);
        }

        public override void Usn(MsgUsn usn)
        {
            usn.Read(out ParamName)
                .Read(out Data);
        }
    }
}
