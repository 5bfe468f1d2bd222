using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An item of a native fight, applied to a pet: it lifts the debuffs in RelieveDebuffIds, then adds
/// the buffs in BuffIds through the fighter's Buff_Manager, with the item's ContinueTime and
/// EffectValue.
/// </summary>
public class Item_base
{
	private int m_count;

	public ItemTemplate Template { get; private set; }

	/// <summary>
	/// Returns null for an unknown item id, as Skill_base.CreateSkill does for a skill id.
	/// </summary>
	public static Item_base CreateItem(int itemId, int count)
	{
		ItemTemplate tem = GameTables.itemTable.Get(itemId);
		if (tem == null)
		{
			Debug.LogError("item template error id = " + itemId);
			return null;
		}

		Item_base item = new Item_base();
		item.Template = tem;
		item.m_count = count;
		return item;
	}

	/// <summary>
	/// Applies the item count times to target (a pet). Needs a current fighter with a Buff_Manager.
	/// </summary>
	public void Use(GameObject target)
	{
		Fighter fighter = FighterManager.CurrFighter;
		if (target == null || fighter == null || fighter.BuffMgr == null)
		{
			return;
		}

		List<int> relieveIds = GameGlobal.StringToInts(Template.RelieveDebuffIds);
		if (relieveIds.Count != 0)
		{
			fighter.BuffMgr.RemoveBuffs(relieveIds);
		}

		List<int> buffIds = GameGlobal.StringToInts(Template.BuffIds);
		for (int n = 0; n < m_count; ++n)
		{
			foreach (int buffId in buffIds)
			{
				fighter.BuffMgr.AddBuff(target, buffId, Template.ContinueTime, Template.EffectValue, 0f);
			}
		}
	}
}
