/*
 * Projectile skill effect. On trigger contact it ignores the Lake layer and other missiles, passes
 * through pets of its own camp, and applies a hit to an enemy pet once. It then hands itself to
 * DestoryEffect with a 0.2 delay and plays the owner NPC's hit sound. Solid collisions end it the
 * same way, except for the object types they skip, and destruction unregisters it from the skill
 * that spawned it.
 */
using UnityEngine;
using DevelopEngine;

public class Missile : SkillEffect
{
  protected override void OnTrigger(Collider other)
  {
    if (other.gameObject.layer == LayerMask.NameToLayer("Lake"))
    {
      return;
    }

    Missile missile = other.GetComponent<Missile>();
    if (missile != null)
    {
      return;
    }

    if (!m_isAddSkill)
    {
      PetControlBase recvPet = other.gameObject.GetComponent<PetControlBase>();
      if (recvPet != null)
      {
        // Same-camp pets return before the destroy call, so the missile keeps flying through
        // allies.
        if (recvPet.Camp == m_skillEffectCamp)
        {
          return;
        }
        else if (recvPet.Camp != m_skillEffectCamp)
        {
          // The hit is reported only on a Rival-type fighter, and m_isAddSkill makes that report
          // happen at most once per missile.
          if (FighterManager.CurrFighter.FighterType == EFighterType.EFighterType_Rival)
          {
            m_isAddSkill = true;
            NpcBase npcItem = ((GameFighter)FighterManager.CurrFighter).CurrNpcManager.GetNpc(m_npcUid);
            if (npcItem != null && !npcItem.IsSelf)
            {
              ((GameFighter)FighterManager.CurrFighter).ClientAddSkillEffect(m_npcUid);
            }

          }

          HitEffect(recvPet);
        }
      }
    }

    DestoryEffect(gameObject, 0.2f);

    BulletHitSound();
  }

  protected override void OnCollision(Collision collision)
  {
    if (collision.gameObject.layer == LayerMask.NameToLayer("Lake"))
    {
      return;
    }

    Missile missile = collision.gameObject.GetComponent<Missile>();
    if (missile != null)
    {
      return;
    }

    CiWei ciwei = collision.gameObject.GetComponent<CiWei>();
    if (ciwei != null)
    {
      return;
    }

    BulletHitSound();
    DestoryEffect(gameObject, 0.2f);
  }

  private void BulletHitSound()
  {
    if (FighterManager.CurrFighter == null)
    {
      return;
    }

    if (FighterManager.CurrFighter.FighterType == EFighterType.EFighterType_Rival)
    {
      NpcBase npc = ((GameFighter)FighterManager.CurrFighter).CurrNpcManager.GetNpc(m_npcUid);
      // The template string "none" means no sound is played.
      if (npc != null && npc.NpcTemp.BulletHitSound != "none")
      {
        SoundManager.Instance.playSound(gameObject, npc.NpcTemp.BulletHitSound, false, 100);
      }
    }
  }

  protected override void OnDestoryEffect()
  {
    if (m_npcSkill != null)
    {
      // Drops this effect's id from the owner skill's m_skillEffects, so skills that move or count
      // their effects stop seeing it.
      m_npcSkill.RemoveOneEffect(m_id);
    }
  }

  private void HitEffect(PetControlBase pet)
  {
    GameObject hitEffect = ResouceManager.Instance.GetSkill(GameConfig.Instance.AttackEffectLiuXue);
    if (hitEffect != null)
    {
      // The hit prefab copy goes under the pet's BuffEffect_point child when present, otherwise
      // under the pet root, so it follows the pet; it is destroyed after one second.
      Transform hitTran = GlobalDefine.FindTargetTransform(pet.transform, "BuffEffect_point");
      if (hitTran != null)
      {
        hitEffect = NGUITools.AddChild(hitTran.gameObject, hitEffect);
      }
      else
      {
        hitEffect = NGUITools.AddChild(pet.transform.gameObject, hitEffect);
      }
      Destroy(hitEffect, 1);
    }
  }
}
