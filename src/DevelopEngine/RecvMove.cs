/*
 * Applies remote start and stop movement messages to this object's transform and drives its move
 * animation. SynStartMove and SynStopMove only set shared state: the move flag, direction, speed
 * and a correction target. Update reads that state every frame. While moving, if the reported
 * start position was farther than OffSet on the XZ plane, the object first slides there at
 * m_fastMoveSpeed and then continues along m_dir at m_currSpeed. When stopped, it slides to the
 * stop position and then halts the animation. Start must run before either message arrives,
 * because it sets the initial target and finds the animation component.
 */
namespace DevelopEngine
{
    using System;
    using UnityEngine;

    public class RecvMove : MonoBehaviour
    {
        /// <summary>
        /// Found among this object's children in Start; Update calls it on every path, so it has to
        /// be present.
        /// </summary>
        private AnimationMove m_animation;
        private float m_currSpeed;
        private Vector3 m_dir = Vector3.zero;
        private float m_fastMoveSpeed = 20f;
        /// <summary>
        /// True while a reported start position is being reached at m_fastMoveSpeed, before normal
        /// movement along m_dir resumes.
        /// </summary>
        private bool m_isModifyMoveStartPos;
        private bool m_isMove;
        private Vector3 m_modifyMoveStartPos = Vector3.zero;
        private float m_rotationSpeed = 10f;
        /// <summary>
        /// Target of the correction slide; its y is always this transform's own height, since
        /// messages carry only x and z.
        /// </summary>
        private Vector3 m_posTarget = Vector3.zero;
        /// <summary>
        /// Distance on the XZ plane above which a reported start position is slid to rather than
        /// snapped.
        /// </summary>
        private float OffSet = 0.2f;

        /// <summary>
        /// The Slerp fraction is m_rotationSpeed times frame time, so at 10 and 0.016 s about 16
        /// percent of the remaining angle is covered per frame; the euler assignment keeps only
        /// yaw.
        /// </summary>
        protected void RotateTowards(Vector3 dir)
        {
            dir.y = base.transform.position.y;
            base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(dir), this.m_rotationSpeed * Time.deltaTime);
            base.transform.eulerAngles = new Vector3(0f, base.transform.eulerAngles.y, 0f);
        }

        private void Start()
        {
            this.m_posTarget = base.transform.position;
            this.m_animation = base.gameObject.GetComponentInChildren<AnimationMove>();
        }

        public void SynStartMove(float speed, Vector3 dir, MsgDefine.MsgVector2 currPos)
        {
            // The message's y maps to world z, and the object's height is left out of the
            // comparison.
            float d = Vector2.Distance(new Vector2(base.transform.position.x, base.transform.position.z), new Vector2(currPos.x, currPos.y));
            // For example, a gap of 0.5 exceeds 0.2 and starts a slide, while a gap of 0.1 snaps
            // at once.
            if (d > this.OffSet)
            {
                this.m_posTarget = new Vector3(currPos.x, base.transform.position.y, currPos.y);
                this.m_isModifyMoveStartPos = true;
            }
            else
            {
                base.transform.position = new Vector3(currPos.x, base.transform.position.y, currPos.y);
                this.m_isModifyMoveStartPos = false;
            }
            this.m_isMove = true;
            this.m_dir = dir;
            this.m_currSpeed = speed;
        }

        public void SynStopMove(Vector2 pos)
        {
            this.m_isMove = false;
            this.m_posTarget = new Vector3(pos.x, base.transform.position.y, pos.y);
            this.m_isModifyMoveStartPos = false;
        }

        private void Update()
        {
            try
            {
                if (this.m_isMove)
                {
                    if (this.m_isModifyMoveStartPos)
                    {
                        float distance = Vector3.Distance(base.transform.position, this.m_posTarget);
                        if (distance > 0f)
                        {
                            Vector3 toTarget = this.m_posTarget - base.transform.position;
                            base.transform.Translate(toTarget.normalized * this.m_fastMoveSpeed * Time.deltaTime, Space.World);
                            float distanceAfter = Vector3.Distance(base.transform.position, this.m_posTarget);
                            // A step that passes the target does not shrink the distance; from 0.1
                            // away, a 0.32 step (20 × 0.016) ends 0.22 past, so the position is
                            // set onto the target.
                            if (distanceAfter >= distance)
                            {
                                base.transform.position = this.m_posTarget;
                                this.m_animation.StopMove();
                            }
                            // This runs even in a frame where StopMove was just called after the
                            // snap.
                            this.m_animation.PlayMove(this.m_currSpeed);
                            this.RotateTowards(this.m_dir);
                        }
                        else
                        {
                            // In the frame after the target is reached, the flag is cleared and
                            // plain movement along m_dir continues.
                            this.m_isModifyMoveStartPos = false;
                            base.transform.Translate(this.m_dir.normalized * this.m_currSpeed * Time.deltaTime, Space.World);
                            this.RotateTowards(this.m_dir);
                            this.m_animation.PlayMove(this.m_currSpeed);
                        }
                    }
                    else
                    {
                        base.transform.Translate(this.m_dir.normalized * this.m_currSpeed * Time.deltaTime, Space.World);
                        this.RotateTowards(this.m_dir);
                        this.m_animation.PlayMove(this.m_currSpeed);
                    }
                }
                else
                {
                    // After a stop, the object slides to the reported stop position using the same
                    // overshoot check as the start correction.
                    float distance = Vector3.Distance(base.transform.position, this.m_posTarget);
                    if (distance > 0f)
                    {
                        Vector3 toTarget = this.m_posTarget - base.transform.position;
                        base.transform.Translate(toTarget.normalized * this.m_fastMoveSpeed * Time.deltaTime, Space.World);
                        float distanceAfter = Vector3.Distance(base.transform.position, this.m_posTarget);
                        if (distanceAfter >= distance)
                        {
                            base.transform.position = this.m_posTarget;
                            this.m_animation.StopMove();
                        }
                        this.m_animation.PlayMove(this.m_currSpeed);
                        this.RotateTowards(this.m_dir);
                    }
                    else
                    {
                        base.transform.position = this.m_posTarget;
                        this.m_animation.StopMove();
                    }
                }
            }
            catch (Exception exception)
            {
                Debug.LogError(exception.Message);
            }
        }
    }
}
