/*
 * Sends a heartbeat every 4 seconds on a background thread while IsConnect is true. The message is
 * serialized once in Start, and the same stream is resent each time.
 */
using UnityEngine;
using System.Threading;
using MsgDefine;
using Development.Network;

/// <summary>
/// 心跳
/// </summary>
public class HeartJump {

    private object m_lock = new object();

    /// <summary>
    /// Locked because the sender thread reads it while other code, such as
    /// GameConnector.ServerClose, sets it.
    /// </summary>
    public bool IsConnect {
        get {
            lock (m_lock) {
                return m_isConnect;
            }
        }
        set {
            lock (m_lock) {
                m_isConnect = value;
            }
        }
    }

    //发送线程
    private Thread m_tread;
    //是否执行发送
    private bool m_isRun;
    //心跳包数据
    private System.IO.MemoryStream m_stream;
    //心跳包字节长度
    private uint m_len;
    //是否连线
    private bool m_isConnect;

    /// <summary>
    /// 开始
    /// </summary>
    public void Start() {
        Msg_c2s_HeartJump m = new Msg_c2s_HeartJump();
        MsgSn msgSn = new MsgSn(128);
        m.Sn(msgSn);
        m_len = msgSn.CalcLen();
        m_stream = msgSn.GetMsg();
        
        m_tread = new Thread(OnRun);
        // A background thread does not keep the process alive when it exits.
        m_tread.IsBackground = true;
        m_isRun = true;
        m_tread.Start();
    }

    /// <summary>
    /// 执行发送
    /// </summary>
    private void OnRun() {
        while (m_isRun) {
            if (IsConnect) {
                MsgLoop.SendJump(m_stream, m_len);
            }
            Thread.Sleep(4 * 1000);//每4秒钟发送一次
        }
    }
}
