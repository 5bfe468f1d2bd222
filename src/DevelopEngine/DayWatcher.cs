using System;
using UnityEngine;

namespace DevelopEngine
{
    /// <summary>
    /// 统一的时间管理,和服务器使用相同的时间.
    /// </summary>
    public class DayWatcher : MonoSingleton<DayWatcher>
    {
        /// <summary>
        /// 本地初始化的时间.
        /// </summary>
        private DateTime m_nativeTime;

        /// <summary>
        /// 服务器的时间.
        /// </summary>
        private DateTime m_serverTime;

        /// <summary>
        /// 上一次的时间.
        /// </summary>
        private DateTime m_lastTime;
        private bool m_isStart;

        /// <summary>
        /// 当前用的时间.
        /// </summary>
        public DateTime NowTime
        {
            // This is the local clock shifted by the server offset taken at SetStarTime. For
            // example, a server 30 s ahead keeps NowTime 30 s ahead.
            get { return System.DateTime.Now + (m_serverTime - m_nativeTime); }
        }

        /// <summary>
        /// currTime is in DateTime ticks. Start calls this with local time only when no time was
        /// set yet, so a server time set before Start runs is kept.
        /// </summary>
        public void SetStarTime(long currTime)
        {
            m_nativeTime = System.DateTime.Now;
            m_serverTime = new System.DateTime(currTime);
            m_isStart = true;
            m_lastTime = NowTime;
        }

        void Start()
        {
            if (!m_isStart)
            {
                SetStarTime(System.DateTime.Now.Ticks);
            }
        }

        void Update()
        {
            if (m_isStart)
            {
                DateTime now = NowTime;
                // Several events can fire in one frame, always in the order second, minute, hour,
                // day.
                if (now.Second != m_lastTime.Second)
                {
                    OnSecondChange();
                }
                if (now.Minute != m_lastTime.Minute)
                {
                    OnMinuteChange();
                }
                if (now.Hour != m_lastTime.Hour)
                {
                    OnHourChange();
                }
                if (now.Day != m_lastTime.Day)
                {
                    OnDayChange();
                }
                m_lastTime = now;
            }
        }

        protected virtual void OnSecondChange()
        {
            
        }

        protected virtual void OnMinuteChange()
        {
            
        }

        protected virtual void OnHourChange()
        {
            
        }

        protected virtual void OnDayChange()
        {
            
        }
    }
}
