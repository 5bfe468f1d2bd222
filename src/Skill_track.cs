/*
 * Launches a fireball at the target pet. With a nonzero FlySpeed, the effect starts one unit above
 * the NPC and a TrackObject homes in on the target, applying the skill's effect on contact. With a
 * zero FlySpeed, the effect is placed two units above the target instead. ReleaseSkill spawns the
 * effect and applies any immediate effect before consulting base.ReleaseSkill, so both happen
 * whatever it returns.
 */
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 打倒GM火球技能
/// 单体追踪飞行物品
/// </summary>
public class Skill_track : Skill_base
{
    public Skill_track(Npc_base npc, SkillTemplate skillTemplate, int skillLevel)
        : base(npc, skillTemplate, skillLevel)
    {
    }

    public override void Loop(float dt)
    {
        base.Loop(dt);
    }

    public override void CalEffect(GameObject effectTarget = null)
    {
        base.CalEffect(effectTarget);
    }

    public override bool ReleaseSkill()
    {
        ShotBullet();
        if (m_template.SkillEffectType == (int)ESkillEffectType.ESkillEffect_Immediately)
        {
            CalEffect(null);
        }

        return base.ReleaseSkill();
    }

    private void ShotBullet()
    {
        GameObject go = GetSkillEffect();
        if (go != null)
        {
            if (m_template.FlySpeed != 0)
            {
                PetControlBase targetPet = GetTargetPet();
                // No target means no homing component; the effect stays wherever GetSkillEffect
                // left it.
                TrackObject track = targetPet != null ? go.AddComponent<TrackObject>() : null;
                if (track != null)
                {
                    go.transform.position = m_npc.transform.position + new Vector3(0, 1, 0);
                    track.Init(this, targetPet, m_template.FlySpeed);
                }
            }
            else
            {
                PetControlBase targetPet = GetTargetPet();
                if (targetPet != null)
                {
                    m_releasePoint = targetPet.transform.position + new Vector3(0, 2, 0);
                    go.transform.position = m_releasePoint;
                }
            }
        }
    }

    
}

/// <summary>
/// 打倒GM火球技能的飞行物
/// 飞行目标可配置
/// </summary>
public class TrackObject : MonoBehaviour
{
    private PetControlBase m_target;
    private float m_flySpeed;

    private Skill_track m_skill;

    public void Init(Skill_track skill, PetControlBase target, float flySpeed)
    {
        m_skill = skill;
        m_target = target;
        m_flySpeed = flySpeed;
    }

    private void Start()
    {
    }

    private void Update()
    {
        // Aims at a point one up-vector above the target's pivot: an upright target at (5,0,5)
        // gives (5,1,5).
        Vector3 direct = m_target.transform.position + m_target.transform.up;
        transform.LookAt(direct);
        transform.Translate(Vector3.forward * m_flySpeed * Time.deltaTime);
    }

    protected void OnTriggerEnter( Collider other )
    {
        // Only the target's own collider counts; other triggers are ignored.
        if (other.gameObject == m_target.gameObject)
        {

            AddAttackEffect();
            // Destruction is delayed by 0.2 s, while CalEffect runs right away in the same call.
            GameObject.Destroy(gameObject, 0.2f);
            m_skill.CalEffect();

        }
    }

    protected void AddAttackEffect()
    {
        string attackEffect = m_skill.Template.AttackTargetEffectName;

        // The value "none" in the template means no hit effect.
        if (attackEffect != "none")
        {
            GameObject go = MonoSingleton<ResouceManager>.Instance.GetSkill(attackEffect);
            if (go != null)
            {
                // Instantiated as a child of the target so that it follows the target, then
                // removed after one second.
                go = NGUITools.AddChild(m_target.gameObject, go);
                if (go != null)
                {
                    Destroy(go, 1f);
                }
            }
        }
    }
}
