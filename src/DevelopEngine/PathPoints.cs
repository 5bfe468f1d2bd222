/*
 * Scene singleton that hands out the Points waypoints in list order, one per GetNextPoint call;
 * after the last one it returns null until Reset rewinds to the first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DevelopEngine
{
    /// <summary>
    /// 路点管理器 
    /// </summary>
    public class PathPoints : MonoSingleton<PathPoints>
    {
        public List<Transform> Points = new List<Transform>();//攻击目标列表 

        private int m_index = 0;//下一个目标 

        private int id = 10;

        public Transform GetNextPoint()
        {
            if (m_index < Points.Count)
            {
                return Points[m_index++];
            }
            return null;
        }

        public void Reset()
        {
            m_index = 0;
        }

    }
}
