/*
 * Abstract movement component: reports current position, speed and direction, and has subclasses
 * announce when movement starts and stops.
 */
using UnityEngine;

namespace DevelopEngine
{
    public abstract class IMove : MonoBehaviour
    {
        public abstract Vector3 CurrPos { get; }
        public abstract float CurrSpeed { get; }
        public abstract Vector3 Dir { get; }
        public abstract void SendStartMove();
        public abstract void SendStopMove();
    }
}
