/*
 * Fires an NPC skill on a fixed cooldown, with no range check, while the local client is the host.
 * Loop runs each frame from NpcBase.Update: it counts m_skillCD down, then sends a release request
 * keyed by m_uid. NpcReleaseSkill then casts the skill from the template's release point on the
 * red camp.
 */
using UnityEngine;
using DevelopEngine;

public class EarthTotem : NpcBuilding {

	private RangeDetection m_rangeDetection;
	
	private SkillTemplate m_skillTemplate;
		
		public override void InitNpc (uint id, NpcTemplate template, ECAMP camp)
		{
		base.InitNpc (id, template, camp);

		m_skillTemplate = GameTables.npcSkillTable.Get(template.SkillID);
		if(null == m_skillTemplate)
		{
			Debug.LogError ("EarthTotem npcSkillTemplate is error, The ID is" + template.SkillID.ToString());
		}

		m_rangeDetection = this.gameObject.AddComponent<RangeDetection>();
		if(null == m_rangeDetection)
		{
			Debug.LogError("EarthTotem Add component RandgeDetection is error !!!");
		}

		m_npcSkill = MonoSingleton<NpcSkills>.Instance.GetNpcSkill(m_uid);
	}
	
	public override void NpcReleaseSkill (bool isSelf)
	{
		Transform tran = this.SkillReleasePoint();
		if(null != tran)
		{
			Vector3 targetPos = tran.position; 
			Vector3 stonePos = Vector3.zero;

			m_npcSkill.ReleaseSkill(targetPos,stonePos,ECAMP.ECAMP_RED);
			PlayAttackSound();
		}
		
	}
	
	protected override void Arounded ()
	{
				
	}

	protected override void Loop ()
	{
		if(null == FighterManager.CurrFighter)
		{
			return;
		}

		if(((GameFighter)FighterManager.CurrFighter).IsSelfHost == false)
		{
			return;
		}

		if(null == m_npcSkill)
		{
			return;
		}
		
		// Cooldown is SkillCD plus one second. With a SkillCD of 5, m_skillCD becomes 6, so the
		// next request goes out about six seconds later.
		if(m_skillCD <= 0)
		{
			((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);
			PlayAttackSound();
			m_skillCD = m_npcSkill.SkillCD + 1.0f;
		}
		else
		{
			m_skillCD -= Time.deltaTime;
		}
	}
}
