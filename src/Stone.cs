/*
 * Flies a thrown stone along a ballistic arc toward a target point. InitStone must run after
 * InitSkillEffect, because it reads the camp; it derives a launch velocity from distance and speed
 * and, for the blue camp, reports the throw to the server. Loop moves the stone along the arc each
 * frame and keeps the shadow under it. OnDestoryEffect unregisters the effect and, for the blue
 * camp, tells the server the stone is gone.
 */
using MsgDefine;
using Development.Network;
using DevelopEngine;

/// <summary>
/// 投掷巨石
/// </summary>
public class Stone : SkillEffect
{
    private UnityEngine.GameObject m_landEffect;

    private uint m_stoneID;
    private UnityEngine.Vector3 m_target;
    private UnityEngine.Vector3 m_dir;
    private float m_speed;
    private bool m_isFly;

    /// <summary>
    /// 发射点和目标点的距离
    /// </summary>
    private float m_distanceToTarget;

    /// <summary>
    /// 巨石飞过去所需要的时间
    /// </summary>
    private float m_flyTime;

    private UnityEngine.Vector3 m_initialvelocity = UnityEngine.Vector3.zero;
    private float m_gravity = 9.8f;

    /// <summary>
    /// Gravity's running change to the vertical velocity; Loop adds it to the launch y velocity.
    /// </summary>
    private float m_y;

    /// <summary>
    /// 石头所对应的阴影obj
    /// </summary>
    private UnityEngine.Transform m_shadow;
    
    public override void InitSkillEffect(NpcSkillBase npcSkill,uint npcUid,int id,ECAMP camp)
    {
        base.InitSkillEffect(npcSkill,npcUid, id,camp);
    }

    public void InitStone(uint id, UnityEngine.Vector3 target, float speed)
    {
        m_stoneID = id;
        m_target = target;
        m_speed = speed;
        m_isFly = true;
        m_shadow = transform.FindChild("effect_yinying");

        //统计需要飞过去的时间
        m_distanceToTarget = UnityEngine.Vector3.Distance(transform.position,m_target);
        // Example: a target 20 units away at speed 10 gives an m_flyTime of 2.
        m_flyTime = m_distanceToTarget / m_speed;
        
        //计算出y方向上的速度
        float yVelocity = m_gravity * m_flyTime * 0.5f;
        //计算出x方向上的速度
        float xVelocity = (target.x - transform.position.x) / m_flyTime * 0.8f;
        float zVelocity = (target.z - transform.position.z) / m_flyTime * 0.8f;
        // With an m_flyTime of 2, the vertical speed is 9.8 * 2 * 0.5 = 9.8, which reaches zero
        // after 1 second; each horizontal speed is 0.8 of the offset per m_flyTime, e.g. an x
        // offset of 16 gives 6.4 per second.
        m_initialvelocity = new UnityEngine.Vector3(xVelocity,yVelocity, zVelocity);

        //如果石头是自己方使用的，那么需要向服务器发送技能信息（如果是对方客户端使用的技能，就不需要通知服务器了）
        if (m_skillEffectCamp == ECAMP.ECAMP_BLUE)
        {
            Msg_c2s_CastStone msg = new Msg_c2s_CastStone();
            msg.stoneId = m_stoneID;
            msg.npcid = m_npcUid;
            msg.isSelf = true;
            // Only the target's x and z are sent.
            msg.stonePos = new MsgVector2(m_target.x, m_target.z);

            MsgSn smallMsgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
            msg.Sn(smallMsgSn);
            DevelopEngine.MonoSingleton<MsgLoop>.Instance.Send(smallMsgSn.GetMsg(), smallMsgSn.CalcLen());
        }
    }

    protected override void OnDestoryEffect()
    {
        m_npcSkill.RemoveOneEffect(m_id);

        if (m_skillEffectCamp == ECAMP.ECAMP_BLUE)
        {
            Msg_c2s_RemoveCastStone msg = new Msg_c2s_RemoveCastStone();
            msg.stoneid = m_stoneID;
            msg.npcid = m_npcUid;

            MsgSn smallMsgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
            msg.Sn(smallMsgSn);
            DevelopEngine.MonoSingleton<MsgLoop>.Instance.Send(smallMsgSn.GetMsg(), smallMsgSn.CalcLen());
        }
    }

    protected override void Loop()
    {
        if (m_isFly)
        {
            float distance = UnityEngine.Vector3.Distance(m_target, transform.position);
            if (distance > 0)
            {
                //飞行方向
                m_y = m_y - m_gravity * UnityEngine.Time.deltaTime;

                // Each frame m_y drops by gravity times deltaTime, so the vertical speed is the
                // launch y speed minus 9.8 per elapsed second; the step is applied in world space.
                UnityEngine.Vector3 lastPoint = new UnityEngine.Vector3(m_initialvelocity.x, m_initialvelocity.y + m_y, m_initialvelocity.z) * UnityEngine.Time.deltaTime;
                transform.Translate(lastPoint, UnityEngine.Space.World);
                //阴影
                if (m_shadow != null)
                {
                    // The shadow follows the stone's x and z but stays at the target's height.
                    m_shadow.position = new UnityEngine.Vector3(transform.position.x, m_target.y, transform.position.z);
                }
                  
                // Flight ends once the stone drops below the target's height, and the stone then
                // stays where it is.
                if(transform.position.y < m_target.y)
                {
                    m_isFly = false;
                }
            }
        }
    }
}
