/*
 * Root for table rows; ExportDefaultProperties is an overridable hook that does nothing here.
 */
using UnityEngine;
using System;

namespace DevelopEngine
{
    /// <summary>
    /// 游戏数据集底层类
    /// </summary>
    [Serializable]
    public abstract class InternalData
    {
        public virtual void ExportDefaultProperties() { }
    }
}
