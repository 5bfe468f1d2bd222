/*
 * Keeps one NPC skill object per NPC uid and runs them from Unity's Update. CreateNpcSkill reads
 * the skill template, picks the skill class from its SkillType and stores the result, while
 * AddSkill and GetNpcSkill register and look up skills directly. Each frame, Update calls Loop on
 * every valid skill and drops invalid ones once enumeration ends.
 */
using System.Collections.Generic;
using MsgDefine;
using Development.Network;
using DevelopEngine;

/// <summary>
/// 使用敌人技能方式的集合（每隔几秒使用一种技能方式）
/// </summary>
public class NpcSkills : MonoSingleton<NpcSkills>
{
    /// <summary>
    /// Holds the most recently created skill between calls to CreateNpcSkill.
    /// </summary>
    private NpcSkillBase m_npcSkill = null;
    
    private Dictionary<uint, NpcSkillBase> m_npcSkillDic = new Dictionary<uint,NpcSkillBase>();
    /// <summary>
    /// Reused across frames to collect the uids of invalid skills; it is cleared after each removal
    /// pass.
    /// </summary>
    private List<uint> m_removeList = new List<uint>();
    
    /// <summary>
    /// 创建敌人技能方式
    /// </summary>
    public void CreateNpcSkill(uint npcUid, int templateId)
    {
        // An unknown template id logs an error and creates nothing.
        SkillTemplate template = GameTables.npcSkillTable.Get(templateId);
        if (template == null)
        {
            UnityEngine.Debug.LogError("npcSKillTable is error in CreateNpcSkill");
            return;
        }

        switch ((ESkillType)template.SkillType)
        {
            case ESkillType.ESkillType_Area_Attrack:            //范围性技能
                m_npcSkill = new NpcSkillAreaAttrack(npcUid, templateId);
                break;
            case ESkillType.ESkillType_Line_Attrack:            //直线条技能
                m_npcSkill = new NpcSkillLineAttrack(npcUid, templateId);
                break;
            case ESkillType.ESkillType_Single_Attrack:          //单体伤害技能
                m_npcSkill = new NpcSkillSingleAttrack(npcUid, templateId);
                break;
            case ESkillType.ESkillType_Target_Point:            //目标点
                m_npcSkill = new NpcSkillTargetPoint(npcUid, templateId);
                break;
            case ESkillType.ESkillType_Track_Attack:            //追踪类型
			    m_npcSkill = new NpcSkillTrackAttack(npcUid, templateId);
			    break;
            case ESkillType.ESkillType_Obstacle:                //障碍物类型
                m_npcSkill = new NpcSkillObstacle(npcUid, templateId);
                break;
            case ESkillType.ESkillType_MultiPoint_Skill:            //多点技
                m_npcSkill = new NpcSkillMultiPointAttack(npcUid, templateId);          
                break;
            default:
                break;

        }

        if (m_npcSkill != null)
        {
            // Dictionary.Add throws ArgumentException when npcUid already has a skill; AddSkill
            // below skips such uids instead.
            m_npcSkillDic.Add(npcUid, m_npcSkill);
        }
    }

    public void AddSkill(uint npcUid,NpcSkillBase npcSkill)
    {
        // A second skill for an existing uid is ignored, and the first one is kept.
        if (!m_npcSkillDic.ContainsKey(npcUid))
        {
            m_npcSkillDic.Add(npcUid, npcSkill);
        }
    }

    public NpcSkillBase GetNpcSkill(uint npcUid)
    {
        // An unknown uid yields null.
        if (m_npcSkillDic.ContainsKey(npcUid))
        {
            return m_npcSkillDic[npcUid];
        }

        return null;
    }

    void Start()
    {

    }
       
    void Update()
    {
        Dictionary<uint, NpcSkillBase>.Enumerator npcBaseValue = m_npcSkillDic.GetEnumerator();
        while (npcBaseValue.MoveNext())
        {
            KeyValuePair<uint, NpcSkillBase> keyValue = npcBaseValue.Current;

            if (keyValue.Value.IsValid)
            {
                keyValue.Value.Loop();
            }
            else
            {
                // Invalid skills are queued here and removed from the dictionary after the loop,
                // so the dictionary is never changed while it is being enumerated.
                m_removeList.Add(keyValue.Key);
            }
        }

        if (m_removeList.Count > 0)
        {
            for (int i = 0; i < m_removeList.Count; i++)
            {
                m_npcSkillDic.Remove(m_removeList[i]);
            }

            m_removeList.Clear();
        }
    }
}
