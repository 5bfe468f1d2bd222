/*
 * UDP link whose receive loop runs on a thread-pool thread instead of a dedicated one. OpenUser
 * sets the destination, binds a port the system chooses and queues OnRecvFrom, returning false if
 * either step fails.
 */
using System.Threading;
namespace Development.Network.Udp
{
    public class UdpUserBase : UdpNetWork
    {
        public UdpUserBase()
        {

        }

        public bool OpenUser(string ip, int port)
        {
            SetSendIpPoint(ip, port);
            if (!Init(0))
            {
                return false;
            }
            if(!StartRecv())
            {
                return false;
            }
            return true;
        }

        protected override bool StartRecv()
        {
            m_isRecv = true;
            if(!ThreadPool.QueueUserWorkItem(OnRecvFrom))
            {
                return false;
            }
            return true;
        }

    }
}
