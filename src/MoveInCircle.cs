/*
 * Moves an NPC in a straight line toward a single point. The point is either a random patrol spot
 * within a radius of the position recorded at Init, or a target given by the caller. The base
 * Update calls Move each frame, and Move halts once the point is reached or overshot.
 */
using System;
using DevelopEngine;
using UnityEngine;

public class MoveInCircle : NpcMoveBase
{
    protected float m_fixedDistance; // 距离目标 多少距离停止离开
    private float m_patrolRange = 20.0f; //在20米的距离内随机选择一个方向进行巡逻
    private Vector3 m_patrolCenterPos = Vector3.zero;  //一个巡逻点

    public MoveInCircle()
    {

    }

    /// <summary>
    /// Zero or negative values are ignored, so the range stays positive.
    /// </summary>
    public float PstolsRange
    {
        get { return m_patrolRange; }

        set
        {
            if (value > 0)
            {
                m_patrolRange = value;
            }
        }
    }

    public override void Init(uint npcId, float speed,int npcType)
    {
        base.Init(npcId, speed, npcType);

        // The patrol center is fixed at the position the NPC has when Init runs, and stays there.
        m_patrolCenterPos = transform.position;

        // Equals 1.5 frames of travel at the Init-time frame length. For example, speed 4 at
        // deltaTime 0.02 gives 4 × 0.02 × 1.5 = 0.12.
        m_fixedDistance = m_currSpeed * Time.deltaTime * 1.5f;
    }	

    //Npc开始移动
    public void NpcStartPatrol(float speed, float rudios)
    {
        m_target = GetMoveTarget(rudios);
        Vector3 dir = m_target - transform.position;
        m_direction = dir.normalized;
        m_currSpeed = speed;

        StartMove(m_direction, speed);
    }

    public override void StartMove(Vector3 dir, float speed)
    {
        base.StartMove(dir, speed);
    }

    public override void StopMove()
    {
        base.StopMove();
    }

    /// <summary>
    /// The threshold is a fixed 10 units and is strict, so exactly 10 is outside.
    /// </summary>
    public bool IsEnterAttackRange(Vector3 target)
    {
        if (Vector3.Distance(target, transform.position) < 10.0f)
        {
            return true;
        }

        return false;
    }

    //靠近目标停下来进行攻击
    public void TrackToTarget(Vector3 target, float speed)
    {
        m_isMove = true;
        m_target = target;
        m_direction = (m_target - transform.position).normalized;
        m_currSpeed = speed;

        StartMove(m_direction, m_currSpeed);
    }

    /// <summary>
    /// A step that ends farther from the target than it started counts as overshooting and stops
    /// movement. For example, with the target 0.05 away and a step of 0.2, the NPC ends 0.15 past
    /// it, which is more than 0.05, so it stops there, slightly beyond the point.
    /// </summary>
    protected override void Move()
    {
        if (m_isMove)
        {
            float oldDistance = Vector3.Distance(m_target, transform.position);


            if (oldDistance > 0)
            {
                RotateTowards();

                transform.Translate(m_direction * m_currSpeed * Time.deltaTime, Space.World);

                float currDistance = Vector3.Distance(m_target, transform.position);

                if (currDistance > oldDistance)
                {
                    StopMove();
                }
            }
            else
            {
                StopMove();
            }
        }
    }

    private Vector3 GetMoveTarget(float rudios)
    {
        // A random point in the unit disc is scaled to the radius and laid on the XZ plane. The
        // patrol target therefore keeps the center's height.
        Vector2 circle = UnityEngine.Random.insideUnitCircle * rudios;
        Vector3 rndCircle = new Vector3(circle.x, 0, circle.y);

        return rndCircle + m_patrolCenterPos;
    }
}
