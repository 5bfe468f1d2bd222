/*
 * An animal NPC that turns toward the opposing pet and throws a stone near it. For the local side,
 * InCombat first updates m_targetPos through LookAtTarget, counts m_skillCD down and requests a
 * release when in range. NpcReleaseSkill then cross-fades into the special animation and hands
 * ReleaseSkill to the animation event, which casts toward a random point near OtherCtl. For the
 * other side, OtherReleasePoint stores the synced point and plays the same animation, and
 * OtherReleaseSkill casts to that point on the red camp.
 */
using UnityEngine;
using System;
using DevelopEngine;

public class XingXingTouShou : NpcAnimal
{

	protected GameObject m_stoneObject;

	protected float m_stoneLiftTime;

	private Vector3 m_targetPos = Vector3.zero;

	private Transform m_skillPointTran;

	private NpcAnimationEvent m_npcAnimationEvent;
	private Vector3 m_synStonePoint = Vector3.zero;
	

	public override void InitNpc(uint id,NpcTemplate template, ECAMP camp)
	{
		base.InitNpc (id,template,camp);
        m_animIdleName = "dijing_Idle";
        m_animSpecialName = "dijing_Special";
        m_skillPointTran = SkillReleasePoint();

		m_npcAnimationEvent = transform.GetComponentInChildren<NpcAnimationEvent>();
		if(null != m_npcAnimationEvent)
		{
			m_npcAnimationEvent.GetAnimationNameAndTran(m_animSpecialName);
		}
	}
	
	public override void NpcReleaseSkill (bool isSelf)
	{
		// isSelf overwrites m_isSelf here, so the later ReleaseSkill callback and InCombat both
		// follow the side of the last call. When isSelf is false, no animation plays.
		m_isSelf = isSelf;
		if(m_isSelf)
		{
            m_anim.CrossFade(m_animSpecialName,0.1f);
			if(null != m_npcAnimationEvent)
			{
				m_npcAnimationEvent.IsPlayAnimation = true;
				m_npcAnimationEvent.NpcAttackAnimationStart = ReleaseSkill;
			}
		}
	}
	
	public void ReleaseSkill()
	{
		if(null == m_skillPointTran)
		{
			return;
		}
		Vector3 targetPos = m_skillPointTran.position;  
		Vector3 stonePoint = Vector3.zero;
		if(m_isSelf)
		{
			stonePoint = RandomLoadingPoint();
			m_npcSkill.ReleaseSkill(targetPos,stonePoint,ECAMP.ECAMP_BLUE);
			PlayAttackSound();
		}
	}

	public void OtherReleasePoint(Vector3 point)
	{
		m_synStonePoint = point;
		m_anim.CrossFade (m_animSpecialName,0.1f);
		
		if(null != m_npcAnimationEvent)
		{
			m_npcAnimationEvent.IsPlayAnimation = true;
			m_npcAnimationEvent.NpcAttackAnimationStart = OtherReleaseSkill;
		}
	}
	
	public void OtherReleaseSkill()
	{
		if(null == m_skillPointTran)
		{
			return;
		}
		Vector3 targetPos = m_skillPointTran.position;
		m_npcSkill.ReleaseSkill(targetPos,m_synStonePoint,ECAMP.ECAMP_RED);
		PlayAttackSound();
	}


	
	protected override void Arounded ()
	{
		base.Arounded();
	}
	
	protected override void InCombat ()
	{
		LookAtTarget();
		if(m_isSelf && m_npcSkill != null)
		{
			if(m_skillCD <= 0)
			{
				if(m_npcSkill.IsEnterReleaseDistance(this,m_targetPos))
				{
					((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);
					m_skillCD = m_npcSkill.SkillCD;
				}
			}
			else
			{
				m_skillCD -= Time.deltaTime;
			}
		}
	}
	
	protected override void AnimationLoop ()
	{
        if (!m_anim.IsPlaying(m_animSpecialName) && !IsInvoking("PlayIdle"))
        {
            // IsInvoking keeps at most one PlayIdle pending. With int arguments, Random.Range
            // returns a delay of 2 to 7 seconds.
            Invoke("PlayIdle", UnityEngine.Random.Range(2, 8));
        }
	}
	
	protected Vector3 RandomLoadingPoint()
	{
		Vector3 centerPos = FighterManager.CurrFighter.OtherCtl.transform.position;
		// Integer Random.Range gives a radius of 3 to 7. For example, radius 5 and circle point
		// (0.4, -0.2) put the stone at offset (2, 0, -1) from OtherCtl.
		float renge = UnityEngine.Random.Range(3,8);
		Vector2 point = UnityEngine.Random.insideUnitCircle * renge;
		Vector3 offset = new Vector3(point.x,0,point.y); 
		
		return centerPos + offset;
	}
	
	protected void LookAtTarget()
	{
		m_targetPos = m_opponentPet.transform.position;
		
		float x = UnityEngine.Mathf.Lerp(transform.position.x,m_targetPos.x,Time.deltaTime);
		float z = UnityEngine.Mathf.Lerp(transform.position.z,m_targetPos.z,Time.deltaTime);
		
		Vector3 targeltPos = new Vector3(x,transform.position.y,z);
		transform.LookAt(targeltPos);
	}
}
