namespace Development.Network
{
    /// <summary>
    /// A piece of a message that writes itself to a MsgSn and reads itself back from a MsgUsn.
    /// Nested structures use it as is; whole messages derive from MsgBase.
    /// </summary>
    public class IMsg
    {
        public virtual void Sn(MsgSn sn)
        {
        }
        public virtual void Usn(MsgUsn usn)
        {
        }
    }

    /// <summary>
    /// A whole message: the 16-byte head (length, id, link, user id) and then the body.
    /// </summary>
    public class MsgBase : IMsg
    {
        public uint msgID;

        /// <summary>
        /// Writes the head: a length placeholder that MsgSn.CalcLen fills in, the id, the link and the
        /// user id. The client leaves the last two at 0.
        /// </summary>
        public MsgSn WriteHead(MsgSn sn)
        {
            return sn.Write(0u).Write(msgID).Write(0u).Write(0u);
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        /// <summary>
        /// The reader already stands after the head, so a message without a body reads nothing.
        /// </summary>
        public override void Usn(MsgUsn usn)
        {
        }
    }
}
