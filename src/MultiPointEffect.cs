/*
 * Trigger effect for multi-point skills. The first object with a MainPetControl that enters it
 * makes the current GameFighter send ShareRequstReleaseSkillEffect for the owner NPC, tagged with
 * whether this client is host, and m_isAddSkill then blocks any repeat.
 */
using UnityEngine;
using DevelopEngine;

public class MultiPointEffect : SkillEffect
{
  public override void InitSkillEffect(NpcSkillBase npcSkill, uint npcUid, int id, ECAMP camp)
  {
    base.InitSkillEffect(npcSkill, npcUid, id, camp);
  }

  protected override void OnTrigger(Collider other)
  {
    if (!m_isAddSkill)
    {
      MainPetControl recvMainCtrl = other.gameObject.GetComponent<MainPetControl>();
      if (recvMainCtrl != null)
      {
        bool isHost = false;
        if (((GameFighter)FighterManager.CurrFighter).IsSelfHost)
        {
          isHost = true;
        }
        else
        {
          isHost = false;
        }

        ((GameFighter)FighterManager.CurrFighter).ShareRequstReleaseSkillEffect(m_npcUid, isHost);
        m_isAddSkill = true;
      }
    }
  }
}
