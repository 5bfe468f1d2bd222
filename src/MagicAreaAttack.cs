/*
 * Casts the area skill two units in front of the opposing pet, using that point as both start and
 * target. A local cast uses OtherCtl on the blue camp, otherwise MainCtl on red.
 */
using UnityEngine;

/// <summary>
/// NpcMagic_Magic area attack.
/// </summary>
public class MagicAreaAttack : NpcMagic {

	public override void NpcReleaseSkill (bool isSelf)
	{
		PetControlBase opponentPet = null;
		ECAMP camp = ECAMP.ECAMP_GREEN;
		if(isSelf)
		{
			opponentPet = FighterManager.CurrFighter.OtherCtl;
			camp = ECAMP.ECAMP_BLUE;
		}
		else
		{
			opponentPet = FighterManager.CurrFighter.MainCtl;
			camp = ECAMP.ECAMP_RED;
		}

		Vector3 targetPos = opponentPet.transform.position + opponentPet.transform.forward * 2.0f ;
		if(null != m_npcSkill)
		{
			m_npcSkill.ReleaseSkill(targetPos,targetPos,camp);
		}

	}
}
