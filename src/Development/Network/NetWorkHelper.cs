/*
 * Converts between raw byte buffers and MsgStruct using a fixed 16-byte header of four UInt32
 * fields: total length, message id, a third field and a user id. GetMsgStruct parses one whole
 * received buffer. GetMsgStream rebuilds a message with the third and fourth fields replaced by a
 * gate id and a user id.
 */
using System.IO;
using UnityEngine;
namespace Development.Network
{
    public class NetWorkHelper
    {
        public NetWorkHelper()
        {

        }
        public static MsgStruct GetMsgStruct(byte[] buff,uint linkId)
        {
            if (buff == null || buff.Length < 16)
            {
                Debug.Log("unknow msg len = " + (buff == null ? 0 : buff.Length));
                return null;
            }
            MemoryStream ms = new MemoryStream(buff);
            BinaryReader reader = new BinaryReader(ms);
            // 消息长度
            uint len = reader.ReadUInt32();
            // The buffer must hold exactly one message. For example, a header claiming 24 bytes
            // inside a 30-byte buffer is rejected with null.
            if (len != buff.Length)
            {
                Debug.Log("unknow msg need len = " + len + ",msg len = " + buff.Length);
                return null;
            }
            uint msgId = reader.ReadUInt32();
            uint dump = reader.ReadUInt32();
            uint userId = reader.ReadUInt32();
            // The reader is left at offset 16, so the body is read starting just after the header.
            MsgStruct msg = new MsgStruct(len, msgId, linkId, dump, reader);
            msg.msgUserId = userId;
            return msg;
        }

        public static MemoryStream GetMsgStream(MsgStruct msg, uint gateid, uint userid = 0)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write(msg.msgLen);
            writer.Write(msg.msgID);
            writer.Write(gateid);
            writer.Write(userid);
            // Copies the body from msg.msgBody, taking msgLen minus the 16 header bytes. The
            // returned stream is positioned at its end, so use ToArray or rewind it before
            // reading.
            byte[] buff = msg.msgBody.ReadBytes((int)msg.msgLen - 16);
            writer.Write(buff);
            return ms;
        }
    }
}
