/*
 * Client UDP link. Connect fixes the destination, binds the receiving client to a port the system
 * picks, and starts a dedicated thread running the inherited OnRecvFrom loop. It returns false
 * when the clients cannot be created.
 */
using System.Threading;
using System.Net.Sockets;
namespace Development.Network.Udp
{
    public class UdpConnector:UdpNetWork
    {
        private Thread m_thread;
        public UdpConnector()
        {

        }
        public bool Connect(string ip, int port)
        {
            SetSendIpPoint(ip, port);
            if(!Init(0))
            {
                return false;
            }
            StartRecv();
            return true;
        }

        protected override bool StartRecv()
        {
            m_isRecv = true;
            m_thread = new Thread(OnRecvFrom);
            m_thread.Start();
            return true;
        }

        protected override void ProcessMsg(MsgStruct msg)
        {

        }
    }
}
