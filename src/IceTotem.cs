/*
 * A host-side totem that strikes whichever pet its RangeDetection finds within the skill's
 * AreaRadius. Loop runs each frame from NpcBase.Update and waits for m_skillCD to run out. It then
 * scans the detected colliders, stopping at the first one that is the local or the opposing pet.
 * There it shares a release request with a flag saying which pet it was, plays the attack sound
 * and restarts the cooldown. NpcReleaseSkill casts with both start and target at the release
 * point.
 */
using UnityEngine;
using DevelopEngine;

/// <summary>
/// 寒冰图腾
/// </summary>
public class IceTotem : NpcBuilding {

	 
	private RangeDetection m_rangeDetection;
	
	private bool m_isDetected = false;
	
	private SkillTemplate m_skillTemplate;

	private bool m_isTriggerRune;
	private bool m_isMainTriggerRune;

	private Flicker m_flicker;
	private GameObject m_attackEffect;
	
	public override void InitNpc (uint id, NpcTemplate template, ECAMP camp)
	{
		base.InitNpc (id, template, camp);
		
		m_skillTemplate = GameTables.npcSkillTable.Get(template.SkillID);
		if(null == m_skillTemplate)
		{
			Debug.LogError ("IceTotem npcSkillTemplate is error, The ID is" + template.SkillID.ToString());
		}
		
		m_rangeDetection = this.gameObject.AddComponent<RangeDetection>();
		if(null == m_rangeDetection)
		{
			Debug.LogError("IceTotem Add component RandgeDetection is error !!!");
		}
		
		m_npcSkill = MonoSingleton<NpcSkills>.Instance.GetNpcSkill(m_uid);

		// If the effect or the release point is missing, no child is added and m_flicker stays
		// null.
		m_attackEffect =  MonoSingleton<ResouceManager>.Instance.GetSkill("skill_effect_tutenghanbing");
		if(null != m_attackEffect)
		{
			Transform tran = GlobalDefine.FindTargetTransform(transform,m_template.SkillReleasePos);
			if(null != tran)
			{
				NGUITools.AddChild(tran.gameObject,m_attackEffect);
				m_flicker = m_attackEffect.GetComponent<Flicker>();
			}
		}

	}
	
	public override void NpcReleaseSkill (bool isSelf)
	{
		Transform tran = this.SkillReleasePoint();
		Vector3 targetPos = tran.position; 
		
		m_npcSkill.ReleaseSkill(targetPos,targetPos,ECAMP.ECAMP_RED);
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
		
		if(m_skillCD <= 0)
		{
			if(null != m_rangeDetection)
			{
				Collider[] objs = m_rangeDetection.IsTargetDetected(m_skillTemplate.AreaRadius);
				if(null != objs)
            	{
            		// The break allows a single request per cooldown even when both pets are
            		// detected. The order of the colliders decides which pet is chosen.
            		foreach(Collider obj in objs)
            		{
            			if(obj.gameObject == FighterManager.CurrFighter.MainCtl.gameObject)
            			{
            				((GameFighter)FighterManager.CurrFighter).ShareRequstReleaseSkillEffect(m_uid,true);
            				PlayAttackSound();
            				m_skillCD = m_npcSkill.SkillCD + 1.0f;
            				break;
            			}
						else if(obj.gameObject == FighterManager.CurrFighter.OtherCtl.gameObject)
            			{
            				((GameFighter)FighterManager.CurrFighter).ShareRequstReleaseSkillEffect(m_uid,false);
            				PlayAttackSound();
            				m_skillCD = m_npcSkill.SkillCD + 1.0f;
            				break;
            			}
            		}

            	}
			}
		}
		else
		{
			// While no pet is in range the cooldown stays spent, so detection runs again every
			// frame until a pet enters.
			m_skillCD -= Time.deltaTime;
		}
	}

}
