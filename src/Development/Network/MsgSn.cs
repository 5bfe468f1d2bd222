/*
 * Serializes a message into a growable in-memory buffer through a BinaryWriter, so values go out
 * little-endian in the order the Write calls are made. Each Write returns the same instance, so
 * calls can be chained. Collections go out as an Int32 count followed by their elements, and IMsg
 * values write themselves by calling back into this writer through Sn. After the body is written,
 * CalcLen records the total byte count and stamps it over the first four bytes. GetMsg then hands
 * back the stream, whose first CalcLen bytes are what TcpUserBase.SendMsg and UdpNetWork.SendMsg
 * take. MsgUsn reads the same layout back in the same order.
 */
using System.Collections.Generic;
using System.IO;
namespace Development.Network
{
    public class MsgSn
    {
        private BinaryWriter writer;
        private MemoryStream mStream;
        private uint msgLen;
        /// <summary>
        /// len is only the starting capacity of the MemoryStream; the stream grows as writes pass
        /// it, so this value does not cap the message size.
        /// </summary>
        public MsgSn(int len)
        {
            mStream = new MemoryStream(len);
            writer = new BinaryWriter(mStream);
            msgLen = 0;
        }
        /// <summary>
        /// Moves the writer back to offset 0 for reuse without shrinking the stream. Its Length
        /// still covers any longer earlier message, so only the first CalcLen bytes of a reused
        /// buffer belong to the new message.
        /// </summary>
        public void Reset()
        {
            writer.Seek(0, SeekOrigin.Begin);
            msgLen = 0;
        }
        /// <summary>
        /// Takes the current write position as the total length and overwrites bytes 0 to 3 with
        /// it, so the caller must have written a four-byte placeholder there first. Example: a
        /// 16-byte header plus an 8-byte body leaves Position at 24, so 24 is stamped at offset 0
        /// and returned. The writer is left at offset 4, so any later write would overwrite the
        /// message rather than append to it.
        /// </summary>
        public uint CalcLen()
        {
            msgLen = (uint)mStream.Position;
            writer.Seek(0, SeekOrigin.Begin);
            //写长度
            writer.Write(msgLen);
            return msgLen;
        }
        /// <summary>
        /// Returns the live stream rather than a copy; its Position is wherever the last Write or
        /// CalcLen left it.
        /// </summary>
        public MemoryStream GetMsg()
        {
            return mStream;
        }
        public MsgSn Write(int val)
        {
            writer.Write(val);
            return this;
        }
        public MsgSn Write(uint val)
        {
            writer.Write(val);
            return this;
        }
        public MsgSn Write(ushort val)
        {
            writer.Write(val);
            return this;
        }

        public MsgSn Write(short val)
        {
            writer.Write(val);
            return this;
        }
        public MsgSn Write(byte val)
        {
            writer.Write(val);
            return this;
        }
        public MsgSn Write(long val)
        {
            writer.Write(val);
            return this;
        }
        public MsgSn Write(float val)
        {
            writer.Write(val);
            return this;
        }
        public MsgSn Write(bool val)
        {
            writer.Write(val);
            return this;
        }
        /// <summary>
        /// BinaryWriter puts the UTF-8 byte count in front of the string as a 7-bit encoded
        /// integer, and MsgUsn.Read(out string) depends on that prefix.
        /// </summary>
        public MsgSn Write(string val)
        {
            writer.Write(val);
            return this;
        }
        /// <summary>
        /// The Int32 length is written explicitly because BinaryWriter.Write(byte[]) emits raw
        /// bytes with no prefix. Example: a three-byte array goes out as 03 00 00 00 followed by
        /// the three bytes, seven bytes in all.
        /// </summary>
        public MsgSn Write(byte[] val)
        {
            int len = val.Length;
            writer.Write(len);
            writer.Write(val);
            return this;
        }
        #region 集合
        /// <summary>
        /// Each element serializes itself into this writer through Sn, so the bytes after the count
        /// follow the element type's own layout. An empty list writes only a zero count.
        /// </summary>
        public MsgSn Write<T>(List<T> val) where T : IMsg, new()
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                item.Sn(this);
            }
            return this;
        }
        /// <summary>
        /// Example: a list holding 5 and 7 writes count 2 and then both values at 4 bytes each, 12
        /// bytes in total.
        /// </summary>
        public MsgSn Write(List<int> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item);
            }
            return this;
        }
        public MsgSn Write(List<uint> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item);
            }
            return this;
        }
        public MsgSn Write(List<short> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item);
            }
            return this;
        }
        public MsgSn Write(List<ushort> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item);
            }
            return this;
        }
        public MsgSn Write(List<byte> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item);
            }
            return this;
        }
        public MsgSn Write(List<long> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item);
            }
            return this;
        }
        /// <summary>
        /// Goes through this class's Write(string) for each element, so every string carries its
        /// own length prefix after the Int32 list count.
        /// </summary>
        public MsgSn Write(List<string> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                Write(item);
            }
            return this;
        }
        /// <summary>
        /// Each entry is a length-prefixed string key followed by an Int32-length-prefixed byte
        /// array, the layout MsgUsn.Read(Dictionary&lt;string, byte[]&gt;) expects.
        /// </summary>
        public MsgSn Write(Dictionary< string,byte[]> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                Write(item.Key);
                Write(item.Value);
            }
            return this;
        }
        /// <summary>
        /// Keys and values both serialize themselves, key first, so the reader must rebuild K and
        /// then V in that order.
        /// </summary>
        public MsgSn Write<K, V>(Dictionary<K, V> val) where K : IMsg, new() where V : IMsg, new()
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                item.Key.Sn(this);
                item.Value.Sn(this);
            }
            return this;
        }
        /// <summary>
        /// Keys go out as raw Int32 values, while each value writes itself through Sn.
        /// </summary>
        public MsgSn Write<V>(Dictionary<int, V> val) where V : IMsg, new()
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item.Key);
                item.Value.Sn(this);
            }
            return this;
        }
        public MsgSn Write(Dictionary<int, long> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<int, int> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<int, ushort> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<int, float> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<int, string> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item.Key);
                Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<ushort, int> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<ushort, ushort> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item.Key);
                writer.Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<ushort, string> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                writer.Write(item.Key);
                Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<string, int> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                Write(item.Key);
                writer.Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<string, ushort> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                Write(item.Key);
                writer.Write(item.Value);
            }
            return this;
        }
        public MsgSn Write(Dictionary<string, string> val)
        {
            var cnt = val.Count;
            writer.Write(cnt);
            foreach (var item in val)
            {
                Write(item.Key);
                Write(item.Value);
            }
            return this;
        }
        #endregion
        /// <summary>
        /// Writes a single IMsg: the object writes its own fields through this same MsgSn.
        /// </summary>
        public MsgSn Write<T>(T val) where T : IMsg
        {
            val.Sn(this);
            return this;
        }
    }
}
