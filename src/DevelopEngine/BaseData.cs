/*
 * Base table row: an integer ID, which DataForm uses as its lookup key, plus name and description
 * text.
 */
using UnityEngine;
using System;

namespace DevelopEngine
{
    /// <summary>
    /// 游戏数据集基础类
    /// </summary>
    [Serializable]
    public abstract class BaseData : InternalData
    {
        public int ID;
        public string Name = "none";
        public string Description = "none";
    }
}
