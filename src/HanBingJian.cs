/*
 * Casts the skill from one unit above this object toward one unit above the opposing pet. On the
 * local side it targets OtherCtl on the blue camp, otherwise MainCtl on the red camp.
 */
using UnityEngine;

//寒冰剑
public class HanBingJian : NpcMagic {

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

		Vector3 targetPos = opponentPet.transform.position + opponentPet.transform.up;
		Vector3 startPos = this.transform.position + this.transform.up;
		if(null != m_npcSkill)
		{
			m_npcSkill.ReleaseSkill(startPos,targetPos,camp);
		}
	}
}
