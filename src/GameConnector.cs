/*
 * Cuts received bytes into framed messages for GameMsgQueue. When the server drops the link and
 * the client did not close it, a close notice is queued. The login and heartbeat flags are cleared
 * in both cases.
 */
using Development.Network;
using Development.Network.Tcp;
using MsgDefine;
using System;
using System.IO;
using System.Text;
using UnityEngine;

//游戏连接
public class GameConnector : TcpConnector {

    #region 关闭连接必须重连

    /// <summary>
    /// 关闭后置
    /// </summary>
    protected override void ServerClose() {
        //服务器断开时客户端需要处理断链状态
        //isActivityClose表示由客户端主动断开推出导致线程被关闭
        if (!isActivityClose) {
            //断开连接
            MsgServerClose m = new MsgServerClose();
            // Holds only the message id; the length, link and handle are zero and the reader is
            // empty.
            MsgStruct ms = new MsgStruct(0, m.msgID, 0, 0, null);
            GameMsgQueue.Instance.EnQueue(ms);
        }
        //设置登陆为断开
        MsgLoop.IsConnect = false;
        //设置心跳为断开
        MsgLoop.Heart.IsConnect = false;
    }
    #endregion

    /// <summary>
    /// 分包
    /// </summary>
    protected override void SplitPacket() {
        // Each frame starts with four UInt32s: total length (including this 16-byte header),
        // message id, handle and user id.
        while (m_recvWritePos > 0) {
            if (m_recvWritePos < sizeof(UInt32)) {
                break;
            }
            byte[] msg = new byte[m_recvWritePos];

            Array.Copy(m_splitBuff, 0, msg, 0, m_recvWritePos);
            MemoryStream mos = new MemoryStream(msg, 0, msg.Length);
            BinaryReader br = new BinaryReader(mos, Encoding.UTF8);

            UInt32 len = br.ReadUInt32();
            // A length below 16 drops the whole buffer; a length larger than what is buffered
            // waits for more bytes.
            if (len < sizeof(UInt32) * 4) {
                //包长度小于包头长度，丢弃缓冲数据
                m_recvWritePos = 0;
                break;
            }
            if (len > m_recvWritePos) {
                break;
            }

            UInt32 msgId = br.ReadUInt32();
            UInt32 recvHandle = br.ReadUInt32();
            UInt32 uid = br.ReadUInt32();

            // The reader stays just past the header, so the body is read from the copy.
            MsgStruct msgStruct = new MsgStruct(len, msgId, m_linkId, recvHandle, br);
            msgStruct.msgFrom = MsgFrom;
            msgStruct.msgUserId = uid;
            GameMsgQueue.Instance.EnQueue(msgStruct);

            // A 40-byte buffer holding one 24-byte frame leaves 16 bytes at the front.
            Array.Copy(m_splitBuff,len, m_splitBuff, 0, m_recvWritePos - len);
            m_recvWritePos -= (int)len;
        }
    }
}
