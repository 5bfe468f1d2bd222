using UnityEngine;

/// <summary>
/// Native-fight counterpart of JiangShi. Unlike the other animals it walks before it is enclosed:
/// while neutral it heads for points near the edge of the current shape (FreedomMove on the
/// fighter's AStar grid), resting m_stopTime seconds between walks. Once enclosed it wanders the
/// map, chases the opposing pet within WarArea and casts its skill, centred on itself, once the pet
/// is within the skill's ReleaseDistance.
/// </summary>
public class Npc_Mummy : Npc_DouDou
{
    protected override string AnimSpecialName { get { return "xiaolvlong_Special"; } }

    private bool m_isInCombat;

    public override void Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        base.Init(uid, template, skillLevel, camp, manger);

        m_freedomMove.IsFindPathInShape = true;

        // Runs from the start, where Npc_Animal waits for the capture.
        m_isRun = true;
    }

    public override void HoldInShape(ECAMP camp)
    {
        base.HoldInShape(camp);

        m_isInCombat = true;
        m_freedomMove.StopMove();
        m_freedomMove.IsCanTarck = true;
        m_freedomMove.IsFindPathInShape = false;
    }

    protected override void Loop(float dt)
    {
        Fighter fighter = FighterManager.CurrFighter;
        // FreedomMove finds its paths on the fighter's grid and, while neutral, along its shape.
        if (fighter == null || fighter.FindPath == null || fighter.CurrShape == null)
        {
            return;
        }

        if (m_isInCombat == false)
        {
            Wander(dt);
            return;
        }

        if (m_skill != null)
        {
            m_skill.Loop(dt);
        }

        PetControlBase target = GetTargetPet();
        if (target != null && !ChaseOrCast(target.transform.position))
        {
            Wander(dt);
        }
    }

    /// <summary>
    /// Starts a new walk after standing m_stopTime seconds.
    /// </summary>
    private void Wander(float dt)
    {
        if (m_freedomMove.IsMove == false)
        {
            m_stopDeltaTime += dt;
            if (m_stopDeltaTime >= m_stopTime)
            {
                m_freedomMove.NpcStartMove(m_template.Speed);
                m_stopDeltaTime = 0f;
            }
        }
    }
}
