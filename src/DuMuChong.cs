/*
 * Runs a stationary NPC that requests a skill release once an opponent is detected in its war area
 * and the cooldown is spent. When the server answers, the special animation plays. At its attack
 * frame the NPC jumps 8 units in front of the opponent pet, facing it, and releases the skill
 * there. One second later it is put back at its spawn position.
 */
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 障碍物npc笔袅 堵木虫
/// 瞬移技能
/// </summary>
public class DuMuChong : NpcAnimal
{
    private RangeDetection m_rangeDecetion;
    private Transform m_skillPoint;
    private NpcAnimationEvent m_npcAnimationEvent;

    private Vector3 m_originalPositon = Vector3.zero;

    public override void InitNpc(uint id, NpcTemplate template, ECAMP camp)
    {
        base.InitNpc(id, template, camp);
        // The move animation name is left empty, and no movement components are added.
        m_animMoveName = string.Empty;
        m_animIdleName = "doumuguai_Idle";
        m_animSpecialName = "dumuguai_Special";

        m_rangeDecetion = this.gameObject.AddComponent<RangeDetection>();
        m_skillPoint = GlobalDefine.FindTargetTransform(transform, m_template.SkillReleasePos);

        m_originalPositon = transform.position;
        if (m_rangeDecetion == null)
        {
            Debug.LogError("DuMuGuai RangeDecetion is null!!!");
        }

        if (m_skillPoint == null)
        {
            Debug.LogError("DuMuGuai Skill Point is null!!!");

            // From here on m_skillPoint is never null; in this fallback the skill fires from the
            // NPC's own position.
            m_skillPoint = transform;
        }

        m_npcAnimationEvent = transform.GetComponentInChildren<NpcAnimationEvent>();
        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.GetAnimationNameAndTran(m_animSpecialName);
        }
    }

    public override void NpcReleaseSkill(bool isSelf)
    {
        m_isSelf = isSelf;
        m_anim.CrossFade(m_animSpecialName, 0.1f);

        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.IsPlayAnimation = true;
            m_npcAnimationEvent.NpcAttackAnimationStart = new NpcAnimationEvent.FrameEventStartCallBack(ReleaseSkill);
        }
    }

    private void ReleaseSkill()
    {
        ECAMP belongCamp = ECAMP.ECAMP_GREEN;
        if (m_isSelf)
        {
            belongCamp = ECAMP.ECAMP_BLUE;
        }
        else
        {
            belongCamp = ECAMP.ECAMP_RED;
        }

        // Example: an opponent at (0,0,0) facing +Z gives (0,0,8), so the jump lands ahead of the
        // opponent.
        Vector3 skillPos = m_opponentPet.transform.position + m_opponentPet.transform.forward * 8f;
        Teleport(skillPos);
        // Read after Teleport, so the release uses the skill point as it stands after the jump.
        m_npcSkill.ReleaseSkill(m_skillPoint.position, m_skillPoint.position, belongCamp);

        m_continueTime = m_template.ContinueTime;
        // Invoke finds the method by its name string, so renaming ReturnOriginalPosition silently
        // stops the return trip.
        base.Invoke("ReturnOriginalPosition", 1f);
    }

    protected override void Arounded()
    {
        // Replaces the base behaviour entirely: it switches camp, picks the opponent pet and
        // starts combat itself.
        ChangeCamp();
        m_opponentPet = GetOpponentPet();
        StartCombat();
    }

    protected override void InCombat()
    {
        base.InCombat();
    }

    protected override void AnimalNpcActive()
    {
        if (m_skillCD > 0)
        {
            m_skillCD -= Time.deltaTime;
        }

        // All three must hold; while the cooldown is still running, detection alone does nothing.
        if (m_rangeDecetion != null &&
            m_rangeDecetion.IsTargetDetected(360f, m_warArea, m_opponentCamp) == true &&
            m_skillCD <= 0)
        {
            AttackOpponent();

            m_skillCD = m_npcSkill.SkillCD;
        }
    }

    protected override void StopAttack()
    {
        m_continueTime = m_template.ContinueTime;
        m_CD = m_template.CD;
    }

    protected override void AttackOpponent()
    {
        ((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);
    }

    private void Teleport(Vector3 target)
    {
        transform.position = target;
        transform.LookAt(new Vector3(m_opponentPet.transform.position.x, transform.position.y, m_opponentPet.transform.position.z));
    }

    private void ReturnOriginalPosition()
    {
        // The spawn position recorded in InitNpc; the timers are reset a second time here, after
        // the release.
        transform.position = m_originalPositon;
        m_continueTime = m_template.ContinueTime;
        m_CD = m_template.CD;
    }
}
