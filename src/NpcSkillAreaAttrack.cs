/*
 * Area skill. Release spawns one effect with a RangeDetection at the target point, and Loop counts
 * SkillContinueTime down before unregistering the effect and stopping. While an enemy is detected
 * within AreaRadius, the skill reports a hit through ClientAddSkillEffect and repeats it at the
 * interval taken from EffectContinueTimes.
 */
using UnityEngine;
using System.Collections;
using DevelopEngine;

public class NpcSkillAreaAttrack : NpcSkillBase
{
  private RangeDetection m_rangeDection;

  private float m_continueTime;

  private bool m_isAddSkillEffect;

  public NpcSkillAreaAttrack(uint npcUid, int templateId)
    : base(npcUid, templateId)
  {}

  public override void ReleaseSkill(Vector3 releasePoint, Vector3 targetPoint, ECAMP camp)
  {
    base.ReleaseSkill(releasePoint, targetPoint, camp);

    MainGame.Instance.StartCoroutine(AddSkillEffects());

    m_isAddSkillEffect = true;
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

      m_rangeDection = effect.AddComponent<RangeDetection>();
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
        if (m_skillEffect != null)
        {
          RemoveOneEffect(m_skillEffect.EffectId);
        }

        StopReleaseSkill();
      }
    }

    if (m_skillEffects.Count > 0)
    {
      SkillEffectAttack();
    }
  }

  protected override void SkillEffectAttack()
  {
    if (!m_isAddSkillEffect)
    {
      return;
    }

    // The receiving camp is the opposite one: BLUE attacks GREEN, and any other camp attacks BLUE.
    ECAMP recvCamp = m_camp == ECAMP.ECAMP_BLUE ? ECAMP.ECAMP_GREEN : ECAMP.ECAMP_BLUE;
    if (m_rangeDection != null && m_rangeDection.IsTargetDetected(360, m_arearadius, recvCamp))
    {
      if (m_continueTime <= 0.0f)
      {
        ((GameFighter)FighterManager.CurrFighter).ClientAddSkillEffect(m_npcUid);
        // The interval is the first comma-separated value, parsed with invariant culture; "1.5,3"
        // gives a hit every 1.5 seconds while a target stays in range.
        m_continueTime = float.Parse(m_npcSkillTemplate.EffectContinueTimes.Split(',')[0], System.Globalization.CultureInfo.InvariantCulture);

        // A zero interval allows a single hit per release, because ReleaseSkill is the only place
        // that sets m_isAddSkillEffect back to true.
        if (m_continueTime == 0f)
        {
          m_isAddSkillEffect = false;
        }
      }
      else
      {
        m_continueTime -= Time.deltaTime;
      }
    }
    else
    {
      // Leaving the range resets the timer, so the next detected target is hit at once.
      m_continueTime = 0f;
    }
  }
}
