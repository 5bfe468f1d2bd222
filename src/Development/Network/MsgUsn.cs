/*
 * Deserializes messages from a BinaryReader in the layout MsgSn writes: little-endian primitives,
 * length-prefixed strings and byte arrays, and collections as an Int32 count followed by their
 * elements. Each Read fills a ref or out argument, or appends to a collection the caller supplies,
 * and returns this instance so reads can be chained. Reads must follow the order the fields were
 * written; a different order misaligns everything that follows without any error. IMsg values are
 * created with new() and fill themselves by calling back through Usn. Reading past the end of the
 * underlying stream raises EndOfStreamException from the reader.
 */
using System.IO;
using System.Collections.Generic;
namespace Development.Network
{
    public class MsgUsn
    {
        /// <summary>
        /// This is the caller's reader object, so every Read advances the same stream position the
        /// caller sees.
        /// </summary>
        private BinaryReader reader;
        public MsgUsn(BinaryReader rea)
        {
            reader = rea;
        }
        public MsgUsn Read(ref int val)
        {
            val = reader.ReadInt32();
            return this;
        }
        /// <summary>
        /// Reads four bytes as a signed value and reinterprets them. In the default unchecked
        /// context, a stored 0xFFFFFFFF comes back as -1 and casts to 4294967295, which matches
        /// what MsgSn.Write(uint) stored.
        /// </summary>
        public MsgUsn Read(ref uint val)
        {
            val = (uint)reader.ReadInt32();
            return this;
        }
        public MsgUsn Read(ref short val)
        {
            val = reader.ReadInt16();
            return this;
        }
        /// <summary>
        /// Same reinterpretation over two bytes: 0xFFFF reads as -1 and casts back to 65535.
        /// </summary>
        public MsgUsn Read(ref ushort val)
        {
            val = (ushort)reader.ReadInt16();
            return this;
        }
        public MsgUsn Read(ref byte val)
        {
            val = reader.ReadByte();
            return this;
        }
        public MsgUsn Read(ref long val)
        {
            val = reader.ReadInt64();
            return this;
        }
        public MsgUsn Read(ref float val)
        {
            val = reader.ReadSingle();
            return this;
        }
        public MsgUsn Read(ref bool val)
        {
            val = reader.ReadBoolean();
            return this;
        }
        /// <summary>
        /// Expects the 7-bit encoded byte count that BinaryWriter.Write(string) puts before the
        /// UTF-8 bytes.
        /// </summary>
        public MsgUsn Read(out string val)
        {
            val = reader.ReadString();
            return this;
        }
        /// <summary>
        /// Reads the Int32 prefix that MsgSn.Write(byte[]) adds. ReadBytes returns a shorter array
        /// if the stream ends early, and a negative length throws ArgumentOutOfRangeException.
        /// </summary>
        public MsgUsn Read(out byte[] val)
        {
            int len = reader.ReadInt32();
            val = reader.ReadBytes(len);
            return this;
        }
        #region 集合
        /// <summary>
        /// Appends to the given list rather than replacing it, so pass a non-null list, normally
        /// empty. A zero or negative count adds nothing. Each element is built with new T() and
        /// then filled through Read(ref T), which calls its Usn.
        /// </summary>
        public MsgUsn Read<T>(List<T> val) where T : IMsg, new()
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                T TS = new T();
                Read(ref TS);
                val.Add(TS);
            }
            return this;
        }
        /// <summary>
        /// Example: the bytes 02 00 00 00 followed by 5 and 7 as Int32 values append 5 and 7 to the
        /// list.
        /// </summary>
        public MsgUsn Read(List<int> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                int TS = 0;
                Read(ref TS);
                val.Add(TS);
            }
            return this;
        }
        public MsgUsn Read(List<uint> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                uint TS = 0;
                Read(ref TS);
                val.Add(TS);
            }
            return this;
        }
        public MsgUsn Read(List<short> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                short TS = 0;
                Read(ref TS);
                val.Add(TS);
            }
            return this;
        }
        public MsgUsn Read(List<ushort> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                ushort TS = 0;
                Read(ref TS);
                val.Add(TS);
            }
            return this;
        }
        public MsgUsn Read(List<byte> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                byte TS = 0;
                Read(ref TS);
                val.Add(TS);
            }
            return this;
        }
        public MsgUsn Read(List<long> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                long TS = 0;
                Read(ref TS);
                val.Add(TS);
            }
            return this;
        }
        public MsgUsn Read(List<string> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                string TS;
                Read(out TS);
                val.Add(TS);
            }
            return this;
        }
        /// <summary>
        /// val.Add throws ArgumentException on a duplicate key. The dictionary then keeps the
        /// entries read so far and the stream is left partly consumed; the same holds for every
        /// dictionary reader here.
        /// </summary>
        public MsgUsn Read(Dictionary<string, byte[]> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                string key = string.Empty;
                Read(out key);
                byte[] TS = null;
                Read(out TS);
                val.Add(key, TS);
            }
            return this;
        }
        /// <summary>
        /// The key is read before the value, matching MsgSn's key-then-value order. Each is freshly
        /// constructed and filled through Usn.
        /// </summary>
        public MsgUsn Read<K, V>(Dictionary<K, V> val) where K : IMsg, new() where V : IMsg, new()
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                K k = new K();
                Read(ref k);
                V v = new V();
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read<V>(Dictionary<int, V> val) where V : IMsg, new()
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                int k = 0;
                Read(ref k);
                V v = new V();
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<int, long> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                int k = 0;
                Read(ref k);
                long v = 0;
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<int, int> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                int k = 0;
                Read(ref k);
                int v = 0;
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        /// <summary>
        /// Reads Int32 keys with uint values; each value takes the signed-to-unsigned path of
        /// Read(ref uint).
        /// </summary>
        public MsgUsn Read(Dictionary<int, uint> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                int k = 0;
                Read(ref k);
                uint v = 0;
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<int, ushort> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                int k = 0;
                Read(ref k);
                ushort v = 0;
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<int, float> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                int k = 0;
                Read(ref k);
                float v = 0;
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<int, string> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                int k = 0;
                Read(ref k);
                string v = string.Empty;
                Read(out v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<ushort, int> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                ushort k = 0;
                Read(ref k);
                int v = 0;
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<ushort, ushort> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                ushort k = 0;
                Read(ref k);
                ushort v = 0;
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<ushort, string> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                ushort k = 0;
                Read(ref k);
                string v = string.Empty;
                Read(out v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<string, int> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                string k = string.Empty;
                Read(out k);
                int v = 0;
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<string, ushort> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                string k = string.Empty;
                Read(out k);
                ushort v = 0;
                Read(ref v);
                val.Add(k, v);
            }
            return this;
        }
        public MsgUsn Read(Dictionary<string, string> val)
        {
            int num = reader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                string k = string.Empty;
                Read(out k);
                string v = string.Empty;
                Read(out v);
                val.Add(k, v);
            }
            return this;
        }
        #endregion
        /// <summary>
        /// val is passed by ref so that an IMsg implemented as a struct gets its fields filled in
        /// the caller's variable rather than in a copy. Usn reads its own fields through this
        /// instance.
        /// </summary>
        public MsgUsn Read<T>(ref T val) where T : IMsg
        {
            val.Usn(this);
            return this;
        }
    }
}
