/*
 * Scene singleton that pings one address at a time: PinpAddress starts a Unity Ping, and Update
 * polls it each frame and calls the callback once, with the measured time or a timeout value.
 */
using UnityEngine;
/// <summary>
/// ping类
/// </summary>
public class PingHelper:DevelopEngine.MonoSingleton<PingHelper>
{
    private Ping m_ping;
    /// <summary>
    /// 线程ping反馈
    /// </summary>
    /// <param name="backtime">延时</param>
    public delegate void PingCallBackDelegate(int backtime);
    protected PingCallBackDelegate PingCallBack;
    /// <summary>
    /// 线程ping方法
    /// </summary>
    /// <param name="address"></param>
    public void PinpAddress(string address, PingCallBackDelegate callback)
    {
        // A new call replaces any ping in progress along with its callback.
        PingCallBack = callback;
        m_ping = new Ping(address);
        m_isping = true;
        m_changeTime = 0;
    }
    protected bool m_isping = false;
    protected float m_changeTime = 0.0f;
    /// <summary>
    /// Ping命令的超时时间，超过这个时间则返回未收到
    /// </summary>
    public int TimeOut = 2;
    void Update()
    {
        if (m_isping)
        {
            m_changeTime += Time.deltaTime;
            if (m_ping.isDone)
            {
                m_isping = false;
                PingCallBack(m_ping.time);
            }
            else if (m_changeTime >= TimeOut)
            {
                m_isping = false;
                // A timeout reports TimeOut seconds as milliseconds, e.g. 2 gives 2000.
                PingCallBack(TimeOut * 1000);
            }
        }
    }
}
