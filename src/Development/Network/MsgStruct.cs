using System.IO;
namespace Development.Network
{
    /// <summary>
    /// One received message: the head fields and a reader standing at the start of the body.
    /// </summary>
    public class MsgStruct
    {
        public uint msgLen;
        public uint msgID;
        public uint msgLinkId;
        public uint msgDump;
        public uint msgUserId;
        public EmsgFrom msgFrom;
        public BinaryReader msgBody;

        public MsgStruct(uint len, uint msgId, uint linkId, uint dump, BinaryReader body)
        {
            msgLen = len;
            msgID = msgId;
            msgLinkId = linkId;
            msgDump = dump;
            msgBody = body;
        }
    }
}
