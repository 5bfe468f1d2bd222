/*
 * A rune that reacts to anything its RangeDetection finds within the skill template's AreaRadius.
 * Each frame Loop runs the detection. Any hit calls Enter to spin, play the attack sound and show
 * the effect. A hit on the local pet also calls MainEnter, which asks once for the rune's effect
 * to be added. With no hit, or no local-pet hit, Leave and/or MainLeave undo these.
 * m_isMainTriggerRune pairs each add request with one remove request.
 */
using UnityEngine;
using DevelopEngine;

public class FuWen : NpcBuilding
{
    
    private RangeDetection m_rangeDetection;
    
    private bool m_isDetected = false;
    
    	private SkillTemplate m_skillTemplate;

	private bool m_isTriggerRune;
	private bool m_isMainTriggerRune;
	
	public override void InitNpc (uint id, NpcTemplate template, ECAMP camp)
	{
		base.InitNpc (id, template, camp);

		m_skillTemplate = GameTables.npcSkillTable.Get(template.SkillID);
		if(null == m_skillTemplate)
		{
			Debug.LogError ("FuWen npcSkillTemplate is error, The ID is" + template.SkillID.ToString());
		}

		m_rangeDetection = this.gameObject.AddComponent<RangeDetection>();
		if(null == m_rangeDetection)
		{
			Debug.LogError("FuWen Add component RandgeDetection is error !!!");
		}

		AddSkillEffect();
	}
	

	
	protected override void Arounded ()
	{
		
	}
	
	protected override void Loop ()
	{

		if(FighterManager.CurrFighter == null)
		{
			return;
		}

		// While the local pet is drawing, the in-game UI's MP add speed is set to zero on every
		// frame.
		if(FighterManager.CurrFighter.MainCtl.IsDrawing())
		{
			UIInGameNew ui = MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
			if(null != ui)
			{
				ui.SetMpAddSpeed(0);
			}
		}
		
		
		if(null != m_rangeDetection)
		{
			
			Collider[] objs = m_rangeDetection.IsTargetDetected(m_skillTemplate.AreaRadius);
			if(null != objs)
			{
                Enter();
				bool isMain = false;
            	foreach(Collider obj in objs)
            	{
            		if(obj.gameObject == FighterManager.CurrFighter.MainCtl.gameObject)
            		{
						isMain = true;
            			MainEnter(FighterManager.CurrFighter.MainCtl);
            			break;
            		}
            	}

				if(isMain == false)
				{
					MainLeave();
				}

			}
			else
			{
                Leave();
				MainLeave();
			}
		}
	}
	
	
	public void MainEnter(MainPetControl pet)
	{
		// A drawing pet gets no effect, and the flag stays false, so a later frame can still add
		// the effect once drawing stops.
		if(pet.IsDrawing())
		{
			return;
		}

		if(!m_isMainTriggerRune)
		{
			((GameFighter)FighterManager.CurrFighter).ClientAddSkillEffect(m_uid);
			m_isMainTriggerRune = true;
		}
	}
	
	public void MainLeave()
	{
		if(m_isMainTriggerRune)
		{
			m_isMainTriggerRune = false;
			((GameFighter)FighterManager.CurrFighter).ClientRemoveSkillEffect(m_uid);
		}
	}

    public void Enter()
	{

		m_rotationVelocity = new Vector3(0f,0.2f,0);
		m_anim.StartAnimation(m_rotationVelocity);
		PlayAttackSound();
		ShowSkillEffect(true);
	}
	
	public void Leave()
	{
		StopAttackSound();
		
		ShowSkillEffect(false);
		m_rotationVelocity = new Vector3(0,0f,0f);
	}
}
