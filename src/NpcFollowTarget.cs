/*
 * Follows a Transform by stepping toward a cached point at m_currSpeed each frame. The point is
 * refreshed from the Transform after an initial 0.5 s delay and then every 0.2 s. Movement only
 * happens after StartMove sets the moving flag.
 */
using DevelopEngine;
using UnityEngine;

public class NpcFollowTarget : NpcMoveBase
{
    private Transform m_followTarget;

    private float m_followDeltaTime = 0.5f;
    private Vector3 m_targetPoint = Vector3.zero;
    public NpcFollowTarget()
    {

    }

    public override void Init(uint npcId, float moveSpeed,int npcType)
    {
        base.Init(npcId, moveSpeed,npcType);
    }

    /// <summary>
    /// A null target clears following, and Move then does nothing.
    /// </summary>
    public void GetTarget(Transform target)
    {
        m_followTarget = target;
        if (target != null)
        {
            m_targetPoint = target.position;
        }
    }

    protected override void Move()
    {
        if (m_isMove)
        {
            if (m_followTarget == null)
            {
                return;
            }

            if (m_followDeltaTime > 0.0f)
            {
                m_followDeltaTime -= Time.deltaTime;
            }
            else
            {
                // Until the first refresh, the target point is where the target was when assigned,
                // so early steps head toward it.
                m_targetPoint = m_followTarget.position;

                // This direction only feeds RotateTowards. The actual step is taken toward
                // m_targetPoint.
                m_direction = (m_followTarget.position - transform.position).normalized;
                m_followDeltaTime = 0.2f;
            }

            RotateTowards();

            // MoveTowards never passes the point, so once it is reached the NPC waits there until
            // the next refresh.
            transform.position = Vector3.MoveTowards(transform.position, m_targetPoint, m_currSpeed * Time.deltaTime);
        }
    }

    public override void StartMove(Vector3 dir, float speed)
    {
        base.StartMove(dir, speed);
    }

    public override void StopMove()
    {
        base.StopMove();
    }
}
