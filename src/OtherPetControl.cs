using UnityEngine;
using DevelopEngine;
using System.Collections.Generic;

/// <summary>
/// Controller of the opponent's pet, moved by the server or, in a native fight, by a script or AI.
/// MoveToTargetPoint walks it straight to a point on the ground and then calls OnTargetCallBack.
/// Its open line (begun by NewLine with both ends at the pet) follows the pet, whatever moves it.
/// </summary>
public class OtherPetControl : PetControlBase
{
	public delegate void OnTargetDelegate();

	public OnTargetDelegate OnTargetCallBack;

	public CreateOtherPet PetInfo { get; private set; }

	protected bool m_isMoveToTarget;
	protected Vector3 m_target;

	/// <summary>
	/// HP is left to the caller, which sets it before or after.
	/// </summary>
	public void InitInfo(CreateOtherPet pet)
	{
		PetInfo = pet;
		m_camp = ECAMP.ECAMP_RED;
		m_currMp = pet.PetAttr.mp;
		m_currMpspeed = pet.PetAttr.mpSpeed;
		m_currPower = pet.PetAttr.CurrPower;
		m_currSpeed = pet.PetAttr.moveSpeed;
	}

	/// <summary>
	/// A speed of 0 keeps the pet waiting until the next call. Arrival is reported from the next
	/// frame's move, never from inside this call.
	/// </summary>
	public void MoveToTargetPoint(Vector3 target, float speed)
	{
		m_target = new Vector3(target.x, transform.position.y, target.z);
		m_currSpeed = speed;
		m_isMoveToTarget = true;
		Vector3 dir = m_target - transform.position;
		dir.y = 0f;
		if (dir.sqrMagnitude > 0f)
		{
			m_dir = dir.normalized;
		}
		if (m_state != PLAYERSTATE.PLAYERSTATE_WALK && m_animation != null)
		{
			m_animation.PlayMove(m_currSpeed);
		}
		m_state = PLAYERSTATE.PLAYERSTATE_WALK;
	}

	public List<RenderLine> GetAllLines()
	{
		return m_currLines;
	}

	public override void Move()
	{
		if (!m_isMoveToTarget)
		{
			return;
		}
		float step = m_currSpeed * Time.deltaTime;
		Vector3 pos = transform.position;
		Vector3 toTarget = m_target - pos;
		toTarget.y = 0f;
		if (toTarget.magnitude <= step || toTarget.sqrMagnitude <= Line.FLOAT_OFFSET * Line.FLOAT_OFFSET)
		{
			transform.position = m_target;
			FollowLine();
			m_isMoveToTarget = false;
			StopMove();
			if (OnTargetCallBack != null)
			{
				OnTargetCallBack();
			}
			return;
		}
		if (step > 0f)
		{
			transform.position = pos + toTarget.normalized * step;
		}
	}

	/// <summary>
	/// Keeps the open segment's end on the pet, snapped to the segment's axis.
	/// </summary>
	protected void FollowLine()
	{
		if (m_currLine != null && m_currLines.Count > 0)
		{
			m_currLine.ModifyLine(transform.position);
		}
	}

	void LateUpdate()
	{
		FollowLine();
	}
}
