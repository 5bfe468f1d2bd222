/*
 * Keeps the NPC in place, turns it toward its opponent pet each combat frame, and asks the server
 * to release its skill once the cooldown is spent and the target is in range. The server's answer
 * arrives at NpcReleaseSkill, which only starts the special animation. The animation event then
 * calls ReleaseSkill at the attack frame, which runs the base release and plays the attack sound.
 */
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 副本按钮4 ： 刺猬Npc
/// Npc攻击时 播放自己喷射的音效
/// </summary>
public class CiWei : NpcAnimal
{
    private NpcAnimationEvent m_npcAnimationEvent;

    private Vector3 m_targetPos = Vector3.zero;
    

    public override void InitNpc(uint id, NpcTemplate template, ECAMP camp)
    {
        base.InitNpc(id, template, camp);

        //- 获取动画名和特效名
        m_animIdleName = "zhizhu_Idle";
        m_animMoveName = "zizhu_Move";
        m_animSpecialName = "zizhu_Special";

        m_npcAnimationEvent = transform.GetComponentInChildren<NpcAnimationEvent>();
        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.GetAnimationNameAndTran(m_animSpecialName);
        }
    }

    /// <summary>
    /// 攻击动画处理
    /// </summary>
    /// <param name="isSelf"></param>
    public override void NpcReleaseSkill(bool isSelf)
    {
        // Kept in a field because the frame callback takes no arguments; ReleaseSkill reads it
        // later.
        m_isSelf = isSelf;
        m_anim.CrossFade(m_animSpecialName, 0.1f);

        if (m_npcAnimationEvent != null)
        {
            m_npcAnimationEvent.IsPlayAnimation = true;
            // Assignment replaces any earlier callback. Without the event component the animation
            // plays, but nothing here releases the skill.
            m_npcAnimationEvent.NpcAttackAnimationStart = new NpcAnimationEvent.FrameEventStartCallBack(ReleaseSkill);
        }
    }

    private void ReleaseSkill()
    {
        base.NpcReleaseSkill(m_isSelf);

        PlayAttackSound();
    }

    protected override void InCombat()
    {
        // Runs first because it refreshes m_targetPos, which the range test below reads.
        LookAtTarget();
        // 释放技能
        if (m_isSelf == true && m_npcSkill != null)
        {
            if (m_skillCD <= 0)
            {
                // While the target is out of range the cooldown stays at or below zero, so this
                // test repeats every frame until the target comes close.
                if (m_npcSkill.IsEnterReleaseDistance(this, m_targetPos) == true)
                {
                    ((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);
                    m_skillCD = m_npcSkill.SkillCD;
                }
            }
            else
            {
                m_skillCD -= Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// 使其往向攻击目标的方向看去
    /// </summary>
    protected void LookAtTarget()
    {
        m_targetPos = m_opponentPet.transform.position;
        // With t = deltaTime * 0.1 (about 0.0017 at 60 fps), the point lies just off the NPC
        // toward the target's XZ position, so LookAt still faces the target while the height stays
        // the NPC's own.
        float angle = Mathf.Lerp(transform.position.x, m_targetPos.x, Time.deltaTime * 0.1f);
        float angle2 = Mathf.Lerp(transform.position.z, m_targetPos.z, Time.deltaTime * 0.1f);
        Vector3 direct = new Vector3(angle, transform.position.y, angle2);
        transform.LookAt(direct);
    }

    protected override void AnimationLoop()
    {
        // 去掉移动动画
    }
}
