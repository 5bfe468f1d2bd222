/*
 * Adds framing and buffering on top of TcpNetWork. Received bytes are appended to m_splitBuff.
 * SplitPacket cuts them into messages using the 16-byte header whose first UInt32 is the total
 * message length, and keeps any incomplete tail for the next receive. SendMsg appends outgoing
 * messages to the write buffer, and PostSend and OnSend drain it with at most one send in flight,
 * both sides sharing m_lock. Close resets both buffers and calls CloseUser for a local close or
 * Leave for a remote one.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using DevelopEngine;
using System.IO;
namespace Development.Network.Tcp
{
    public class TcpUserBase : TcpNetWork
    {
        protected const int MAX_SPLIT_BUFF_SIZE = 16384;
        /// <summary>
        /// Count of received bytes that are buffered but not yet cut into messages.
        /// </summary>
        protected int m_recvWritePos;
        /// <summary>
        /// Count of bytes in m_writeAsy.Buffer still waiting to be sent; the pending data always
        /// starts at offset 0.
        /// </summary>
        protected int m_sendWritePos;
        /// <summary>
        /// Starts at 16384 bytes and only ever grows. Example: with 16000 bytes buffered and 1000
        /// more received, it is resized to 17000.
        /// </summary>
        protected byte[] m_splitBuff = new byte[MAX_SPLIT_BUFF_SIZE];
        public TcpUserBase()
        {

        }

        protected override void OnRecv(SocketAsyncEventArgs e)
        {
            // Zero bytes with a success status means the peer closed its side, so it is handled as
            // a remote close.
            if (e.SocketError != SocketError.Success || e.BytesTransferred == 0)
            {
                Close(false);
            }
            else
            {
                if (m_recvWritePos + e.BytesTransferred > m_splitBuff.Length)
                {
                    Array.Resize(ref m_splitBuff, m_recvWritePos + e.BytesTransferred);
                }
                // The data is copied out before PostRecv because the next receive reuses e.Buffer.
                Array.Copy(e.Buffer, 0, m_splitBuff, m_recvWritePos, e.BytesTransferred);
                m_recvWritePos += e.BytesTransferred;
                //包拆分
                SplitPacket();
                //开启下一次异步接收
                PostRecv();
            }
        }

        protected virtual void SplitPacket()
        {
            while (m_recvWritePos > 0)
            {
                if (m_recvWritePos < 16)
                {
                    //包头不完整，等待下一次消息
                    break;
                }
                // The reader works on a copy, so shifting m_splitBuff further down does not change
                // bytes the MsgStruct reader still reads.
                byte[] msgBuff = new byte[m_recvWritePos];
                Array.Copy(m_splitBuff, 0, msgBuff, 0, m_recvWritePos);
                MemoryStream ms = new MemoryStream(msgBuff, 0, msgBuff.Length);
                BinaryReader reader = new BinaryReader(ms);
                //拿到长度
                uint len = reader.ReadUInt32();
                // A length smaller than the header cannot be framed, so the whole buffer is
                // dropped rather than searched for the next message.
                if (len < 16)
                {
                    //长度小于包头，丢弃缓存数据
                    m_recvWritePos = 0;
                    break;
                }
                if (len > m_recvWritePos)
                {
                    //没有读取到完整的包，等待下一次消息
                    break;
                }
                //有完整的消息包，拿包ID和序列号
                uint id = reader.ReadUInt32();
                uint dumy = reader.ReadUInt32();
                uint userId = reader.ReadUInt32();
                MsgStruct msgStruct = new MsgStruct(len, id, m_linkId, dumy, reader);
                msgStruct.msgFrom = MsgFrom;
                msgStruct.msgUserId = userId;
                // Moves the remaining bytes to the front. Example: with 40 bytes buffered and len
                // 24, the 16 bytes left over become the start of the buffer, and the loop reads
                // their header next.
                Array.Copy(m_splitBuff, len, m_splitBuff, 0, m_recvWritePos - len);
                m_recvWritePos -= (int)len;
            }
        }

        protected override void OnSend(SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success || e.BytesTransferred == 0)
            {
                Close(false);
            }
            else
            {
                lock (m_lock)
                {
                    // A partial send keeps its unsent tail. Example: with 100 bytes pending and 60
                    // sent, the last 40 move to offset 0 and m_sendWritePos becomes 40. PostSend
                    // then sends them together with anything SendMsg appended in the meantime.
                    Array.Copy(m_writeAsy.Buffer, e.BytesTransferred, m_writeAsy.Buffer, 0, m_sendWritePos - e.BytesTransferred);
                    m_sendWritePos -= e.BytesTransferred;
                    m_isSending = false;
                }
                PostSend();
            }
        }
        public override void PostSend()
        {
            lock (m_lock)
            {
                if (!m_isSending && m_sendWritePos != 0)
                {
                    // Limits the send to the pending bytes. m_isSending is set before SendAsync,
                    // so a second caller cannot start an overlapping send.
                    m_writeAsy.SetBuffer(0, m_sendWritePos);
                    bool willRaiseEvent = false;
                    if (m_socket != null)
                    {
                        try
                        {
                            m_isSending = true;
                            willRaiseEvent = m_socket.SendAsync(m_writeAsy);
                            if (!willRaiseEvent)
                            {
                                // A synchronous completion runs OnSend while this lock is held;
                                // OnSend takes m_lock again, which the reentrant lock allows.
                                OnSend(m_writeAsy);
                            }
                        }
                        catch (SocketException)
                        {
                            Close(false);
                        }
                    }
                    
                }
            }
        }

        public override void Close(bool isActive)
        {
            base.Close(isActive);
            if (isActive)
            {
                CloseUser();
            }
            else
            {
                Leave();
            }
            m_sendWritePos = 0;
            m_isSending = false;
            m_recvWritePos = 0;
        }
        protected virtual void Leave()
        {

        }
        protected virtual void CloseUser()
        {

        }

        /// <summary>
        /// Copies the first len bytes of the stream, whatever its Position, to the end of the
        /// pending data; len is usually the value returned by MsgSn.CalcLen. If the pending total
        /// would pass the buffer size given to InitNetWork, Array.Copy throws ArgumentException and
        /// nothing is queued.
        /// </summary>
        public void SendMsg(MemoryStream stream, uint len)
        {
            lock (m_lock)
            {
                byte[] buff = stream.ToArray();
                Array.Copy(buff, 0, m_writeAsy.Buffer, m_sendWritePos, len);
                m_sendWritePos += (int)len;
            }
            PostSend();
        }
    }
}
