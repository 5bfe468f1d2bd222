/*
 * Obstacle skill. Release spawns one effect immediately at the target point, turned to the yaw of
 * OtherCtl for blue camp and of MainCtl otherwise. Loop counts SkillContinueTime down, then
 * unregisters the effect and stops. It does not call base Loop, so ReleaseCount spawns no extra
 * effects.
 */
using UnityEngine;
using System.Collections;

using DevelopEngine;

/*障碍物*/
public class NpcSkillObstacle : NpcSkillBase
{
	public NpcSkillObstacle(uint npcUid, int templateId)
		: base(npcUid, templateId)
	{}

  public override void ReleaseSkill(Vector3 releasePoint, Vector3 targetPoint, ECAMP camp)
	{
		base.ReleaseSkill(releasePoint, targetPoint, camp);

		MainGame.Instance.StartCoroutine(AddSkillEffects());
	}

	protected override IEnumerator AddSkillEffects()
	{
		GameObject effect = GetSkillEffect();
		if (effect != null)
		{
			m_skillEffect = effect.AddComponent<SkillEffect>();
			if (m_skillEffect != null)
			{
				m_skillEffect.InitSkillEffect(this, m_npcUid, m_skillEffectId, m_camp);

				m_skillEffect.DestoryEffect(effect, m_npcSkillTemplate.SkillContinueTime);
			}

			m_skillEffects.Add(m_skillEffectId++, m_skillEffect);

			effect.transform.position = m_targetPoint;

			Transform targetObject = null;
			if (m_camp == ECAMP.ECAMP_BLUE)
			{
				targetObject = ((GameFighter)FighterManager.CurrFighter).OtherCtl.transform;
			}
			else
			{
				targetObject = ((GameFighter)FighterManager.CurrFighter).MainCtl.transform;
			}

			float angle = targetObject.eulerAngles.y;
			// Only the Y angle is copied; the effect keeps its own X and Z rotation.
			effect.transform.eulerAngles = new Vector3(effect.transform.eulerAngles.x, angle, effect.transform.eulerAngles.z);
		}

		yield return null;
	}

	public override void Loop()
	{
		if (m_isReleaseSkill)
		{
			if (m_skillContunieTime > 0)
			{
                m_skillContunieTime -= Time.deltaTime;
			}
			else
			{
				RemoveOneEffect(m_skillEffect.EffectId);
				StopReleaseSkill();
			}
		}
	}
}
