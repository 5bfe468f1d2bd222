/*
 * Strikes from above the opposing pet: the skill starts five units along its up axis and ends two
 * units along it. A local cast uses OtherCtl and the blue camp, otherwise MainCtl and red.
 */
using UnityEngine;

/// <summary>
/// NpcMagic_Magic shandian.
/// </summary>
public class ShanDian : NpcMagic {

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
		
		
		Vector3 targetPos = opponentPet.transform.position + opponentPet.transform.up * 2.0f;
		Vector3 startPos = opponentPet.transform.position + opponentPet.transform.up * 5.0f;
		
		if(null != m_npcSkill)
		{
			m_npcSkill.ReleaseSkill(startPos,targetPos,camp);
		}
	}
}
