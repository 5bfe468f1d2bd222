/*
 * Shared movement for NPCs. It holds direction, speed and a moving flag, and its Update calls the
 * overridable Move each frame. It also serializes start and stop events through MsgLoop. StartMove
 * and StopMove also drive the AnimationMove child when one exists. Init must run first to set the
 * id, type and speed and to find that child.
 */
using DevelopEngine;
using UnityEngine;
using Development;
using Development.Network;
using MsgDefine;

public class NpcMoveBase : IMove
{
    protected int m_npcType;                    //Npc种类
    protected uint m_npcId;                     //Npc的编号
    protected Vector3 m_direction ;             //行进的方向

    protected float m_maxStopTime = 8.0f;		//最大停顿时间值
    protected float m_minStopTime = 1.0f;		//最小停顿时间值


    protected float m_currSpeed;                //当前速度
    protected bool m_isMove;                    //是否在移动
    protected bool m_isStop;                    //是否停止移动
    protected float m_stopTime;
    protected float m_stopDeltaTime;
    protected float m_rotationSpeed = 10.0f;
    protected Vector3 m_target = Vector3.zero;
    private AnimationMove m_animationMove;      //对动画进行操作

    public NpcMoveBase()
    {

    }

    /// <summary>
    /// Only 0, 1 and 2 are accepted. Other values are ignored and the previous type is kept. This
    /// type goes out as elemType in both messages.
    /// </summary>
    public int NpcType
    {
        set
        {
            if (value >= 0 && value <= 2)
            {
                m_npcType = value;
            }
        }

        get
        {
            return m_npcType;
        }     
    }

    //行进速度方向
    public override Vector3 Dir
    {
        get { return m_direction; }
    }

    //获取当前速度
    public override float CurrSpeed
    {
        get { return m_currSpeed; }
    }

    //获取当前位置
    public override Vector3 CurrPos
    {
        get { return transform.position; }
    }

    //是否在移动
    public bool IsMove
    {
        get { return m_isMove; }
    }

    //是否停止移动
    public bool IsStopMove
    {
        get { return m_isStop; }
    }

    //初始化
    public virtual void Init(uint npcId, float moveSpeed,int npcType)
    {
        m_npcType = npcType;
        m_npcId = npcId;

        m_isMove = false;
        m_currSpeed = moveSpeed;

        m_animationMove = gameObject.GetComponentInChildren<AnimationMove>();
    }

    //将移动信息进行发送
    public override void SendStartMove()
    {
        // The message is written into the shared SmallMsgSn serializer, and its buffer and
        // computed length are then sent. Position and direction are reduced to 2D message vectors.
        Msg_c2s_s2c_StartMove msg = new Msg_c2s_s2c_StartMove();
        MsgSn sn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;

        msg.pos = GameGlobal.Vector3ToMsgVector2(this.CurrPos);
        msg.elemType = m_npcType;
        msg.elemId = m_npcId;

        msg.dir = GameGlobal.Vector3ToMsgVector2(m_direction);
        msg.speed = this.m_currSpeed;

        msg.Sn(sn);

        MonoSingleton<MsgLoop>.Instance.Send(sn.GetMsg(), sn.CalcLen());
    }

    //将停止信息进行发送
    public override void SendStopMove()
    {
        Msg_c2s_s2c_StopMove msg = new Msg_c2s_s2c_StopMove();
        MsgSn sn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;

        msg.elemType = m_npcType;
        msg.elemId = m_npcId;
        msg.pos = GameGlobal.Vector3ToMsgVector2(this.CurrPos);

        msg.Sn(sn);

        MonoSingleton<MsgLoop>.Instance.Send(sn.GetMsg(), sn.CalcLen());
    }

    //Npc开始移动
    public virtual void StartMove(Vector3 dir, float speed)
    {
        m_direction = dir;
        m_currSpeed = speed;
        m_isMove = true;

        if (m_animationMove != null)
        {
            m_animationMove.PlayMove(m_currSpeed);
        }
    }

    //Npc停止移动
    public virtual void StopMove()
    {
        m_isMove = false;

        if (m_animationMove != null)
        {
            m_animationMove.StopMove();
        }
    }

    public virtual void SpecialAnim()
    {
        if (m_animationMove != null)
        {
            m_animationMove.PlaySpecial();
        }
    }

    /// <summary>
    /// Sets a new stop duration and restarts its timer from zero.
    /// </summary>
    public virtual void SetStopCD(float cd)
    {
        m_stopTime = cd;
        m_stopDeltaTime = 0.0f;
    }

    /// <summary>
    /// Stopping also clears the moving flag. Passing false does not restart movement or touch the
    /// animation.
    /// </summary>
    public void SetStopMove(bool isStop)
    {
        m_isStop = isStop;

        if (m_isStop)
        {
            m_isMove = false;
        }
    }

    protected virtual void Move()
    {
        if (m_isMove)
        {
            RotateTowards();

            // With Space.World the direction is applied in world space, independent of current
            // rotation.
            transform.Translate(m_direction * m_currSpeed * Time.deltaTime, Space.World);
        }
    }

    /// <summary>
    /// The Slerp factor is m_rotationSpeed × deltaTime, for example 10 × 0.02 = 0.2 of the
    /// remaining turn per frame. The final line keeps only yaw, removing any pitch or roll.
    /// </summary>
    protected void RotateTowards()
    {
        Vector3 dir = m_direction;
        dir.y = transform.position.y;

        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), m_rotationSpeed * Time.deltaTime);

        transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
    }

    void Start()
    {

    }

    /// <summary>
    /// Subclasses change per-frame motion by overriding Move rather than Update.
    /// </summary>
    void Update()
    {
        Move();
    }
} // class
