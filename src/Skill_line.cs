/*
 * Fires a volley of straight bullets toward the target pet's position as recorded at release time.
 * ReleaseSkill succeeds only when the cooldown is spent. It restarts the cooldown, resets the
 * per-volley bullet index, counts the release and starts ShotBullet on the NPC. ShotBullet creates
 * all ReleaseCount bullets in the coroutine's first step. Each bullet is aimed at a point from
 * CalcSendDirection and driven by LineBullet.
 */
using DevelopEngine;
using System.Collections;
using UnityEngine;

/// <summary>
/// 打倒GM 灵魂疾行 直线穿透攻击
/// </summary>
public class Skill_line : Skill_base
{
    private int m_index;
    private float m_releaseTimes;
    private Vector3 m_targetPoint = Vector3.zero;
    private float m_angleOffset = 15;

    public Skill_line(Npc_base npc, SkillTemplate skillTemplate, int skillLevel)
        : base(npc, skillTemplate, skillLevel)
    {
        Transform skillPoint = GlobalDefine.FindTargetTransform(m_npc.transform, m_npc.Template.SkillReleasePos);
        if (skillPoint != null)
        {
            // Captured once at construction; nothing in this class updates it when the NPC later
            // moves.
            m_releasePoint = skillPoint.position;
        }

        m_angleOffset = 15;
        m_releaseTimes = 0;
    }

    public override void Loop(float dt)
    {
        base.Loop(dt);
    }

    /// <summary>
    /// 释放技能
    /// </summary>
    public override bool ReleaseSkill()
    {
        if (m_cd <= 0)
        {
            if (m_template.SkillEffectType == (int)ESkillEffectType.ESkillEffect_Immediately)
            {
                CalEffect(null);
            }
            if (GetTargetPet() != null)
            {
                // Recorded once per release, so every bullet of the volley aims from the same
                // snapshot even if the target moves.
                m_targetPoint = GetTargetPet().transform.position;
            }
            m_cd = m_template.CD;
            m_isStartCd = true;

            m_index = 0;
            // Counted before firing, so even the first volley of a full circle is rotated by one
            // 15° offset.
            m_releaseTimes++;
            m_npc.StartCoroutine(ShotBullet());
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 计算技能效果
    /// </summary>
    /// <param name="effectTarget">单目标技能实体</param>
    public override void CalEffect(GameObject effectTarget = null)
    {
        base.CalEffect(effectTarget);
    }

    /// <summary>
    /// 虚拟子弹
    /// </summary>
    protected IEnumerator ShotBullet()
    {
        for (int i = 0; i < m_template.ReleaseCount; ++i)
        {
            GameObject goEffect = GetSkillEffect();
            if (goEffect != null)
            {
                Missile missile = goEffect.GetComponent<Missile>();
                if (missile != null)
                {
                    missile.InitSkillEffect(null, 0, 0, ECAMP.ECAMP_BLUE);
                }

                goEffect.transform.LookAt(CalcSendDirection());
                LineBullet lineBullet = goEffect.AddComponent<LineBullet>();
                PetControlBase petTarget = GetTargetPet();

                lineBullet.Init(this, petTarget, m_template.FlySpeed);
                Collider coll = m_npc.GetComponentInChildren<Collider>();
                if (coll != null)
                {
                    // Keeps the bullets from colliding with the firing NPC's own collider.
                    Physics.IgnoreCollision(goEffect.collider, coll);
                }
                // Destroyed after the skill's duration whether or not it hit anything.
                GameObject.Destroy(goEffect, m_template.SkillContinueTime);// 这里可以直接销毁掉
            }
        }

        // Every bullet spawns before this yield, so the whole volley appears in the frame the
        // coroutine starts.
        yield return null;
    }

    /// <summary>
    /// 计算发射方向
    /// </summary>
    /// <returns></returns>
    private Vector3 CalcSendDirection()
    {
        if (m_template.ReleaseCount == 1)
        {
            // A single bullet goes straight at the recorded target point.
            return m_targetPoint;
        }
        else
        {
            float angle = 0.0f;
            Vector3 point = Vector3.zero;
            if (m_template.ReleaseAngle != 0)
            {
                if (m_template.ReleaseAngle == 360)
                {
                    // The offset is in degrees, so it is converted to radians before it is added.
                    angle = (m_template.ReleaseAngle / m_template.ReleaseCount * Mathf.Deg2Rad) * m_index++;
                    // Example: 360 with 4 bullets on the second release spaces them 90° apart (0°,
                    // 90°, 180°, 270°) and then adds 15° × 2. This gives 30°, 120°, 210° and 300°,
                    // so successive volleys are staggered.
                    angle += m_angleOffset * m_releaseTimes * Mathf.Deg2Rad;
                }
                else
                {
                    // A fan spread from −angle/2 to +angle/2: an angle of 60 with 3 bullets gives
                    // −30°, 0° and 30°.
                    angle = (-m_template.ReleaseAngle / 2 + m_template.ReleaseAngle / (m_template.ReleaseCount - 1) * (m_index++)) * Mathf.Deg2Rad;
                }

                Vector2 direction = new Vector2(m_targetPoint.x - m_releasePoint.x, m_targetPoint.z - m_releasePoint.z);
                // A standard 2D rotation of the release-to-target vector in the XZ plane; adding
                // the release point back turns it into an aim point at release height.
                Vector2 rotationDir = new Vector2(direction.x * Mathf.Cos(angle) - direction.y * Mathf.Sin(angle), direction.x * Mathf.Sin(angle) + direction.y * Mathf.Cos(angle));
                point = rotationDir + new Vector2(m_releasePoint.x, m_releasePoint.z);
            }
            else
            {
                // With zero spread, every bullet aims at the target point's flat XZ position.
                point = new Vector2(m_targetPoint.x, m_targetPoint.z);
            }

            Vector3 direct = new Vector3(point.x, m_releasePoint.y, point.y);
            return direct;
        }
    }
}
