/*
 * Runs an NPC that patrols random points around its spawn, shows a flickering attack-range ring
 * once in combat, and requests its skill when the opponent is within release distance. InitNpc
 * builds the components plus a separate detection point holding the ring. AnimalNpcActive, driven
 * by NpcAnimal.InCombat, chooses between attacking, chasing and patrolling. NpcReleaseSkill defers
 * the actual release to animation callbacks.
 */
using System;
using UnityEngine;
using Development;
using DevelopEngine;

public class LvXiaoRen : NpcAnimal
{
    //侦测组件
    protected RangeDetection m_rangeDetection = null ;

    //环绕移动组件
    protected MoveInCircle m_moveInCircle = null;

    //侦测点
    protected GameObject m_detectionPoint = null;

    //技能释放点
    private Transform m_skillPoint = null;

    //攻击者的循环光圈
    private GameObject m_attackRangeCircle = null;

    //攻击光圈
    private Flicker m_flicker = null;                       

    //动画事件
    private NpcAnimationEvent m_npcAnimationEvent = null;

    public LvXiaoRen()  : base()
    {

    }

    public override void InitNpc(uint id, NpcTemplate template, ECAMP camp)
    {
        base.InitNpc(id, template, camp);

        m_isAttack = false;

        m_moveInCircle = gameObject.AddComponent<MoveInCircle>();
        m_recvMove = gameObject.AddComponent<RecvMove>();
        m_synMove = gameObject.AddComponent<SynMove>();

        // The detection point is a separate, unparented object at the spawn position. Detection is
        // therefore measured from where the NPC spawned, not from where it has moved, and its
        // forward is the world default.
        m_detectionPoint = new GameObject("DetectionPoint");
        m_detectionPoint.transform.position = transform.position;

        m_rangeDetection = m_detectionPoint.AddComponent<RangeDetection>();

        m_skillPoint = GlobalDefine.FindTargetTransform(transform, m_template.SkillReleasePos);

        // The resource manager supplies a template object. The ring used is an instantiated copy
        // parented to the detection point.
        m_attackRangeCircle = MonoSingleton<ResouceManager>.Instance.GetSkill(MonoSingleton<GameConfig>.Instance.AttackRangeCircle);

        if (m_attackRangeCircle != null)
        {
            m_attackRangeCircle = UnityEngine.Object.Instantiate(m_attackRangeCircle, m_detectionPoint.transform.position, Quaternion.identity) as GameObject;
            m_attackRangeCircle.transform.parent = m_detectionPoint.transform;

            m_flicker = m_attackRangeCircle.GetComponent<Flicker>();

            // The ring stays still until Arounded starts the flicker.
            if (m_flicker != null)
            {
                m_flicker.StopFilcker();
            }
        }

        //动画
        m_animSpecialName = "xiaoemo_Special";

        m_npcAnimationEvent = transform.GetComponentInChildren<NpcAnimationEvent>();

        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.GetAnimationNameAndTran(m_animSpecialName);
        }

        // This check comes after the other setup, so a failure skips only the movement Init and
        // the sync choice.
        if (m_moveInCircle == null)
        {
            Debug.LogError("XiaoLvRen Move in Circle is Null!!!");
            return;
        }

        // Unlike JiangShi, the id passed is m_uid rather than the id parameter.
        m_moveInCircle.Init(m_uid, m_speed, 2);

        if (((GameFighter)FighterManager.CurrFighter).IsSelfHost || IsSelf)
        {
            if (m_recvMove != null && m_synMove != null)
            {
                m_synMove.enabled = true;
                m_recvMove.enabled = false;
            }

            m_moveInCircle.StopMove();
        }
        else
        {
            if (m_synMove != null && m_recvMove != null)
            {
                m_synMove.enabled = false;
                m_recvMove.enabled = true;
            }
        }
    }

    public override void NpcReleaseSkill(bool isSelf)
    {
        m_isSelf = isSelf;

        //特殊的动画处理(向目标移动)
        m_moveInCircle.SpecialAnim();

        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.IsPlayAnimation = true;
            m_npcAnimationEvent.NpcAttackAnimationStart = ReleaseSkill;
            m_npcAnimationEvent.NpcAttackAnimationEnd = RemoveSkillEffect;
        }
    }

    /// <summary>
    /// The own side releases as RED and the other side as BLUE, the opposite of JiangShi.
    /// </summary>
    private void ReleaseSkill()
    {
        ECAMP camp = ECAMP.ECAMP_GREEN;

        if (m_isSelf)
        {
            camp = ECAMP.ECAMP_RED;
        }
        else
        {
            camp = ECAMP.ECAMP_BLUE;
        }

        m_npcSkill.ReleaseSkill(m_skillPoint.position, m_skillPoint.position, camp);

        transform.LookAt(new Vector3(m_opponentPet.transform.position.x, transform.position.y, m_opponentPet.transform.position.z));
        // Setting the pause timer to its limit means that, if the target is lost, the next idle
        // frame's add makes it exceed m_stopTime and flips the stop/move toggle at once.
        m_stopDeltaTime = m_stopTime;

        PlayAttackSound();
        AddSkillEffect();
    }

    protected override void Arounded()
    {
        base.Arounded();

        m_isInComBat = true;
        m_moveInCircle.NpcType = 1;

        if (m_flicker != null)
        {
            m_flicker.StartFilcker();
        }
    }

    protected override void InCombat()
    {
        base.InCombat();
    }

    /// <summary>
    /// While the opponent is detected but out of release distance, TrackToTarget runs every frame,
    /// so the direction is re-aimed at the opponent's current position each frame.
    /// </summary>
    protected override void AnimalNpcActive()
    {
        if (m_skillCD > 0.0f)
        {
            m_skillCD -= Time.deltaTime;
        }

        if (m_rangeDetection != null && m_rangeDetection.IsTargetDetected(360f, m_warArea, m_opponentCamp))
        {
            if (m_npcSkill != null && m_npcSkill.IsEnterReleaseDistance(this, m_opponentPet.transform.position))
            {
                if (m_skillCD <= 0.0f)
                {
                    AttackOpponent();
                    m_skillCD = m_npcSkill.SkillCD;
                }
            }
            else
            {
                Vector3 point = m_opponentPet.transform.position;
                m_moveInCircle.TrackToTarget(point, m_followSpeed);
            }
        }
        else
        {
            m_stopDeltaTime += Time.deltaTime;

            if (m_stopDeltaTime > m_stopTime)
            {
                m_isStopMove = !m_isStopMove;
                m_stopDeltaTime = 0.0f;
            }

            if (m_isStopMove)
            {
                if (m_moveInCircle.IsMove)
                {
                    m_moveInCircle.StopMove();
                }
            }
            else
            {
                if (m_moveInCircle.IsMove == false)
                {
                    // Picks a new random point within m_warArea of the patrol center recorded in
                    // MoveInCircle.Init.
                    m_moveInCircle.NpcStartPatrol(m_speed, m_warArea);
                }
            }
        }
    }

    /// <summary>
    /// Besides refilling the timers, priming m_stopDeltaTime makes the first idle check after
    /// combat flip the stop/move phase immediately.
    /// </summary>
    protected override void StopAttack()
    {
        m_CD = m_template.CD;
        m_continueTime = m_template.ContinueTime;
        m_skillCD = 0.0f;
        m_stopDeltaTime = m_stopTime;

        if (m_moveInCircle != null && m_moveInCircle.IsMove)
        {
            m_moveInCircle.StopMove();
        }
    }

    /// <summary>
    /// Faces the opponent on the horizontal plane and halts before sending the release request.
    /// </summary>
    protected override void AttackOpponent()
    {
        Vector3 point = new Vector3(m_opponentPet.transform.position.x, transform.position.y, m_opponentPet.transform.position.z);
        transform.LookAt(point);

        m_moveInCircle.StopMove();

        //释放技能
        ((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);
    }
}
