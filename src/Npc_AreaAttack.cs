using UnityEngine;
using DevelopEngine;

/// <summary>
/// Native-fight counterpart of LvXiaoRen. Once enclosed it patrols within WarArea of its spawn
/// point (MoveInCircle), chases the opposing pet when that pet comes within WarArea of the spawn
/// point, and stops to cast its skill once the pet is within the skill's ReleaseDistance. An
/// attack-range ring marks the area and flickers from the capture on.
/// </summary>
public class Npc_AreaAttack : Npc_Animal
{
    private const string AnimSpecialName = "xiaoemo_Special";

    private MoveInCircle m_moveInCircle;
    private Flicker m_flicker;
    private float m_stopTime = 5f;
    private float m_stopDeltaTime;
    private bool m_isStopMove = true;

    public override void Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        base.Init(uid, template, skillLevel, camp, manger);

        m_anim = GetComponentInChildren<Animation>();
        m_moveInCircle = gameObject.AddComponent<MoveInCircle>();
        m_moveInCircle.Init(m_uid, m_template.Speed, 2);
        m_moveInCircle.StopMove();

        GameObject ring = MonoSingleton<ResouceManager>.Instance.GetSkill(MonoSingleton<GameConfig>.Instance.AttackRangeCircle);
        if (ring != null)
        {
            // Not parented to the NPC: the ring stays on the spawn point while the NPC moves.
            ring = Object.Instantiate(ring, m_initPos, Quaternion.identity) as GameObject;
            ring.transform.parent = manger.transform;
            m_flicker = ring.GetComponent<Flicker>();
            if (m_flicker != null)
            {
                m_flicker.StopFilcker();
            }
        }
    }

    public override void HoldInShape(ECAMP camp)
    {
        base.HoldInShape(camp);
        if (m_flicker != null)
        {
            m_flicker.StartFilcker();
        }
    }

    protected override void Loop(float dt)
    {
        if (m_skill != null)
        {
            m_skill.Loop(dt);
        }

        PetControlBase target = GetTargetPet();
        if (target == null)
        {
            return;
        }
        Vector3 targetPos = target.transform.position;

        if (m_skill != null && Vector3.Distance(transform.position, targetPos) <= m_skill.Template.ReleaseDistance)
        {
            m_moveInCircle.StopMove();
            transform.LookAt(new Vector3(targetPos.x, transform.position.y, targetPos.z));
            if (m_skill.CD <= 0 && m_skill.ReleaseSkill())
            {
                if (m_anim != null)
                {
                    m_anim.CrossFade(AnimSpecialName, 0.1f);
                }
                PlayAttackSound();
            }
        }
        else if (Vector3.Distance(m_initPos, targetPos) <= m_template.WarArea)
        {
            m_moveInCircle.TrackToTarget(new Vector3(targetPos.x, transform.position.y, targetPos.z), m_template.FollowSpeed);
        }
        else
        {
            // Nobody near: alternates standing and patrolling, each phase m_stopTime seconds.
            m_stopDeltaTime += dt;
            if (m_stopDeltaTime > m_stopTime)
            {
                m_isStopMove = !m_isStopMove;
                m_stopDeltaTime = 0f;
            }

            if (m_isStopMove)
            {
                if (m_moveInCircle.IsMove)
                {
                    m_moveInCircle.StopMove();
                }
            }
            else if (m_moveInCircle.IsMove == false)
            {
                m_moveInCircle.NpcStartPatrol(m_template.Speed, m_template.WarArea);
            }
        }
    }
}
