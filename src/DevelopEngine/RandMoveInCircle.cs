/*
 * Makes an object wander inside a circle around center, alternating idle pauses with straight
 * walks. Awake sets clip speeds and calls Idle, which schedules InvokeMove after a random delay;
 * InvokeMove picks a random target in the circle, and Update walks toward it for as long as the
 * distance needs before calling Idle again. While idle, Update plays Special at random intervals
 * and Idle otherwise.
 */
using System;
using UnityEngine;

namespace DevelopEngine
{
    public class RandMoveInCircle : MonoBehaviour
    {
        public Transform center;
        protected bool IsRun = false;

        public float Radius = 50;//移动圆半径 

        public float MoveSpeed = 2.0f;//移动速度
        public float RotationSpeed = 300;//转身速度 

        /********* 动画名称 ************/
        public string MoveAnimationName = "Move"; //移动动画名 
        public string IdleAnimationName = "Idle"; //空闲动画名 
        public string SpecialAnimationName = "Special";

        protected bool IsMove = false;
        protected float MoveTime = 0;
        protected float MovechangeTime = 0;
        private float sepcialTime;
        private float changeTime;

        //idle时间 
        public float IdleMinTime = 8;
        public float IdleMaxTime = 20;
        protected Vector3 dir = Vector3.zero;//移动方向 

        //动画速度，以免怪物一动就继续idle动画，影响玩家体验 
        public float idleAnimSpeed = 0.5f;
        public float SpecialAnimSpeed = 0.5f;

        public float MoveSpeedSpecificMoveAnim = 2;

        void Awake()
        {
            animation[IdleAnimationName].speed = idleAnimSpeed;
            // The Special clip must exist: it is indexed without a null check.
            animation[SpecialAnimationName].speed = SpecialAnimSpeed;
            sepcialTime = UnityEngine.Random.Range(2, 8);
          
            Idle();
        }
        //准备开始移动 
        public void StartRun()
        {
            IsRun = true;
        }
        void Idle()
        {
            IsMove = false;
            // Float Random.Range, so any delay between the two bounds, e.g. 8 to 20 seconds with
            // the defaults.
            float delay = UnityEngine.Random.Range(IdleMinTime, IdleMaxTime);
            // Invoke finds the method by name, so this string must match InvokeMove.
            Invoke("InvokeMove", delay);
        }
        void InvokeMove()
        {
            IsMove = true;
            CalTarget();

            MovechangeTime = 0;
        }
        /// <summary>
        /// 计算一个随机点 
        /// </summary>
        private void CalTarget()
        {
            bool isOk = false;
            Vector3 pos = Vector3.zero;
            // Rejection sampling: draws points in the square of side 2 × Radius until one falls
            // strictly inside the circle, so Radius must be positive and center assigned for the
            // loop to end.
            while (!isOk)
            {
                float x = UnityEngine.Random.Range(center.position.x - Radius, center.position.x + Radius);
                float z = UnityEngine.Random.Range(center.position.z - Radius, center.position.z + Radius);
                Vector2 rpos = new Vector2(x, z);

                //如果生成点  在以center.position为圆心，radius为半径的 圆内 
                Vector2 cpos = Vector3ToVector2(center.position);
                float dis = Vector2.Distance(rpos, cpos);
                if (dis < Radius)
                {
                    isOk = true;
                    pos.x = x;
                    pos.z = z;
                    // Keeps the object's own height so that the walk stays horizontal.
                    pos.y = transform.position.y;
                    // Unnormalized offset; its length sets MoveTime, and Update normalizes it for
                    // each step.
                    dir = (pos - transform.position);
                    // Move lasts the distance from the current position to the target over speed;
                    // e.g. 30 units at speed 2 takes 15 seconds.
                    MoveTime = dir.magnitude / MoveSpeed;//移动时间 
                }

            }
        }
        void Start()
        {

        }
        void Update()
        {

            if (IsMove)
            {
                MovechangeTime += Time.deltaTime;
                //移动完毕，继续idle
                if (MovechangeTime >= MoveTime)
                {
                    MovechangeTime = 0.0f;
                    Idle();
                }
                //移动转身操作
                else
                {
                    //缓慢转身 
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), RotationSpeed * Time.deltaTime);
                    //处理上下晃动 
                    transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                    // World-space step of MoveSpeed units per second; the walk ends when MoveTime
                    // has elapsed rather than on arrival, so frame timing can stop it slightly
                    // short of or past the target.
                    transform.Translate(dir.normalized * MoveSpeed * Time.deltaTime, Space.World);

                    // Speed 2 with the default divisor 2 gives a playback speed of 2 / 4 = 0.5.
                    animation[MoveAnimationName].speed = MoveSpeed / (MoveSpeedSpecificMoveAnim * MoveSpeedSpecificMoveAnim);

                    animation.Play(MoveAnimationName);
                }
            }
            else
            {
                changeTime += Time.deltaTime;
                // changeTime only grows while idle; integer Random.Range picks the next gap as 8
                // to 13 seconds.
                if (changeTime >= sepcialTime)
                {
                    animation.CrossFade(SpecialAnimationName, 0.1f);
                    changeTime = 0.0f;
                    sepcialTime = UnityEngine.Random.Range(8, 14);
                }
                else if (!animation.IsPlaying(SpecialAnimationName))
                    animation.CrossFade(IdleAnimationName, 0.1f); 

            }
        }
        /// <summary>
        /// Drops y so that distances are measured on the horizontal x-z plane.
        /// </summary>
        Vector2 Vector3ToVector2(Vector3 sour)
        {
            return new Vector2(sour.x, sour.z);
        }
        /// <summary>
        /// Draws the wander circle as a green wire sphere in the editor when center is set.
        /// </summary>
        void OnDrawGizmos()
        {
            if (center != null)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawWireSphere(center.position, Radius);
            }
        }
    }
}
