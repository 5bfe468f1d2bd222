/*
 * Polls an IMove component each frame and sends a movement message only when its state changes. If
 * the position has not changed since the last frame, one stop is sent. If it has moved, a start is
 * sent when none has been sent yet, or when speed or direction have changed. The two flags reset
 * each other, so each transition sends one message.
 */
namespace DevelopEngine
{
    using System;
    using UnityEngine;

    public class SynMove : MonoBehaviour
    {
        private IMove m_imove;
        private bool m_isSendMove;
        private bool m_isSendStop;
        private Vector3 m_lastDir;
        private Vector3 m_lastPos;
        private float m_currSpeed;

        private void Start()
        {
            this.m_imove = base.GetComponent<IMove>();
            if (this.m_imove == null)
            {
                // m_imove stays null here, and Start's other fields keep their defaults.
                Debug.Log("GetComponent<IMove>() error");
            }
            else
            {
                this.m_lastDir = this.m_imove.Dir;
                this.m_isSendStop = false;
                this.m_isSendMove = false;
                this.m_currSpeed = this.m_imove.CurrSpeed;
            }
        }

        private void SynTransform()
        {
            // Vector3.Equals compares components exactly, so any change at all counts as movement.
            if (Vector3.Equals(this.m_lastPos, this.m_imove.CurrPos))
            {
                if (!this.m_isSendStop)
                {
                    this.m_isSendStop = true;
                    this.m_isSendMove = false;
                    this.m_imove.SendStopMove();
                }
            }
            else
            {
                this.m_lastPos = this.m_imove.CurrPos;
                // While moving, a new start is also sent whenever speed or direction differs from
                // the last values sent.
                if (!this.m_isSendMove || !this.m_currSpeed.Equals(this.m_imove.CurrSpeed) || !this.m_lastDir.Equals(this.m_imove.Dir))
                {
                    this.m_isSendMove = true;
                    this.m_isSendStop = false;
                    this.m_currSpeed = this.m_imove.CurrSpeed;
                    this.m_lastDir = this.m_imove.Dir;
                    this.m_imove.SendStartMove();
                }
            }
        }

        private void Update()
        {
            this.SynTransform();
        }
    }
}
