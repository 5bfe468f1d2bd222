using UnityEngine;

/// <summary>
/// Native-fight counterpart of DouDou. Once enclosed it wanders the map on the fighter's AStar grid
/// (FreedomMove), chases the opposing pet when that pet is within WarArea, and stops to cast its
/// skill once the pet is within the skill's ReleaseDistance.
/// </summary>
public class Npc_DouDou : Npc_Animal
{
    protected virtual string AnimSpecialName { get { return "doudou_Special"; } }

    protected FreedomMove m_freedomMove;
    protected float m_stopTime = 5f;
    protected float m_stopDeltaTime;
    private bool m_isStopMove = true;

    public override void Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        base.Init(uid, template, skillLevel, camp, manger);

        m_anim = GetComponentInChildren<Animation>();
        m_freedomMove = gameObject.AddComponent<FreedomMove>();
        m_freedomMove.Init(m_uid, m_template.Speed, 2);
        m_freedomMove.StopMove();
    }

    protected override void Loop(float dt)
    {
        if (m_skill != null)
        {
            m_skill.Loop(dt);
        }

        Fighter fighter = FighterManager.CurrFighter;
        PetControlBase target = GetTargetPet();
        // FreedomMove finds its paths on the fighter's grid.
        if (target == null || fighter.FindPath == null)
        {
            return;
        }
        if (!ChaseOrCast(target.transform.position))
        {
            // Nobody near: alternates standing and wandering, each phase m_stopTime seconds.
            m_stopDeltaTime += dt;
            if (m_stopDeltaTime > m_stopTime)
            {
                m_isStopMove = !m_isStopMove;
                m_stopDeltaTime = 0f;
            }

            if (m_isStopMove)
            {
                if (m_freedomMove.IsMove)
                {
                    m_freedomMove.StopMove();
                    m_freedomMove.IsCanTarck = true;
                }
            }
            else if (m_freedomMove.IsMove == false)
            {
                m_freedomMove.NpcStartMove(m_template.Speed);
            }
        }
    }

    /// <summary>
    /// Stops and casts once the pet is within the skill's ReleaseDistance, follows it within
    /// WarArea; false when the pet is farther away.
    /// </summary>
    protected bool ChaseOrCast(Vector3 targetPos)
    {
        float distance = Vector3.Distance(transform.position, targetPos);
        if (m_skill != null && distance <= m_skill.Template.ReleaseDistance)
        {
            m_freedomMove.StopMove();
            m_freedomMove.IsCanTarck = true;
            transform.LookAt(new Vector3(targetPos.x, transform.position.y, targetPos.z));
            if (m_skill.CD <= 0 && m_skill.ReleaseSkill())
            {
                if (m_anim != null)
                {
                    m_anim.CrossFade(AnimSpecialName, 0.1f);
                }
                PlayAttackSound();
            }
            return true;
        }
        if (distance <= m_template.WarArea)
        {
            if (m_freedomMove.IsCanTarck)
            {
                m_freedomMove.FollowToTrack(targetPos, m_template.FollowSpeed);
            }
            return true;
        }
        return false;
    }
}
