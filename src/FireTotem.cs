/*
 * Uses the same host-only cooldown loop as the fighting totem. Each frame NpcBase.Update runs
 * Loop, which counts m_skillCD down. Once it is spent, Loop checks whether the local pet's current
 * position is within release distance before sending a release request keyed by m_uid.
 * NpcReleaseSkill is the cast side, firing from the template's release point on the red camp.
 */
using UnityEngine;
using DevelopEngine;

/// <summary>
/// 火焰图腾
/// </summary>
public class FireTotem : NpcBuilding {
	
	private SkillTemplate m_skillTemplate;
	
	private Vector3 m_targetPos = Vector3.zero;
	
	public override void InitNpc (uint id, NpcTemplate template, ECAMP camp)
	{
		base.InitNpc (id, template, camp);
		
		m_skillTemplate = GameTables.npcSkillTable.Get(template.SkillID);
		if(null == m_skillTemplate)
		{
			Debug.LogError ("FireTotem npcSkillTemplate is error, The ID is" + template.SkillID.ToString());
		}
		
		m_npcSkill = MonoSingleton<NpcSkills>.Instance.GetNpcSkill(m_uid);
		
		// Target position starts where the local pet stands and follows it in Loop.
		m_targetPos = FighterManager.CurrFighter.MainCtl.transform.position;
		
	}
	
	public override void NpcReleaseSkill (bool isSelf)
	{
		Transform tran = this.SkillReleasePoint();
		Vector3 targetPos = tran.position; 
		Vector3 stonePos = Vector3.zero;
		
		m_npcSkill.ReleaseSkill(targetPos,stonePos,ECAMP.ECAMP_RED);
		PlayAttackSound();
		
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
		
		
		if(null != m_npcSkill)
		{
			if(m_skillCD <= 0)
			{
				m_targetPos = FighterManager.CurrFighter.MainCtl.transform.position;
				if(m_npcSkill.IsEnterReleaseDistance(this,m_targetPos))
				{
					((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);
					// The extra second means a SkillCD of 3 gives a gap of about 4 seconds between
					// requests. If the pet stays out of range, the timer is not reset.
					m_skillCD = m_npcSkill.SkillCD + 1.0f;
				}
			}
			else
			{
				m_skillCD -= Time.deltaTime;
			}
		}
	}
}
