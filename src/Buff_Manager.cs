/*
 * Keeps one fighter's buffs that need per-frame ticking, hands out their ids and defers every
 * removal to a list. AddBuff builds a Buff_buff or Buff_Debuff from the template table, starts it,
 * and stores it only if its time type needs looping; Update then ticks each stored buff. Removals,
 * including those a buff requests on itself while ticking, are applied at the next flush, so the
 * dictionary is never changed while being enumerated.
 */
using UnityEngine;
using System.Collections.Generic;

public class Buff_Manager : MonoBehaviour
{
    private Fighter m_fighter;
    private Dictionary<uint, Buff_base> m_buffs = new Dictionary<uint, Buff_base>();
    private List<uint> m_removeList = new List<uint>();

    /// <summary>
    /// Ids start at 100 and grow by one per created buff, so 0 can mark a failed AddBuff.
    /// </summary>
    private uint m_id = 100;

    public Fighter CurrFighter
    {
        get
        {
            return m_fighter;
        }
    }

    public void Init(Fighter fighter)
    {
        m_fighter = fighter;
    }

    void Start()
    {

    }

    void Update()
    {
        // Removals queued since the last flush, including those made inside Loop, are applied
        // before enumerating.
        foreach(uint id in m_removeList)
        {
            m_buffs.Remove(id);
        }
        m_removeList.Clear();

        foreach(KeyValuePair<uint,Buff_base> pair in m_buffs)
        {
            pair.Value.Loop(Time.deltaTime);
        }
    }

    /// <summary>
    /// 获取Buff
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Buff_base GetBuff(uint id)
    {
        Buff_base buff = null;
        if (m_buffs.TryGetValue(id, out buff))
            return buff;

        return null;
    }

    /// <summary>
    /// 移除Buff数据
    /// </summary>
    /// <param name="id"></param>
    public void RemoveBuff(uint id)
    {
        // This only queues the id; the entry stays in m_buffs until the next flush in Update or
        // AddBuff. A repeated id is harmless because Dictionary.Remove ignores missing keys.
        m_removeList.Add(id);
    }

    /// <summary>
    /// 添加BUFF
    /// </summary>
    /// <param name="target"></param>
    /// <param name="tempid"></param>
    /// <param name="continueTime"></param>
    /// <param name="effectValue"></param>
    /// <param name="npcAddion"></param>
    /// <returns></returns>
    public uint AddBuff(GameObject target,int tempid,float continueTime,float effectValue,float npcAddion)
    {
        // 移除之前的
        foreach (uint id in m_removeList)
        {
            m_buffs.Remove(id);
        }
        m_removeList.Clear();

        // 移除之前相同的BUFF
        foreach(KeyValuePair<uint,Buff_base> pair in m_buffs)
        {
            // A buff with the same template on the same target is replaced: the old one is
            // reverted and queued here, then flushed below before the new one starts.
            if(pair.Value.BuffTempId == tempid && target == pair.Value.Target)
            {
                pair.Value.RemoveBuff();
            }
        }

        // 再次移除之前相同的buff
        foreach (uint id in m_removeList)
        {
            m_buffs.Remove(id);
        }
        m_removeList.Clear();

        // 创建BUFF数据
        BuffTemplate template = GameTables.buffTable.Get(tempid);
        if(template == null)
        {
            Debug.LogError("buff template error id = " + tempid);
            return 0;
        }

        Buff_base buff = null;

        if (template.BuffMainType == 0)
            buff = new Buff_buff(m_id, template, this);
        else if (template.BuffMainType == 1)
            buff = new Buff_Debuff(m_id, template, this);

        // Instant buffs apply and revert inside StartBuff and are never stored, but they still use
        // up an id.
        buff.StartBuff(target, continueTime, effectValue, npcAddion);

        if (buff.IsNeedLoop)
            m_buffs.Add(m_id, buff);

        m_id++;

        return buff.BuffId;
    }

    public void RemoveBuffs(List<int> tempIds)
    {
        foreach(KeyValuePair<uint,Buff_base>pair in m_buffs)
        {
            // Effects are reverted now, but the entries leave m_buffs only at the next flush.
            if(tempIds.Contains(pair.Value.BuffTempId))
            {
                pair.Value.RemoveBuff();
            }
        }
    }

    public static Buff_Manager CreateBuffManager(Fighter fighter)
    {
        // Each call creates a separate GameObject carrying its own manager.
        GameObject managerObject = new GameObject("buff_manger");
        Buff_Manager manager = managerObject.AddComponent<Buff_Manager>();
        manager.Init(fighter);
        return manager;
    }
}
