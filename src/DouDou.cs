/*
 * Runs a wandering NPC that hunts its opponent pet and attacks at close range. InitNpc adds
 * movement, sync and detection components. On the host or the NPC's own side, SynMove is on and
 * FreedomMove is halted so that AnimalNpcActive decides movement; elsewhere only RecvMove is on.
 * Each frame AnimalNpcActive ticks the cooldown. When an opponent is detected in the war area, it
 * either requests a release or follows the opponent; with nobody detected, it alternates between
 * pausing and wandering. The server's reply reaches NpcReleaseSkill, whose animation callbacks
 * release the skill and remove its effect.
 */
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 打倒GM
/// 障碍物npc2 jiangshi Npc 
/// 垃圾桶 走动 碰撞释放技能
/// </summary>
public class DouDou : NpcAnimal
{
    private FreedomMove m_freedomMove;
    private RangeDetection m_rangeDecetion;
    private Transform m_skillPoint;
    private NpcAnimationEvent m_npcAnimationEvent;

    public override void InitNpc(uint id, NpcTemplate template, ECAMP camp)
    {
        base.InitNpc(id, template, camp);

        m_synMove = this.gameObject.AddComponent<SynMove>();
        m_recvMove = this.gameObject.AddComponent<RecvMove>();

        m_freedomMove = this.gameObject.AddComponent<FreedomMove>();
        m_rangeDecetion = this.gameObject.AddComponent<RangeDetection>();
        // Looked up by the template's release-point name; ReleaseSkill fires from this transform's
        // position.
        m_skillPoint = GlobalDefine.FindTargetTransform(transform, m_template.SkillReleasePos);

        if (m_freedomMove == null)
        {
            Debug.LogError("JiangShi Freedom Move is null");
            // Returning here leaves the animation event and the sync components unconfigured.
            return;
        }
 
        m_freedomMove.Init(id, m_speed, 2);

        m_animSpecialName = "doudou_Special";
        m_npcAnimationEvent = transform.GetComponentInChildren<NpcAnimationEvent>();
        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.GetAnimationNameAndTran(m_animSpecialName);
        }

        if( ((GameFighter)FighterManager.CurrFighter).IsSelfHost == true || IsSelf)
        {
            if (m_recvMove != null && m_synMove != null)
            {
                m_synMove.enabled = true;
                m_recvMove.enabled = false;
            }

            // Halted so that movement starts only from AnimalNpcActive's own wander or track
            // decisions.
            m_freedomMove.StopMove();
        }
        else
        {
            if (m_recvMove != null && m_synMove != null)
            {
                m_synMove.enabled = false;
                m_recvMove.enabled = true;
            }
        }
    }

    public override void NpcReleaseSkill(bool isSelf)
    {
        m_isSelf = isSelf;
        // The special animation is played through FreedomMove; the skill fires later from the
        // animation's start callback, not here.
        m_freedomMove.SpecialAnim();


        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.IsPlayAnimation = true;
            m_npcAnimationEvent.NpcAttackAnimationStart = new NpcAnimationEvent.FrameEventStartCallBack(ReleaseSkill);
            m_npcAnimationEvent.NpcAttackAnimationEnd = new NpcAnimationEvent.FrameEventEndCallBack(RemoveSkillEffect);
        }
    }

    private void ReleaseSkill()
    {
        // A self release maps to ECAMP_RED and any other to ECAMP_BLUE; the green default is
        // always overwritten.
        ECAMP belongCamp = ECAMP.ECAMP_GREEN;
        if (m_isSelf)
        {
            belongCamp = ECAMP.ECAMP_RED;
        }
        else
        {
            belongCamp = ECAMP.ECAMP_BLUE;
        }
        m_npcSkill.ReleaseSkill(m_skillPoint.position, m_skillPoint.position, belongCamp);
        LookAtTarget();

        m_isAttack = true;
        m_continueTime = m_template.ContinueTime;

        PlayAttackSound();
        AddSkillEffect();
    }

    protected override void Arounded()
    {
        base.Arounded();
        m_isInComBat = true;

        m_freedomMove.NpcType = 1;
    }

    protected override void InCombat()
    {
        base.InCombat();
    }

    protected override void AnimalNpcActive()
    {
        // 人出安全区了
        if (m_skillCD > 0)
        {
            // The cooldown ticks here, once a frame.
            m_skillCD -= Time.deltaTime;
        }

        if (m_freedomMove != null)
        {
            if (m_rangeDecetion.IsTargetDetected(
                360f,
                m_warArea,
                m_opponentCamp) == true)// 是否有人进入检测区域
            {
                if (m_npcSkill != null &&
                    m_npcSkill.IsEnterReleaseDistance(this, m_opponentPet.transform.position) == true)
                {
                    if (m_skillCD <= 0)
                    {
                        AttackOpponent();
                        // Reset right after the request, so a frame with the opponent in range
                        // doesn't send a new request every frame.
                        m_skillCD = m_npcSkill.SkillCD;
                    }
                }
                else
                {
                    // 追踪
                    if (m_freedomMove.IsCanTarck == true)
                    {
                        Vector3 pos = GetOpponentPoint();
                        m_freedomMove.FollowToTrack(pos, m_followSpeed);
                    }
                }
            }
            else
            {
                // Trace with m_stopTime = 2: the timer passes 2 after roughly two seconds,
                // m_isStopMove flips and the timer restarts. The NPC alternates between about two
                // seconds paused and two seconds wandering.
                m_stopDeltaTime += Time.deltaTime;

                if (m_stopDeltaTime > m_stopTime)
                {
                    m_isStopMove = !m_isStopMove;

                    m_stopDeltaTime = 0;
                }

                if (m_isStopMove == true)
                {
                    if (m_freedomMove.IsMove == true)
                    {
                        m_freedomMove.StopMove();
                    }
                }
                else
                {
                    // Only restarts when idle, because NpcStartMove plans a whole new path.
                    if (m_freedomMove.IsMove == false)
                    {
                        m_freedomMove.NpcStartMove(m_speed);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 结束释放技能
    /// </summary>
    protected override void StopAttack()
    {
        m_CD = m_template.CD;
        m_continueTime = m_template.ContinueTime;

        // Zero lets the next frame attack again as soon as the opponent is in range.
        m_skillCD = 0;
        // 跟踪
        if (m_freedomMove != null)
        {
            if (m_freedomMove.IsMove == true)
            {
                m_freedomMove.StopMove();
                // Tracking is re-enabled here only when the NPC was moving as the attack ended.
                m_freedomMove.IsCanTarck = true;
            }
        }
    }

    /// <summary>
    /// 攻击对手
    /// </summary>
    protected override void AttackOpponent()
    {
        // Movement halts before the request; the actual release returns through NpcReleaseSkill.
        m_freedomMove.StopMove();
        m_freedomMove.IsCanTarck = true;
        ((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);
    }

    private Vector3 GetOpponentPoint()
    {
        if (m_opponentPet != null)
        {
            return m_opponentPet.transform.position;
        }
        else
        {
            // A missing opponent yields the world origin as the track point.
            return Vector3.zero;
        }
    }

    protected void LookAtTarget()
    {
        Vector3 targetPoint = m_opponentPet.transform.position;
        // Uses the NPC's own height so that it only turns around the vertical axis.
        Vector3 targetPos = new Vector3(targetPoint.x, transform.position.y, targetPoint.z);
        transform.LookAt(targetPos);
    }
}
