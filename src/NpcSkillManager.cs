using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// manager currNpc owner all skill
/// </summary>

/*技能管理器*/
public class NpcSkillManager
{
  private List<NpcSkillBase> m_npcSkillList = new List<NpcSkillBase>();

  private void Start()
  {}

  private void Update()
  {}
}
