/*
 * Drives an animal NPC that stays idle until a side claims it. Once claimed, it turns toward the
 * opposing pet and tries its skill about once a second. Init records the spawn position, finds the
 * idle marker and creates the skill from the template. HoldInShape hides the marker and starts the
 * loop. The loop then advances the skill's cooldown every frame and attempts a release whenever
 * its own one-second timer runs out.
 */
using UnityEngine;
using DevelopEngine;

/// <summary>
/// npc动物脚本
/// </summary>
public class Npc_Animal : Npc_base {

    /// <summary>
    /// Seconds until the next release attempt. It starts at zero, so the first attempt happens on
    /// the first running frame.
    /// </summary>
    protected float            m_delatTime;
    protected ShowObject m_sleep;

    //动画
    protected Animation m_anim;
    protected NpcAnimationEvent m_npcAnimationEvent;

    protected Vector3 m_initPos = Vector3.zero;//原始位置
    public Vector3 InitPos
    {
        get { return m_initPos; }
    }

    public override void Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        base.Init(uid, template, skillLevel, camp, manger);

        m_initPos = transform.position;
        m_sleep = transform.GetComponentInChildren<ShowObject>();

        m_skill = Skill_base.CreateSkill(this, m_template.SkillID, m_skillLevel);

        // Overrides the base Init, which turns the loop on, so the animal stays inactive until
        // HoldInShape.
        m_isRun = false;
    }

    public override void HoldInShape(ECAMP camp)
    {
        base.HoldInShape(camp);
        if (m_sleep != null)
        {
            m_sleep.gameObject.SetActive(false);
        }
        m_isRun = true;
    }

    public virtual bool ReleaseSkill()
    {
        if (m_skill != null)
        {
            return m_skill.ReleaseSkill();
        }
        return false; 

    }

    protected override void Loop(float dt)
    {
        if (m_isRun)
        {
            LookAtTarget();

            if (m_skill != null)
            {
                m_skill.Loop(dt);
            }

            if (m_delatTime <= 0)
            {
                if (ReleaseSkill())
                {
                    PlayAttackSound();
                }

                // The timer resets whether or not the release succeeded, so a skill still cooling
                // down is retried one second later instead of every frame.
                m_delatTime = 1.0f;
            }
            else
            {
                m_delatTime -= Time.deltaTime;
            }
        }
    }

    protected void LookAtTarget()
    {
        if (FighterManager.CurrFighter != null)
        {
            // Faces the fighter's other pet whichever camp holds the animal.
            OtherPetControl otherPet = FighterManager.CurrFighter.OtherCtl;
            Vector3 targetPos = otherPet.transform.position;
            // The look point lies on the line from the animal to the pet, so the facing direction
            // matches looking straight at the pet. Keeping the animal's own height stops it from
            // tilting.
            float x = Mathf.Lerp(transform.position.x, targetPos.x, Time.deltaTime);
            float z = Mathf.Lerp(transform.position.z, targetPos.z, Time.deltaTime);
            transform.LookAt(new Vector3(x, transform.position.y,z));
        }
    }

    /// <summary>
    /// The pet of the side opposite to the one that enclosed it: blue (the player) aims at the
    /// other pet, red at the player's pet.
    /// </summary>
    protected PetControlBase GetTargetPet()
    {
        Fighter fighter = FighterManager.CurrFighter;
        if (fighter == null)
        {
            return null;
        }
        return m_camp == ECAMP.ECAMP_BLUE ? (PetControlBase)fighter.OtherCtl : fighter.MainCtl;
    }
}
