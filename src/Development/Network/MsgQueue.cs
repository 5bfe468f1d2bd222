using System.Collections.Generic;
namespace Development.Network
{
    /// <summary>
    /// Received messages waiting for the main thread. The socket thread enqueues, so every access locks.
    /// </summary>
    public class MsgQueue
    {
        private Queue<MsgStruct> m_queue = new Queue<MsgStruct>();

        public int Count
        {
            get { lock (m_queue) { return m_queue.Count; } }
        }
        public void EnQueue(MsgStruct msg)
        {
            lock (m_queue) { m_queue.Enqueue(msg); }
        }
        /// <summary>
        /// Returns null when the queue is empty.
        /// </summary>
        public MsgStruct DeQueue()
        {
            lock (m_queue) { return m_queue.Count > 0 ? m_queue.Dequeue() : null; }
        }
    }
}
