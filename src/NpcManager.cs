/*
 * Registry of NPCs keyed by uint uid, with one general dictionary plus separate dictionaries for
 * animals, buildings, items and magic. Each Add method uses Dictionary.Add, so registering an id
 * twice in the same dictionary throws ArgumentException. Each Get method returns null for an
 * unknown id instead of throwing.
 */
using UnityEngine;
using System.Collections.Generic;
using DevelopEngine;

public class  NpcManager
{
  private Dictionary<uint, NpcBase> m_npcManagerDic = new Dictionary<uint, NpcBase>();

  private Dictionary<uint, NpcBase> m_myHoldNpc = new Dictionary<uint, NpcBase>();

  private Dictionary<uint ,NpcAnimal> m_npcAnimalDic = new Dictionary<uint,NpcAnimal>();

  private Dictionary<uint,NpcBuilding> m_npcBuildingDic = new Dictionary<uint,NpcBuilding>();

  private Dictionary<uint,NpcItem> m_npcItemDic = new Dictionary<uint,NpcItem>();

  private Dictionary<uint,NpcMagic> m_npcMagic = new Dictionary<uint,NpcMagic>();

  /// <summary>
  /// Returns the live dictionary, not a copy, so callers can add or remove entries directly.
  /// </summary>
  public Dictionary<uint, NpcBase> NpcManagerDic { get { return m_npcManagerDic; } }

  public void AddNpcManagerDic(uint id, NpcBase npc)
  {
    // Registering here does not add the NPC to the kind-specific dictionaries; those need their
    // own Add call.
    m_npcManagerDic.Add(id, npc);
  }

  public NpcBase GetNpc(uint id)
  {
    if (m_npcManagerDic.ContainsKey(id))
    {
      return m_npcManagerDic[id];
    }

    return null;
  }

  public NpcBase GetMyNpc(uint id)
  {
    if (m_myHoldNpc.ContainsKey(id))
    {
      return m_myHoldNpc[id];
    }

    return null;
  }

  public void AddNpcAnimalDic(uint id, NpcAnimal animal)
  {
    m_npcAnimalDic.Add(id, animal);
  }

  public void AddNpcBuildingDic(uint id, NpcBuilding building)
  {
    m_npcBuildingDic.Add(id, building);
  }

  public void AddNpcItemDic(uint id, NpcItem item)
  {
    m_npcItemDic.Add(id, item);
  }

  public void AddNpcMagic(uint id, NpcMagic magic)
  {
    m_npcMagic.Add(id, magic);
  }

  public NpcAnimal GetNpcAnimal(uint id)
  {
    if (m_npcAnimalDic.ContainsKey(id))
    {
      return m_npcAnimalDic[id];
    }

    return null;
  }

  public NpcBuilding GetNpcBuilding(uint id)
  {
    if (m_npcBuildingDic.ContainsKey(id))
    {
      return m_npcBuildingDic[id];
    }

    return null;
  }

  public NpcItem GetNpcItem(uint id)
  {
    if (m_npcItemDic.ContainsKey(id))
    {
      return m_npcItemDic[id];
    }

    return null;
  }

  public NpcMagic GetNpcMagic(uint id)
  {
    if (m_npcMagic.ContainsKey(id))
    {
      return m_npcMagic[id];
    }

    return null;
  }
}
