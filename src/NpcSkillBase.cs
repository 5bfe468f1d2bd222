/*
 * Base for NPC skills. The constructor loads a SkillTemplate by id and copies its numbers into
 * fields, and ReleaseSkill arms one release. Loop, called each frame, starts the AddSkillEffects
 * coroutine once per frame until m_releaseCount effects have been started. Subclasses override
 * AddSkillEffects to build an instance with GetSkillEffect and register it in m_skillEffects, and
 * effects unregister through RemoveOneEffect. Subclasses that move or check their effects override
 * SkillEffectAttack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DevelopEngine;

/// <summary>
/// package npc skill
/// </summary>

/*npc技能基类*/
public class NpcSkillBase
{
  protected uint m_npcUid;

  protected int m_templateId;

  protected SkillTemplate m_npcSkillTemplate;

  protected float m_CD;//攻击速度

  protected float m_releaseDistance;//攻击范围

  protected float m_arearadius;//区域半径

  protected float m_skillContunieTime;//技能持续时间

  protected float m_releaseCount;//次数

  protected float m_flySpeed;//飞行速度

  protected float m_releaseAngle;//攻击角度

  protected SkillEffect m_skillEffect;

  protected string m_skillEffectName = string.Empty;

  protected string m_skillBuffIds = string.Empty;

  protected Dictionary<int, SkillEffect> m_skillEffects = new Dictionary<int, SkillEffect>();

  /// <summary>
  /// Effect ids start at 1000 and are only ever incremented, so each effect of one skill instance
  /// gets a distinct key.
  /// </summary>
  protected int m_skillEffectId = 1000;

  protected bool m_isReleaseSkill;

  /// <summary>
  /// Counts the effects started in the current release; ReleaseSkill resets it and Loop compares it
  /// with m_releaseCount.
  /// </summary>
  protected int m_everyReleaseIndex;//每次释放技能的随机值

  protected NpcBase m_npc;

  protected Vector3 m_releasePoint = Vector3.zero;

  protected Vector3 m_targetPoint = Vector3.zero;

  protected ECAMP m_camp = ECAMP.ECAMP_GREEN;

  private bool m_isValid = true;

  public NpcSkillBase(uint npcUid, int templateId)
  {
    m_npcUid = npcUid;
    // On a missing template the constructor logs and returns, leaving every copied field at its
    // default.
    m_npcSkillTemplate = GameTables.npcSkillTable.Get(templateId);
    if (m_npcSkillTemplate == null)
    {
      Debug.LogError("SkillTemplate is null!!!!  " + templateId);
      return;
    }

    m_CD = m_npcSkillTemplate.CD;
    m_releaseDistance = m_npcSkillTemplate.ReleaseDistance;
    m_arearadius = m_npcSkillTemplate.AreaRadius;
    m_skillContunieTime = m_npcSkillTemplate.SkillContinueTime;
    m_releaseCount = m_npcSkillTemplate.ReleaseCount;
    m_releaseAngle = m_npcSkillTemplate.ReleaseAngle;
    m_flySpeed = m_npcSkillTemplate.FlySpeed;
    m_skillEffectName = m_npcSkillTemplate.SkillEffectName;
    m_isValid = true;
  }

  public bool IsValid
  {
    get { return m_isValid; }
    set { m_isValid = value; }
  }

  public float SkillCD { get { return m_CD; } }

  public float ReleaseDistance { get { return m_releaseDistance; } }

  public SkillTemplate NpcSkillTemplate { get { return m_npcSkillTemplate; } }

  public virtual void ReleaseSkill(Vector3 releasePoint, Vector3 targetPoint, ECAMP camp)
  {
    // Restores the duration, which some subclasses count down to zero in Loop.
    m_skillContunieTime = m_npcSkillTemplate.SkillContinueTime;
    m_isReleaseSkill = true;
    m_releasePoint = releasePoint;
    m_targetPoint = targetPoint;
    m_camp = camp;
    m_everyReleaseIndex = 0;
  }

  public virtual bool IsEnterReleaseDistance(NpcBase npc, Vector3 target)
  {
    // Also stores the NPC in m_npc as a side effect.
    m_npc = npc;
    if (Vector3.Distance(m_npc.transform.position, target) <= m_releaseDistance)
    {
      return true;
    }

    return false;
  }

  public virtual void StopReleaseSkill()
  {
    m_isReleaseSkill = false;
  }

  public virtual void RemoveOneEffect(int id)
  {
    if (m_skillEffects.ContainsKey(id))
    {
      m_skillEffects.Remove(id);
    }
  }

  public virtual void RemoveAllEffect()
  {
    m_skillEffects.Clear();
  }

  public virtual SkillEffect GetSkillEffect(int id)
  {
    if (m_skillEffects.ContainsKey(id))
    {
      return m_skillEffects[id];
    }

    return null;
  }

  /// <summary>
  /// correction cd
  /// </summary>
  public void CorrectionCD(float cd)
  {
    m_CD = cd;
  }

  //send release skill msg
  public virtual void SendReleaseSkillMsg()
  {}

  public virtual void Loop()
  {
    if (m_isReleaseSkill)
    {
      // With ReleaseCount 3, effects start on three consecutive Loop calls and the fourth call
      // stops the release.
      if (m_everyReleaseIndex < m_releaseCount)
      {
        DevelopEngine.MonoSingleton<MainGame>.Instance.StartCoroutine(
          AddSkillEffects());

        m_everyReleaseIndex++;
      }
      else
      {
        StopReleaseSkill();
      }
    }
  }

  protected virtual IEnumerator AddSkillEffects()
  {
    yield return null;
  }

  protected GameObject GetSkillEffect()
  {
    GameObject skillEffect = null;

    // Blue camp uses SkillEffectName and any other camp uses OtherSkillEffectName; the string
    // "none" means no effect, giving null.
    if (m_camp == ECAMP.ECAMP_BLUE)
    {
      if (m_skillEffectName != "none")
      {
        skillEffect = ResouceManager.Instance.
          GetPrefab("Skill/" + m_skillEffectName);
      }
    }
    else
    {
      if (m_npcSkillTemplate.OtherSkillEffectName != "none")
      {
        skillEffect = ResouceManager.Instance.
          GetPrefab("Skill/" + m_npcSkillTemplate.OtherSkillEffectName);
      }
    }

    if (skillEffect == null)
    {
      return null;
    }

    skillEffect = Object.Instantiate(skillEffect) as GameObject;
    // The instance is named after SkillEffectName even when the other camp's prefab was loaded.
    skillEffect.name = m_skillEffectName;
    skillEffect.transform.position = m_releasePoint;

    return skillEffect;
  }

  protected virtual void SkillEffectAttack()
  {}
}
