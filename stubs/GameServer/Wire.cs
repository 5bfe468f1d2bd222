// Stand-in for the game's servers (plain stand-in, not the real server): reading and writing the game's messages.
using System;
using Development.Network;

namespace GameServer
{
    public static class Wire
    {
        /// <summary>Reads the body of a request into a new message of type T.</summary>
        public static T Read<T>(MsgUsn usn) where T : MsgBase, new()
        {
            T msg = new T();
            msg.Usn(usn);
            return msg;
        }

        /// <summary>One message as its bytes: 16-byte head (len, id, link, uid) and body.</summary>
        public static byte[] Encode(MsgBase msg)
        {
            MsgSn sn = new MsgSn(512);
            msg.Sn(sn);
            uint len = sn.CalcLen();
            byte[] data = new byte[len];
            Array.Copy(sn.GetMsg().ToArray(), data, len);
            return data;
        }
    }
}
