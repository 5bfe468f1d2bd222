/*
 * Base TCP endpoint built on SocketAsyncEventArgs. It holds the socket, one reusable argument
 * object for reads and one for writes, and the lock that guards the socket. Each Post method
 * starts an asynchronous operation under the lock. If the call completes synchronously, the
 * matching On handler is invoked directly; otherwise the Completed event reaches OnIoComplete,
 * which dispatches by LastOperation. The On handlers are empty here and are overridden by
 * TcpUserBase and TcpConnector.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
namespace Development.Network.Tcp
{
    public class TcpNetWork : DevelopEngine.ObjectBase
    {
        /// <summary>
        /// CloseSocket sets this to null; PostRecv treats null as closed and stops posting
        /// receives.
        /// </summary>
        protected Socket m_socket;
        protected SocketAsyncEventArgs m_readAsy;
        protected SocketAsyncEventArgs m_writeAsy;
        /// <summary>
        /// True while a send is outstanding on m_writeAsy; subclasses use it to keep at most one
        /// send in flight.
        /// </summary>
        protected bool m_isSending;
        /// <summary>
        /// Guards m_socket and, in subclasses, the send buffer and its counters. Monitor locks are
        /// reentrant, so a handler that runs synchronously inside a Post call can take the lock
        /// again.
        /// </summary>
        protected object m_lock = new object();
        /// <summary>
        /// Copied into each parsed MsgStruct as msgFrom. It stays Center unless InitNetWork sets
        /// another value.
        /// </summary>
        public EmsgFrom MsgFrom = EmsgFrom.EmsgFrom_Center;
        public TcpNetWork()
        {

        }

        /// <summary>
        /// Must run before any receive or send. buffSize sets both the largest single receive and
        /// the total number of bytes that can wait in the send buffer, because each argument object
        /// gets its own array of that size.
        /// </summary>
        public virtual void InitNetWork(uint linkId, int buffSize,EmsgFrom from)
        {
            m_linkId = linkId;
            m_readAsy = new SocketAsyncEventArgs();
            m_readAsy.Completed += new EventHandler<SocketAsyncEventArgs>(OnIoComplete);
            m_readAsy.SetBuffer(new byte[buffSize], 0, buffSize);
            m_writeAsy = new SocketAsyncEventArgs();
            m_writeAsy.Completed += new EventHandler<SocketAsyncEventArgs>(OnIoComplete);
            m_writeAsy.SetBuffer(new byte[buffSize], 0, buffSize);
            MsgFrom = from;
        }

        public Socket SocketHandle
        {
            get
            {
                lock (m_lock)
                {
                    return m_socket;
                }
            }
            set
            {
                lock (m_lock)
                {
                    m_socket = value;
                }
            }
        }

        /// <summary>
        /// Ignores isActive here; subclasses decide what an active or passive close means.
        /// </summary>
        public override void Close(bool isActive)
        {
            CloseSocket();
        }

        /// <summary>
        /// Shutdown throws on a socket that is not connected, so exceptions from Shutdown and Close
        /// are ignored. The field is cleared either way.
        /// </summary>
        protected virtual void CloseSocket()
        {
            lock (m_lock)
            {
                if (m_socket != null)
                {
                    try
                    {
                        m_socket.Shutdown(SocketShutdown.Send);
                        m_socket.Close();
                    }
                    catch (Exception)
                    {
                    }
                    m_socket = null;
                }
            }
        }
        #region 异步连接
        protected virtual void OnAccept(SocketAsyncEventArgs e)
        {

        }

        protected virtual void OnSend(SocketAsyncEventArgs e)
        {
        }


        protected virtual void OnRecv(SocketAsyncEventArgs e)
        {

        }

        protected virtual void OnConnect(SocketAsyncEventArgs e)
        {
        }

        protected virtual void OnDisconnect(SocketAsyncEventArgs e)
        {
        }

        /// <summary>
        /// On SocketException the link is closed as a passive close and no handler runs. On a
        /// synchronous result Completed will not fire, so OnAccept is called here.
        /// </summary>
        public virtual void PostAccept(SocketAsyncEventArgs e)
        {
            bool willRaiseEvent = false;
            try
            {
                lock (m_lock)
                {
                    willRaiseEvent = m_socket.AcceptAsync(e);
                }
            }
            catch (SocketException exeption)
            {
                Debug.Log(exeption.Message);
                Close(false);
                return;
            }
            if (!willRaiseEvent)
                OnAccept(e);
        }//accept

        public virtual void PostConnect(SocketAsyncEventArgs e)
        {
            bool willRaiseEvent = false;
            try
            {
                lock (m_lock)
                {
                    willRaiseEvent = m_socket.ConnectAsync(e);
                }
            }
            catch (SocketException exeption)
            {
                Debug.Log(exeption.Message);
                Close(false);
                return;
            }
            if (!willRaiseEvent)
                OnConnect(e);
        }//connect

        /// <summary>
        /// Returns without posting when the socket is already gone, which is how the receive loop
        /// ends after a close. After each successful receive, OnRecv calls back into this method.
        /// </summary>
        public virtual void PostRecv()
        {
            bool willRaiseEvent = false;
            try
            {
                lock (m_lock)
                {
                    if (m_socket == null)
                        return;
                    willRaiseEvent = m_socket.ReceiveAsync(m_readAsy);
                }
            }
            catch (SocketException e)
            {
                Close(false);
                Debug.Log(e.Message);
            }
            if (!willRaiseEvent)
                OnRecv(m_readAsy);
        }//recv

        public virtual void PostSend()
        {
        }

        /// <summary>
        /// Unlike the other Post methods, this one logs a failure as an error.
        /// </summary>
        public virtual void PostDisconnect(SocketAsyncEventArgs e)
        {
            bool willRaiseEvent = false;
            try
            {
                lock (m_lock)
                {
                    willRaiseEvent = m_socket.DisconnectAsync(e);
                }
            }
            catch (SocketException exeption)
            {
                Debug.LogError(exeption.Message);
                Close(false);
                return;
            }
            if (!willRaiseEvent)
                OnDisconnect(e);
        }// disconnect

        /// <summary>
        /// Completed handler shared by the read, write and connect argument objects. It may run on
        /// a thread-pool thread, so overrides must not assume they run on the caller's thread.
        /// </summary>
        protected void OnIoComplete(object sender, SocketAsyncEventArgs e)
        {
            switch (e.LastOperation)
            {
                case SocketAsyncOperation.Accept:
                    {
                        OnAccept(e);
                    }
                    break;
                case SocketAsyncOperation.Connect:
                    {
                        OnConnect(e);
                    }
                    break;
                case SocketAsyncOperation.Disconnect:
                    {
                        OnDisconnect(e);
                    }
                    break;
                case SocketAsyncOperation.Receive:
                    {
                        OnRecv(e);
                    }
                    break;
                case SocketAsyncOperation.Send:
                    {
                        OnSend(e);
                    }
                    break;
                default:
                    break;
            }
        }//on io complete
        #endregion
    }
}
