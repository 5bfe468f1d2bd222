/*
 * Holds every NPC spawned for the current level, keyed by unique id, and answers count and area
 * queries about them. CreateNpcManger builds the host object and binds the fighter. CreateNpcs,
 * run as a coroutine, reads the level's rows from the NPC table, spawns one green-camp NPC per
 * position and tallies it by type. The counting and area queries scan the dictionary, and Stop
 * pauses each NPC's loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// npc管理器
/// </summary>
public class Npc_Manager : MonoBehaviour
{
    private Fighter m_fighter;
    /// <summary>
    /// 主战斗场景战斗机
    /// </summary>
    public Fighter CurrFighter
    {
        get { return m_fighter; }
    }

    /// <summary>
    /// Keyed by Uid, which CreateNativeNpc takes from a static counter; Dictionary.Add throws if an
    /// id repeats.
    /// </summary>
    private Dictionary<uint, Npc_base> m_npcs = new Dictionary<uint, Npc_base>();

    /// <summary>
    /// These counters are set only at spawn time; nothing here changes them when an NPC changes
    /// camp or is hidden.
    /// </summary>
    private int m_animalCount = 0;
    private int m_buildingCount = 0;
    private int m_itemCount = 0;
    private int m_magicCount = 0;

    /// <summary>
    /// Returns the animal count only, not a total over all types.
    /// </summary>
    public int NpcTotalCount
    {
        get { return m_animalCount; }
    }

    public int BuildingTotalCount
    {
        get { return m_buildingCount; }
    }
    

    public int ItemTotalCount
    {
        get { return m_itemCount;}
    }

    public int MagicCount
    {
        get { return m_magicCount;}
    }

    /// <summary>
    /// 计算周围npc数量
    /// </summary>
    public int CalAroundNpcCount(ECAMP camp)
    {
        return GetAroundCount(camp, ENpcType.ENpcType_Animal);
    }

    /// <summary>
    /// 计算周围建筑数量
    /// </summary>
    public int CalAroundBuildingCount(ECAMP camp)
    {
        return GetAroundCount(camp,ENpcType.ENpcType_Builidng);
    }

    /// <summary>
    /// 计算周围魔法物数量
    /// </summary>
    public int CalAroundMagicCount(ECAMP camp)
    {
        return GetAroundCount(camp, ENpcType.ENpcType_Magic);
    }

    /// <summary>
    /// 计算周围道具数量
    /// </summary>
    public int CalAroundItemCount(ECAMP camp)
    {
        return GetAroundCount(camp, ENpcType.ENpcType_Item);
    }

    /// <summary>
    /// Counts NPCs of the given type currently in the given camp, so the result shifts as areas are
    /// claimed. For example, three animals with one claimed by blue give 1 for blue and 2 for
    /// green.
    /// </summary>
    private int GetAroundCount(ECAMP camp,ENpcType npcType)
    {
        int count = 0;
        foreach (KeyValuePair<uint, Npc_base> pair in m_npcs)
        {
            if (pair.Value.Camp == camp && pair.Value.Template.NpcType == (int)npcType)
            {
               count++;
            } 
        }

        return count;
    }

    public void Init(Fighter fighter)
    {
        m_fighter = fighter;
    }

    /// <summary>
    /// Returns only NPCs still in the green camp that lie inside the shape, and leaves out shared
    /// NPCs.
    /// </summary>
    public List<Npc_base> AroundNpcs(Shape shape)
    {
        List<Npc_base> vec = new List<Npc_base>();
        foreach (KeyValuePair<uint, Npc_base> pair in m_npcs)
        {
            if (pair.Value.Camp == ECAMP.ECAMP_GREEN && shape.IsInShape(pair.Value.transform.position) && pair.Value.Template.NpcType != (int)ENpcType.ENPCType_Share)
            {
                vec.Add(pair.Value);
            }
        }

        return vec;
    }

    public void Stop()
    {
        foreach (KeyValuePair<uint, Npc_base> pair in m_npcs)
        {
            pair.Value.SetPlay(false);
        }
    }

    /// <summary>
    /// Init runs here because CreateNpcs reads the fighter's level.
    /// </summary>
    public static Npc_Manager CreateNpcManger(Fighter fighter)
    {
        GameObject obj = new GameObject("npc_manger");
        Npc_Manager dis = obj.AddComponent<Npc_Manager>();
        dis.Init(fighter);

        return dis;
    }

    public IEnumerator CreateNpcs()
    {
        LevelNpcTable table = GameTables.levelNpcTable;
        if (table != null)
        {
            foreach (LevelNpcTemplate tem in table.Datas)
            {
                if (tem.LevelId == m_fighter.LevelTemp.ID)
                {
                    // Positions and directions are parallel lists. A row whose counts differ is
                    // logged and skipped whole; for example, three positions with two directions
                    // spawns nothing from that row.
                    List<Vector3> points = GameGlobal.StringToShape(tem.NpcPositions);
                    List<float> dirs = GameGlobal.StringToFloats(tem.NpcDir);
                    if (points.Count != dirs.Count)
                    {
                        Debug.LogError("level npc tempalte error id = " + tem.ID);
                        continue;
                    }
                    else
                    {
                        for (int i = 0; i < points.Count; ++i)
                        {
                            Npc_base tempNpc = Npc_base.CreateNativeNpc(tem.NpcId, points[i], dirs[i], tem.NpcSkillLevel, ECAMP.ECAMP_GREEN, this);
                            
                            // A failed spawn (missing template or prefab) is skipped and not
                            // counted.
                            if (tempNpc == null)
                            {
                                continue;
                            }

                            // Each NPC is stored before counting. Shared NPCs and types with no
                            // branch below are stored but not counted.
                            m_npcs.Add(tempNpc.Uid, tempNpc);

                            //计算不同种类的npc数量                            
                            if (tempNpc.Template.NpcType == (int)ENpcType.ENpcType_Animal)
                            {
                                m_animalCount++;
                            }
                            else if (tempNpc.Template.NpcType == (int)ENpcType.ENpcType_Builidng)
                            {
                                m_buildingCount++;
                            }
                            else if (tempNpc.Template.NpcType == (int)ENpcType.ENpcType_Item)
                            {
                                m_itemCount++;
                            }
                            else if (tempNpc.Template.NpcType == (int)ENpcType.ENpcType_Magic)
                            {
                                m_magicCount++;           
                            }
                            // Yields after each spawn, which spreads creation over frames; callers
                            // run this through StartCoroutine.
                            yield return null;
                        }
                    }
                }
            }
        }
        yield break;
    }
}
