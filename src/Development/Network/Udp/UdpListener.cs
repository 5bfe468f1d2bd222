/*
 * Server UDP link. Listen binds the receiving client to the given port and starts a dedicated
 * thread running the inherited receive loop. No destination is set here, so SendMsg uses whatever
 * SetSendIpPoint last set.
 */
using System.Net.Sockets;
using System.Threading;
namespace Development.Network.Udp
{
    public class UdpListener : UdpNetWork
    {
        private Thread m_thread;
        public UdpListener()
        {

        }

        public bool Listen(int port)
        {
            if (!Init(port))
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
