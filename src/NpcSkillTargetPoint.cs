/*
 * Thrown-stone skill. Base Loop starts one effect per frame up to ReleaseCount. Each effect gets a
 * Stone component, is registered like other effects, and is initialised with a new id, the target
 * point and FlySpeed.
 */
using UnityEngine;
using System.Collections;
using DevelopEngine;

/*针对目标计算*/
public class NpcSkillTargetPoint : NpcSkillBase
{
  private float m_distanceToTarget;

  protected float m_gravity = 9.8f;

  /// <summary>
  /// Static, so the ids come from one counter shared by all instances of this skill.
  /// </summary>
  public static uint StoneID = 1;

  public NpcSkillTargetPoint(uint npcUid, int templateId)
    : base(npcUid, templateId)
  {}

  protected override IEnumerator AddSkillEffects()
  {
    GameObject effect = GetSkillEffect();
    if (effect == null)
    {
      yield break;
    }

    m_skillEffect = effect.AddComponent<Stone>();
    if (m_skillEffect != null)
    {
      m_skillEffect.InitSkillEffect(this, m_npcUid, m_skillEffectId, m_camp);

      m_skillEffect.DestoryEffect(effect, m_npcSkillTemplate.SkillContinueTime);
    }

    m_skillEffects.Add(m_skillEffectId++, m_skillEffect);

    NpcBase npc = ((GameFighter)FighterManager.CurrFighter).CurrNpcManager.GetNpc(m_npcUid);
    if (npc == null)
    {
      Debug.LogError("Get npc is error !!! the Uid is" + m_npcUid);
      yield return null;
    }

    ((Stone)m_skillEffect).InitStone(StoneID++, m_targetPoint, m_flySpeed);

    yield return null;
  }

  protected override void SkillEffectAttack()
  {}
}
