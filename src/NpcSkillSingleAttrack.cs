/*
 * Effect attached to the casting NPC. Base Loop starts one per frame up to ReleaseCount. Each gets
 * a SkillEffect that is handed to DestoryEffect with a fixed 3 instead of the template duration,
 * and is parented to the NPC's skill release point or, lacking one, to the NPC itself.
 */
using UnityEngine;
using System.Collections;
using MsgDefine;
using DevelopEngine;

public class NpcSkillSingleAttrack : NpcSkillBase
{
	public NpcSkillSingleAttrack(uint npcUid, int templateId)
		: base(npcUid, templateId)
	{}

  public override void ReleaseSkill(Vector3 releasePoint, Vector3 targetPoint, ECAMP camp)
	{
		base.ReleaseSkill(releasePoint, targetPoint, camp);
	}

	protected override IEnumerator AddSkillEffects()
	{
		GameObject effect = GetSkillEffect();
		if (effect == null)
		{
			yield break;

		}

		m_skillEffect = effect.AddComponent<SkillEffect>();
		if (m_skillEffect != null)
		{
			m_skillEffect.InitSkillEffect(this, m_npcUid, m_skillEffectId, m_camp);
			m_skillEffect.DestoryEffect(effect, 3);
		}

		m_skillEffects.Add(m_skillEffectId++,m_skillEffect);

		m_npc = ((GameFighter)FighterManager.CurrFighter).CurrNpcManager.GetNpc(m_npcUid);

		Transform tra = m_npc.SkillReleasePoint();
		if (tra!=null)
		{
			effect.transform.parent = tra;
			effect.transform.localPosition = Vector3.zero;
		}
		else
		{
			effect.transform.parent = m_npc.transform;
			// Here m_targetPoint serves as a local offset from the NPC, not a world position.
			effect.transform.localPosition = m_targetPoint;
		}

		// Zeroed local rotation and unit scale make the effect follow its parent's orientation and
		// size.
		effect.transform.localEulerAngles = Vector3.zero;
		effect.transform.localScale = new Vector3(1, 1, 1);

		yield return null;
	}
}
