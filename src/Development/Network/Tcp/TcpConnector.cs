/*
 * Client side of a TCP link. Connect opens a fresh socket and starts an asynchronous connect.
 * OnConnect records the outcome in m_connectRet and, on success, starts the receive loop inherited
 * from TcpUserBase. isActivityClose marks whether the last close was started locally. InitNetWork
 * must already have run so the read arguments exist when PostRecv is called.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
namespace Development.Network.Tcp
{
    public class TcpConnector : TcpUserBase
    {
        protected bool isActivityClose;
        //连接返回值
        protected EConnectRet m_connectRet;
        public TcpConnector()
        {
            m_connectRet = EConnectRet.EConnect_None;
        }
        public EConnectRet ConnectRet
        {
            get { return m_connectRet; }
        }
        public void Connect(string ip,int port)
        {
            // Drops any previous socket as a local close before reusing this object. Only
            // SocketException is caught below, so a malformed ip makes IPAddress.Parse throw
            // FormatException out to the caller.
            Close(true);
            isActivityClose = false;
            m_connectRet = EConnectRet.EConnect_None;
            SocketAsyncEventArgs conargs = new SocketAsyncEventArgs();
            conargs.Completed += new EventHandler<SocketAsyncEventArgs>(OnIoComplete);
            conargs.RemoteEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);
            try
            {
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // A false return means the connect finished synchronously and Completed will not
                // fire, so the result is handled right here.
                if (!m_socket.ConnectAsync(conargs))
                    OnConnect(conargs);
            }
            catch (SocketException e)
            {
                Debug.Log(e.Message);
                return;
            }
        }
        protected override void OnConnect(SocketAsyncEventArgs e)
        {
            if (e.SocketError == SocketError.Success)
            {
                isActivityClose = false;
                m_connectRet = EConnectRet.EConnect_Success;
                PostRecv();
            }
            else
                m_connectRet = EConnectRet.EConnect_Fail;
        }
        protected virtual void ServerClose()
        {

        }
        /// <summary>
        /// Replaces TcpUserBase.Close without calling it, so CloseUser and Leave do not run for
        /// connectors. A passive close (isActive false) runs ServerClose instead, after the buffers
        /// are reset.
        /// </summary>
        public override void Close(bool isActive)
        {
            if (isActive)
                isActivityClose = true;
            CloseSocket();
            m_sendWritePos = 0;
            m_isSending = false;
            m_recvWritePos = 0;
            if (!isActive)
            {
                ServerClose();
            }     
        }
    }
}
