/*
 * Moves a projectile along its local forward axis each frame and, on contact, decides whether to
 * apply its skill's effect before removing itself. Init must run before any contact, because both
 * contact handlers read the skill to get its NPC's camp and sound settings.
 */
using UnityEngine;

public class LineBullet : MonoBehaviour {
	
    /// <summary>
    /// When null, the bullet applies the skill to whatever it touches first; when set, only
    /// touching this pet applies the effect.
    /// </summary>
    private PetControlBase m_target;
    private float m_flySpeed;
    private Skill_line m_skill;

    public void Init(Skill_line skill, PetControlBase target,float flySpeed)
    {
        m_skill = skill;
        m_target = target;
        m_flySpeed = flySpeed;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is scaled by frame time, so a flySpeed of 10 covers 10 units per second at any
        // frame rate.
        transform.Translate(Vector3.forward * m_flySpeed * Time.deltaTime);
    }

    protected void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Lake"))
        {
            return;
        }
        // Bullets fired by a blue-camp NPC pass through objects on the Player layer without being
        // destroyed.
        if (m_skill.Npc.Camp == ECAMP.ECAMP_BLUE && other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            return;
        }

        // Contact with another bullet is ignored, so two bullets do not remove each other.
        if(other.GetComponent<LineBullet>() != null)
        {
            return;
        }

        if (m_target == null)
        { 
            // Each branch removes the bullet 0.2 seconds later; they differ only in what is passed
            // to the skill.
            Destroy(gameObject, 0.2f);
            m_skill.CalEffect(other.gameObject);
        }
        else if (other.gameObject == m_target.gameObject)
        {
            Destroy(gameObject, 0.2f);
            // Null is passed here because CalEffect works out the pet itself from the NPC's camp
            // and the skill's target type for blue or green NPCs.
            m_skill.CalEffect(null);
        }
        else
        {
            Destroy(gameObject, 0.2f);
        }
    }

    protected void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Lake"))
        {
            return;
        }
        if (m_skill.Npc.Camp == ECAMP.ECAMP_BLUE && collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            return;
        }
        BulletHitSound();
        Destroy(gameObject, 0.2f);
    }

    private void BulletHitSound()
    {
        DevelopEngine.MonoSingleton<SoundManager>.Instance.playSound(this.gameObject, m_skill.Npc.Template.BulletHitSound, false, 100);
    }
}
