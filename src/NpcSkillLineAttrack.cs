/*
 * Projectile-volley skill. Base Loop starts one effect per frame up to ReleaseCount, each using
 * the prefab's own SkillEffect. Each effect is aimed by CalcSendDirection across ReleaseAngle and
 * set to ignore collisions with the owner NPC's collider. Every Loop then moves all registered
 * effects forward at FlySpeed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DevelopEngine;

public class NpcSkillLineAttrack : NpcSkillBase
{
  private int m_angleIndex;

  private float m_deltaTime;

  //壁咚额外加的角度
  private float m_angleOffset = 15f;

  private float m_releaseTimes = 0;

  public NpcSkillLineAttrack(uint npcUid, int templateId)
    : base(npcUid, templateId)
  {
    m_angleOffset = 15f;
    m_releaseTimes = 0;
  }

  public override void ReleaseSkill(Vector3 releasePoint, Vector3 targetPoint, ECAMP camp)
  {
    base.ReleaseSkill(releasePoint,targetPoint,camp);
    m_angleIndex = 0;
    // Never reset, so the extra 15-degree turn of full-circle volleys grows with each release.
    m_releaseTimes++;
  }

  protected override IEnumerator AddSkillEffects()
  {
    GameObject effect = GetSkillEffect();
    if (effect == null)
    {
      yield break;
    }

    // Uses the SkillEffect already on the prefab instead of adding one.
    m_skillEffect = effect.GetComponent<SkillEffect>();
    if (m_skillEffect != null)
    {
      m_skillEffect.InitSkillEffect(this, m_npcUid, m_skillEffectId, m_camp);

      m_skillEffect.DestoryEffect(effect, m_npcSkillTemplate.SkillContinueTime);
    }

    effect.transform.LookAt(CalcSendDirection());
    NpcBase npc = ((GameFighter)FighterManager.CurrFighter).CurrNpcManager.GetNpc(m_npcUid);
    if (npc != null)
    {
      //fix the problem of the effect collide with the release effect
      Collider coll = npc.GetComponentInChildren<Collider>();
      if ( coll != null && effect.collider != null)
      {
        Physics.IgnoreCollision(effect.collider, coll);
      }
    }

    m_skillEffects.Add(m_skillEffectId++, m_skillEffect);

    yield return null;
  }

  public override void Loop()
  {
    base.Loop();

    if (m_skillEffects.Count > 0)
    {
      SkillEffectAttack();
    }
  }

  private Vector3 CalcSendDirection()
  {
    if (m_releaseCount==1)
    {
      return m_targetPoint;
    }

    float radins = 0;
    Vector3 targetPos = Vector3.zero;

    if (m_releaseAngle != 0)
    {
      if (m_releaseAngle == 360)
      {
        // For a full circle, 360 / 4 shots gives 0, 90, 180 and 270 degrees, plus 15 degrees per
        // release so far; the second release adds 30 degrees.
        radins = m_releaseAngle / m_releaseCount * Mathf.Deg2Rad * m_angleIndex++;
        radins += m_angleOffset * m_releaseTimes * Mathf.Deg2Rad;

        if (radins >= 2 * Mathf.PI)
        {
          radins %= 2 * Mathf.PI;
        }
      }
      else
      {
        // Spreads the shots over an arc centred on the target direction: angle 60 with 3 shots
        // gives -30, 0 and 30 degrees.
        radins = (-m_releaseAngle / 2 + m_releaseAngle / (m_releaseCount - 1) * m_angleIndex++) * Mathf.Deg2Rad; //开始角度
      }

      Vector2 releaseVec = new Vector2(m_targetPoint.x - m_releasePoint.x, m_targetPoint.z - m_releasePoint.z);

      // Rotates the release-to-target XZ vector by radins with the standard 2D rotation, keeping
      // its length.
      Vector2 angleVec = new Vector2(releaseVec.x * Mathf.Cos(radins) - releaseVec.y * Mathf.Sin(radins),
        releaseVec.x * Mathf.Sin(radins) + releaseVec.y * Mathf.Cos(radins));

      targetPos = angleVec + new Vector2(m_releasePoint.x, m_releasePoint.z);
    }
    else
    {
      // With no angle the target's XZ position is used directly.
      targetPos = new Vector2(m_targetPoint.x, m_targetPoint.z);
    }

    // Using the release point's height keeps LookAt turning the effect only horizontally.
    Vector3 newTarget = new Vector3(targetPos.x, m_releasePoint.y, targetPos.y);

    return newTarget;
  }

  protected override void SkillEffectAttack()
  {
    foreach (KeyValuePair<int, SkillEffect> item in m_skillEffects)
    {
      // Translate works in local space, so each effect travels along the facing set by LookAt.
      item.Value.transform.Translate(Vector3.forward * m_flySpeed * Time.deltaTime);
    }
  }
}
