/*
 * Runs a shared NPC that no side claims, in one of two modes chosen by the template's script name.
 * In the FuWen mode it polls a sphere for Player-layer colliders each frame. It applies the
 * skill's buffs once when a player enters, then removes them and stops the spin when none remain.
 * Any other script name makes the NPC release its skill whenever the cooldown reaches zero.
 */
using UnityEngine;

public class Npc_Share : Npc_base
{
    private GameObject m_lastObject;
    private Spin m_spin;
    public override void Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        base.Init(uid, template, skillLevel, camp, manger);

        // InitEffect attaches the skill's visual under the release point, hidden, so ShowEffect
        // can toggle it.
        m_skill = Skill_base.CreateSkill(this, m_template.SkillID, m_skillLevel);
        m_skill.InitEffect();

        m_isRun = true;

        m_spin = gameObject.GetComponent<Spin>();
        if (m_spin == null)
        {
            m_spin = gameObject.GetComponentInChildren<Spin>();
        }
    }
    protected override void Loop(float dt)
    {
        base.Loop(dt);

        if (m_template.ScriptName == "FuWen")
        {
            GameObject player = IsTargetDetected(m_skill.Template.AreaRadius);
            if (player != null)
            {
                // Buffs are applied only on the frame a player is first found, not again while it
                // stays in range.
                if (m_lastObject == null)
                {
                    m_lastObject = player;

                    m_skill.CalEffect(m_lastObject);

                    if (m_spin != null)
                    {
                        m_spin.rotationsPerSecond = new Vector3(0, 0.2f, 0);
                        m_skill.ShowEffect(true);
                        PlayAttackSound();
                    }
                }
            }
            else
            {
                // Runs on every frame with no player in range; RemoveBuffs does nothing when no
                // buffs are tracked.
                m_skill.RemoveBuffs();
                m_lastObject = null;

                if (m_spin != null)
                {
                    m_spin.rotationsPerSecond = new Vector3(0, 0f, 0f);
                    m_skill.ShowEffect(false);
                }
            }
        }
        else
        {
            //技能道具
            if (m_skill != null)
            {
                m_skill.Loop(dt);
                if (m_skill.CD <= 0)
                {
                    m_skill.ReleaseSkill();
                }
            }
        }
    }

    /// <summary>
    /// Left empty, so claiming an area changes neither this NPC's camp nor its circle.
    /// </summary>
    public override void HoldInShape(ECAMP camp)
    {

    }

    public GameObject IsTargetDetected(float radius)
    {
        int mask = LayerMask.NameToLayer("Player");
        // NameToLayer returns a layer index, so it is shifted into a one-bit mask.
        Collider[] withinAreaColliders = Physics.OverlapSphere(this.transform.position, radius, 1 << mask);
        if (withinAreaColliders.Length == 0)
        {
            return null;
        }
        else
        {
            return withinAreaColliders[0].gameObject;
        }
    }
}
