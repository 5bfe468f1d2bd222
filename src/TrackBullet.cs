/*
 * Homing bullet that, on first touching a pet of another camp, applies its NPC's skill effect,
 * spawns a hit effect on that pet and destroys itself after 0.2 seconds. Other triggers leave it
 * flying.
 */
using System;
using MsgDefine;
using Development.Network;
using DevelopEngine;

public class TrackBullet : SkillEffect
{
    //碰到障碍物后进行处理
    protected override void OnTrigger(UnityEngine.Collider other)
    {
        PetControlBase pet = other.gameObject.GetComponent<PetControlBase>();
        if (pet != null && pet.Camp != m_skillEffectCamp && !m_isAddSkill)
        {
            m_isAddSkill = true;
            // A direct cast, so a current fighter that is not a GameFighter throws
            // InvalidCastException here.
            GameFighter currGameFighter = (GameFighter)FighterManager.CurrFighter;

            currGameFighter.ClientAddSkillEffect(m_npcUid);

            HitEffect(pet);
            //其他地方就销毁
            DestoryEffect(this.gameObject, 0.2f);
        }
    }

    private void HitEffect(PetControlBase pet)
    {
        string effectName = m_npcSkill.NpcSkillTemplate.AttackTargetEffectName;
        // The template name "none" means no hit effect is spawned.
        if (effectName != "none")
        {
            UnityEngine.GameObject hitEffect = MonoSingleton<ResouceManager>.Instance.GetSkill(effectName);
            if (hitEffect != null)
            {
                // The hit effect is parented to the pet's named buff point if one is found,
                // otherwise to the pet itself, and is removed after 2 seconds.
                UnityEngine.Transform buffTransform = GlobalDefine.FindTargetTransform(pet.transform, "BuffEffect_point");
                if(buffTransform != null)
                {
                   hitEffect = NGUITools.AddChild(buffTransform.gameObject, hitEffect); 
                }
                else
                {
                    hitEffect = NGUITools.AddChild(pet.transform.gameObject, hitEffect);
                }
                
                UnityEngine.Object.Destroy(hitEffect, 2f);
            }
        }
    }
}
