/*
 * Runs an NPC that wanders until an opponent pet enters its war area, then chases it and asks the
 * fighter to release its skill once it is in release distance. InitNpc adds the movement, sync and
 * detection components and chooses whether this client sends movement (host or own NPC) or
 * receives it. In combat, NpcAnimal.InCombat calls AnimalNpcActive each frame while the continue
 * timer runs. The skill itself fires later, from animation callbacks set up in NpcReleaseSkill.
 * Loop only runs on the host before combat, restarting the wander after each pause.
 */
using UnityEngine;
using DevelopEngine;
using Development;

public class JiangShi : NpcAnimal
{
    private FreedomMove m_freedomMove = null;                                   //僵尸的移动
    private RangeDetection m_rangeDecetion = null;                              //范围检测
    private NpcAnimationEvent m_npcAnimationEvent = null;

    public JiangShi()    : base()
    {

    }

    public override void InitNpc(uint id, NpcTemplate template, ECAMP camp)
    {
        base.InitNpc(id, template, camp);

        m_synMove = gameObject.AddComponent<SynMove>();
        m_recvMove = gameObject.AddComponent<RecvMove>();
        m_freedomMove = gameObject.AddComponent<FreedomMove>();
        m_rangeDecetion = gameObject.AddComponent<RangeDetection>();

        if (m_freedomMove == null)
        {
            Debug.LogError("JiangShi Freedom Move is null");
            return;
        }

        // The NPC starts with movement type 2. Arounded switches it to 1, and that value is sent
        // as elemType in the movement messages.
        m_freedomMove.Init(id, m_speed, 2);
        // Shape-bound pathfinding stays on before combat. Arounded turns it off.
        m_freedomMove.IsFindPathInShape = true;

        m_animSpecialName = "xiaolvlong_Special";
        m_npcAnimationEvent = transform.GetComponentInChildren<NpcAnimationEvent>();

        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.GetAnimationNameAndTran(m_animSpecialName);
        }

        // The host, or the owner of this NPC, drives movement, so SynMove sends and RecvMove is
        // off. Every other client only receives. The NPC starts standing still, and Loop restarts
        // it after m_stopTime.
        if (((GameFighter)FighterManager.CurrFighter).IsSelfHost || IsSelf)
        {
            if (m_recvMove != null && m_synMove != null)
            {
                m_synMove.enabled = true;
                m_recvMove.enabled = false;
            }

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

        // Base InitNpc set the rest flag to true. It is cleared here, with the indicator hidden,
        // so the NPC does not start out shown as resting.
        m_isRest = false;
        m_showZ.Hide();
    }

    /// <summary>
    /// Only stores the side, plays the special animation and hooks the animation events. The
    /// callbacks are assigned rather than added, so each call replaces the previous pair.
    /// </summary>
    public override void NpcReleaseSkill(bool isSelf)
    {
        m_isSelf = isSelf;

        //特殊的动画处理(向目标移动)
        m_freedomMove.SpecialAnim();

        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.IsPlayAnimation = true;
            m_npcAnimationEvent.NpcAttackAnimationStart = ReleaseSkill;
            m_npcAnimationEvent.NpcAttackAnimationEnd = RemoveSkillEffect;
        }
    }

    /// <summary>
    /// The own side releases as BLUE and the other side as RED. LvXiaoRen uses the opposite
    /// mapping. The GREEN default is always overwritten.
    /// </summary>
    private void ReleaseSkill()
    {
        ECAMP camp = ECAMP.ECAMP_GREEN;

        if (m_isSelf)
        {
            camp = ECAMP.ECAMP_BLUE;
        }
        else
        {
            camp = ECAMP.ECAMP_RED;
        }

        LookAtTarget();
        // Origin and target are both the NPC's own position.
        m_npcSkill.ReleaseSkill(transform.position, transform.position, camp);

        AddSkillEffect();

        // Refilling m_CD makes the next InCombat frames enter the rest phase before the NPC acts
        // again.
        m_CD = m_template.CD;
        m_continueTime = m_template.ContinueTime;
    }

    /// <summary>
    /// Marking the NPC as in combat makes Loop return early, which ends the out-of-combat wander.
    /// </summary>
    protected override void Arounded()
    {
        base.Arounded();

        m_isInComBat = true;
        m_freedomMove.NpcType = 1;
        m_freedomMove.IsFindPathInShape = false;
    }

    protected override void InCombat()
    {
        base.InCombat();
    }

    /// <summary>
    /// With a 360 degree angle, the detection cone accepts any direction, so only the war-area
    /// radius matters. In release distance, an attack is requested once m_skillCD reaches zero, and
    /// the timer is then reset to the skill's CD. Out of distance, the NPC follows the opponent's
    /// current position while tracking is allowed.
    /// </summary>
    protected override void AnimalNpcActive()
    {
        if (m_skillCD > 0.0f)
        {
            m_skillCD -= Time.deltaTime;
        }

        if (m_freedomMove != null)
        {
            if (m_rangeDecetion.IsTargetDetected(360f, m_warArea, m_opponentCamp))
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
                    if (m_freedomMove.IsCanTarck)
                    {
                        Vector3 point = GetOpponentPoint();
                        m_freedomMove.FollowToTrack(point, m_followSpeed);
                    }
                }
            }
            else
            {
                // With no target, the NPC alternates between halting and wandering every
                // m_stopTime seconds. With the default of 5, that is about 5 s walking, then 5 s
                // standing, and so on.
                m_stopDeltaTime += Time.deltaTime;

                if (m_stopDeltaTime > m_stopTime)
                {
                    m_isStopMove = !m_isStopMove;
                    m_stopDeltaTime = 0.0f;
                }

                if (m_isStopMove)
                {
                    if (m_freedomMove.IsMove)
                    {
                        m_freedomMove.StopMove();
                    }
                }
                else
                {
                    if (m_freedomMove.IsMove == false)
                    {
                        m_freedomMove.NpcStartMove(m_speed);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reached from InCombat when the continue time runs out. Refilling m_CD starts a new rest
    /// phase. Zeroing m_skillCD lets the next active phase attack at once.
    /// </summary>
    protected override void StopAttack()
    {
        m_CD = m_template.CD;
        m_continueTime = m_template.ContinueTime;
        m_skillCD = 0.0f;        

        if (m_freedomMove != null && m_freedomMove.IsMove)
        {
            m_freedomMove.StopMove();
            m_freedomMove.IsCanTarck = true;
        }
    }

	protected override void Loop() {

        if (FighterManager.CurrFighter == null)
        {
            return;
        }

        if (m_isInComBat)
        {
            return;
        }

        if (((GameFighter)FighterManager.CurrFighter).IsSelfHost == false)
        {
            return;
        }

        if (m_freedomMove.IsMove == false)
        {
            m_stopDeltaTime += Time.deltaTime;

            if (m_stopDeltaTime >= m_stopTime)
            {
                m_freedomMove.NpcStartMove(m_speed);
                m_stopDeltaTime = 0.0f;
            }
        }
    }

    /// <summary>
    /// Stops in place and re-enables tracking before sending the release request by m_uid. The
    /// skill is not released here; it fires from the animation events hooked in NpcReleaseSkill.
    /// </summary>
    protected override void AttackOpponent()
    {
        m_freedomMove.StopMove();
        m_freedomMove.IsCanTarck = true;

        ((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);
    }

    /// <summary>
    /// Returns the world origin when no opponent pet is set.
    /// </summary>
    private Vector3 GetOpponentPoint()
    {
        if (m_opponentPet != null)
        {
            return m_opponentPet.transform.position;
        }

        return Vector3.zero;
    }

    /// <summary>
    /// The lerp uses Time.deltaTime as t. At 60 fps, t is about 0.0167, so the point lies about
    /// 1.7% of the way toward the target at the NPC's own height. Because that point is on the line
    /// to the target, LookAt still turns the NPC fully to face the target horizontally.
    /// </summary>
    protected void LookAtTarget()
    {
        Vector3 target = m_opponentPet.transform.position;

        float x = Mathf.Lerp(transform.position.x, target.x, Time.deltaTime);
        float z = Mathf.Lerp(transform.position.z, target.z, Time.deltaTime);

        Vector3 point = new Vector3(x, transform.position.y, z);
        transform.LookAt(point);
    }
}
