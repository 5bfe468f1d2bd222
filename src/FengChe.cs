/*
 * Once taken, spins its child Spin at 0.2 rotations per second on x and, for the local side only,
 * shows its skill effect.
 */
using UnityEngine;

/// <summary>
/// 风车
/// </summary>
public class FengChe : NpcBuilding {
	
	protected override void Arounded ()
	{
		base.Arounded ();
		
		m_rotationVelocity = new Vector3(0.2f,0,0);
		m_anim.StartAnimation(m_rotationVelocity);
		
		if(m_isSelf)
		{
			AddSkillEffect();
			ShowSkillEffect(true);
		}
	}
	
	protected override void InCombat ()
	{
		base.InCombat ();
	}
}
