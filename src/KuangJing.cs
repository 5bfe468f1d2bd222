/*
 * Once taken, runs the base capture steps, then spins its child Spin at 0.2 rotations per second
 * around y.
 */
using UnityEngine;

/// <summary>
/// 采矿镐
/// </summary>
public class KuangJing : NpcBuilding {
	
	protected override void Arounded ()
	{
		base.Arounded ();
		
		m_rotationVelocity = new Vector3(0,0.2f,0);
		m_anim.StartAnimation(m_rotationVelocity);
	}
	
	protected override void InCombat ()
	{
		base.InCombat ();
	}
}
