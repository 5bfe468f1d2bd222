/*
 * Runs an NPC that wanders and releases its skill whenever the cooldown is spent, without checking
 * where the opponent is. Wandering targets are points near the current shape's line, because
 * IsFindPathInShape is set at init and again in Arounded. Only the host or the NPC's own side
 * drives movement through SynMove; elsewhere RecvMove is on. AttackOpponent stops the NPC and asks
 * the server to release. The reply at NpcReleaseSkill fires the skill with a side chosen from
 * isSelf.
 */
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 毒谷（迷雾）
/// </summary>
public class DuGu : NpcAnimal 
{
    protected FreedomMove m_freedomMove;
    protected Vector3 m_originalPositon;

    public override void InitNpc(uint id, NpcTemplate template, ECAMP camp)
    {
        base.InitNpc(id, template, camp);
        m_originalPositon = transform.position;

        m_freedomMove = this.gameObject.AddComponent<FreedomMove>();
        m_synMove = this.gameObject.AddComponent<SynMove>();
        m_recvMove = this.gameObject.AddComponent<RecvMove>();
        if (m_freedomMove == null)
        {
            Debug.LogError("DuGu Freedom Move is null !!!");
            return;
        }

        m_freedomMove.Init(m_uid, m_speed, 2);
        // Makes FindPath pick a point near the current shape's line instead of a random empty
        // grid.
        m_freedomMove.IsFindPathInShape = true;

        if (((GameFighter)FighterManager.CurrFighter).IsSelfHost == true || m_isSelf == true)
        {
            if (m_recvMove != null && m_synMove != null)
            {
                m_recvMove.enabled = false;
                m_synMove.enabled = true;
            }

            m_freedomMove.SetStopMove(true);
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
        Transform skillPoint = SkillReleasePoint();
        Vector3 skillPointPoint = skillPoint.position;
        Vector3 mePoint = transform.position;
        ECAMP belongCamp = ECAMP.ECAMP_GREEN; // 技能效果属于谁的
        if (isSelf)
        {
            belongCamp = ECAMP.ECAMP_BLUE;// 自己释放的技能
        }
        else
        {
            belongCamp = ECAMP.ECAMP_RED;// 别人释放的技能
        }

        m_freedomMove.SpecialAnim();
        // Released from the skill point, with the NPC's own position as the second point.
        m_npcSkill.ReleaseSkill(skillPointPoint, mePoint, belongCamp);
    }

    protected override void Arounded()
    {
        base.Arounded();
        m_freedomMove.NpcType = 1;

        m_freedomMove.IsFindPathInShape = true;
    }

    protected override void InCombat()
    {
        base.InCombat();
    }

    protected override void AnimalNpcActive()
    {
        // 人出安全区了
        if (m_skillCD <= 0)
        {
            // 攻击
            AttackOpponent();

            // Set only after the request, so the countdown restarts from the full SkillCD. The
            // attacking frame neither ticks the cooldown nor restarts wandering; both happen only
            // in the else branch.
            m_skillCD = m_npcSkill.SkillCD;
        }
        else
        {
            m_skillCD -= Time.deltaTime;// 技能CD

            // Wandering resumes between attacks whenever the previous path has ended or was
            // stopped.
            if (m_freedomMove.IsMove == false)
            {
                m_freedomMove.NpcStartMove(m_speed);
            }
        }
    }

    protected override void StopAttack()
    {
        m_CD = m_template.CD;
        m_continueTime = m_template.ContinueTime;

        m_skillCD = 0;
        // 跟踪
        if (m_freedomMove != null)
        {
            if (m_freedomMove.IsMove == true)
            {
                m_freedomMove.StopMove();
            }
        }
    }

    protected override void AttackOpponent()
    {
        m_freedomMove.StopMove();

        // Records the spot of the latest attack.
        m_originalPositon = transform.position;
        ((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);

        // The timers are reset here as well as in StopAttack.
        m_CD = m_template.CD;
        m_continueTime = m_template.ContinueTime;
    }
}
