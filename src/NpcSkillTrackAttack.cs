/*
 * NPC skill whose projectiles home in on a pet. AddSkillEffects attaches a TrackBullet to a
 * spawned effect and registers it, and Loop steers every registered effect toward the targeted pet
 * on each call.
 */
using System.Collections;
using System.Collections.Generic;
using MsgDefine;
using Development.Network;

public class NpcSkillTrackAttack : NpcSkillBase
{
    PetControlBase m_pet = null;

    public NpcSkillTrackAttack(uint npcUid, int templateId)
        : base(npcUid, templateId)
    {

    }

    override protected IEnumerator AddSkillEffects()
    {
        UnityEngine.GameObject effect = GetSkillEffect();
        if (effect == null)
        {
            yield break;
        }

        // The bullet is initialised with the current m_skillEffectId and stored under that same
        // key; the post-increment then readies the next id.
        m_skillEffect = effect.AddComponent<TrackBullet>();
        if (m_skillEffect != null)
        {
            m_skillEffect.InitSkillEffect(this, m_npcUid, m_skillEffectId, m_camp);
        }

        m_skillEffects.Add(m_skillEffectId++, m_skillEffect);

        yield return new UnityEngine.WaitForSeconds(0.2f);
    }

    public override void Loop()
    {
        base.Loop();

        if (m_skillEffects.Count > 0)
        {            
            SkillEffectAttack();
        }        
    }

    protected override void SkillEffectAttack()
    {
        // The target is looked up once and cached: the blue camp aims at the other controller, any
        // other camp at the main one.
        if (m_pet == null)
        {
            if (m_camp == ECAMP.ECAMP_BLUE)
            {
                m_pet = FighterManager.CurrFighter.OtherCtl;
            }
            else
            {
                m_pet = FighterManager.CurrFighter.MainCtl;
            }
        }

        Dictionary<int, SkillEffect>.Enumerator enumeratorSkillEffect = m_skillEffects.GetEnumerator();
        while (enumeratorSkillEffect.MoveNext())
        {
            KeyValuePair<int, SkillEffect> keyValue = enumeratorSkillEffect.Current;

            if (m_pet != null)
            {
                // Aims one up-vector above the pet's pivot. After LookAt, Translate moves along
                // the object's own forward, so with a speed of 5 and 0.02 s per frame the bullet
                // closes 0.1 units.
                UnityEngine.Vector3 dir = m_pet.transform.position + m_pet.transform.up;
                keyValue.Value.transform.LookAt(dir);
                keyValue.Value.transform.Translate(UnityEngine.Vector3.forward * m_flySpeed * UnityEngine.Time.deltaTime);
            }                      
        }
        
    }
}
