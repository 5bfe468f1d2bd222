/*
 * Skill that strikes several random spots. On release the host client picks ReleaseCount points
 * within AreaRadius of the release point and sends them in a Msg_c2s_s2c_MultilPoints message.
 * Base Loop then starts one MultiPointEffect per frame, placed at the matching entry of
 * TargetPoints and facing back toward the release point. A client that is not host spawns nothing
 * unless TargetPoints is filled from outside the class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MsgDefine;
using DevelopEngine;

public class NpcSkillMultiPointAttack : NpcSkillBase
{
  public List<Vector3> TargetPoints = new List<Vector3>();

  public NpcSkillMultiPointAttack(uint npcUid, int templateId)
    : base(npcUid, templateId)
  {}

  public override void ReleaseSkill(Vector3 releasePoint, Vector3 targetPoint, ECAMP camp)
  {
    base.ReleaseSkill(releasePoint, targetPoint, camp);
    if (((GameFighter)FighterManager.CurrFighter).IsSelfHost)
    {
      //random out point
      for (int index = 0; index < m_npcSkillTemplate.ReleaseCount; index++)
      {
        Vector3 point = RandomOnePoint(m_releasePoint, m_npcSkillTemplate.AreaRadius);
        // Points are appended, and only StopReleaseSkill empties the list.
        TargetPoints.Add(point);
      }

      if (TargetPoints.Count > 0)
      {
        Msg_c2s_s2c_MultilPoints msg = new Msg_c2s_s2c_MultilPoints();
        msg.npcid = m_npcUid;

        for (int index = 0; index < TargetPoints.Count; index++)
        {
          MsgVector3 msgVector3 = GameGlobal.Vector3ToMsgVector3(TargetPoints[index]);
          msg.points.Add(msgVector3);
        }

        Development.Network.MsgSn writer = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
        msg.Sn(writer);
        // Serializes into the shared small-message writer, then sends its buffer with the computed
        // length.
        MonoSingleton<MsgLoop>.Instance.Send(writer.GetMsg(), writer.CalcLen());
      }
    }
  }

  protected override IEnumerator AddSkillEffects()
  {
    if (TargetPoints.Count == 0)
    {
      yield break;
    }

    GameObject effect = GetSkillEffect();
    if (effect != null)
    {
      m_skillEffect = effect.AddComponent<MultiPointEffect>();
      if (m_skillEffect != null)
      {
        m_skillEffect.InitSkillEffect(this, m_npcUid, m_skillEffectId, m_camp);

        m_skillEffect.DestoryEffect(effect, m_npcSkillTemplate.SkillContinueTime);
      }

      m_skillEffects.Add(m_skillEffectId++, m_skillEffect);

      // StartCoroutine runs this body up to its first yield before base Loop increments the index,
      // so the first effect takes point 0.
      if (m_everyReleaseIndex < TargetPoints.Count)
      {
        m_targetPoint = TargetPoints[m_everyReleaseIndex];
        effect.transform.position = m_targetPoint;
        // Looks at the release point at the effect's own height, so it only turns about the
        // vertical axis.
        effect.transform.LookAt(new Vector3(m_releasePoint.x, effect.transform.position.y, m_releasePoint.z));
      }
    }

    yield return null;
  }

  public override void StopReleaseSkill()
  {
    base.StopReleaseSkill();
    TargetPoints.Clear();
  }

  /// <summary>
  /// frame operation
  /// </summary>
  public override void Loop()
  {
    base.Loop();
  }

  protected override void SkillEffectAttack()
  {}

  //在若定点上随机生成一个点
  private Vector3 RandomOnePoint(Vector3 point, float radius)
  {
    // Picks a uniform point in a disc on XZ at the centre's height; radius 5 gives spots up to 5
    // units away.
    Vector2 randomV2 = Random.insideUnitCircle * radius;
    Vector3 randomPoint = new Vector3(randomV2.x, 0, randomV2.y) + point;
    return randomPoint;
  }
}
