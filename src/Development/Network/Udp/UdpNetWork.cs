/*
 * Base UDP endpoint with two UdpClients: an unbound one that sends to m_SendipEndPoint and one
 * bound to a receive port. Subclasses call Init and then StartRecv to run OnRecvFrom on another
 * thread. That loop parses each datagram with GetMsgStruct and passes valid messages to
 * ProcessMsg. Close stops the loop and disposes both clients.
 */
using System.Linq;
using System.Net.Sockets;
using System.Net;
using UnityEngine;
using DevelopEngine;
using System.IO;
using Development.Network;
namespace Development.Network.Udp
{
    public class UdpNetWork : ObjectBase
    {
        protected UdpClient m_udpSend;
        protected UdpClient m_udpRecv;
        protected bool m_isRecv;
        protected IPEndPoint m_SendipEndPoint;
        protected IPEndPoint m_RecvipEndPoint;
        public UdpNetWork()
        {

        }
        protected bool Init(int recvPort = 0)
        {
            try
            {
                m_udpSend = new UdpClient();
                // A recvPort of 0 lets the system choose a free port, which can be read afterwards
                // through GetLocalEndPoint.
                m_udpRecv = new UdpClient(recvPort);
            }
            catch(SocketException e)
            {
                Debug.Log(e.Message);
                return false;
            }
            return true;
        }

        public IPEndPoint GetLocalEndPoint
        {
            get
            {
                return m_udpRecv.Client.LocalEndPoint as IPEndPoint;
            }
        }

        protected virtual bool StartRecv()
        {
            return true;
        }
        public void SetSendIpPoint(string ip, int port)
        {
            m_SendipEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);
        }

        public IPEndPoint SendIpEndPoint
        {
            get { return m_SendipEndPoint; }
        }

        public IPEndPoint RecvIpEndPoint
        {
            get { return m_RecvipEndPoint; }
        }
        protected virtual void OnRecvFrom(object info)
        {
            while (m_isRecv)
            {
                // Read once into a local, so a Close on another thread that nulls the field cannot
                // cause a null dereference between the check and the Receive.
                UdpClient udpRecv = m_udpRecv;
                if(udpRecv != null)
                {
                    try
                    {
                        if(udpRecv.Available>0)
                        {
                            // Receive overwrites m_RecvipEndPoint with the sender of this
                            // datagram, so RecvIpEndPoint reports the most recent sender.
                            byte[] buff = udpRecv.Receive(ref m_RecvipEndPoint);
                            // Each datagram must be exactly one whole message; buffers that fail
                            // the header checks are logged and skipped.
                            MsgStruct msg = GetMsgStruct(buff);
                            if (msg != null)
                            {
                                ProcessMsg(msg);
                            }
                        }
                    }
                    catch(SocketException e)
                    {
                        Debug.Log(e.Message);
                    }
                    catch(System.ObjectDisposedException)
                    {
                    }
                }
            }
        }
        protected virtual void ProcessMsg(MsgStruct msg)
        {

        }

        protected virtual MsgStruct GetMsgStruct(byte[] buff)
        {
            return NetWorkHelper.GetMsgStruct(buff, m_linkId);
        }

        public virtual void SendMsg(MemoryStream msg,uint len)
        {
            if(m_udpSend!=null)
            {
                try
                {
                    // Sends only the first len bytes of the stream's contents to the stored
                    // destination. A shorter sent count is logged, not retried.
                    int rlen = m_udpSend.Send(msg.ToArray(), (int)len, m_SendipEndPoint);
                    if (rlen != len)
                    {
                        Debug.Log("send error,need send " + len + " but send" + rlen);
                    }
                }
                catch(SocketException e)
                {
                    Debug.Log(e.Message);
                }  
            }
        }
        public override void Close(bool isActive)
        {
            // Cleared first so the receive loop exits on its next check. Closing m_udpRecv can
            // also end a blocked Receive with an exception, which the loop catches.
            m_isRecv = false;
            if (m_udpSend != null)
            {
                m_udpSend.Close();
                m_udpSend = null;
            }
            if (m_udpRecv != null)
            {
                m_udpRecv.Close();
                m_udpRecv = null;
            }
        }
    }
}
