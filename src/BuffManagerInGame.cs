/*
 * Shows active buffs as icons in slots gathered from several grids. InitBuffManager must run
 * first: it flattens every BuffItem under each grid, grid by grid, into one list. SetBuffActive
 * adds or removes a buff's icon name in an ordered list, and UpdateBuff redraws the slots from
 * that list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffManagerInGame : MonoBehaviour 
{
	public BuffGridInGame[] buffGrids;
	private List<BuffItem> buffItems;
	
	private int buffCount;
	
	private List<string> buffIds;

	public void InitBuffManager()
	{
		buffItems = new List<BuffItem>();
		buffIds = new List<string>();
		
		foreach(BuffGridInGame gridInGame in buffGrids)
		{
			// The true argument includes inactive slots, which matters because UpdateBuff hides
			// the unused ones.
			BuffItem[] items = gridInGame.GetComponentsInChildren<BuffItem>(true);
			foreach (BuffItem item in items) 
			{
				buffItems.Add(item);
				
				
			}
			
		}
	}
	
	
	
	public void SetBuffActive(int buffTemId,bool isVisible)
	{
		bool hasBuff = false;
		// Buffs are keyed by icon name from the buff table, not by template id, so two templates
		// that share an icon take one slot, and removing either one clears it.
		if(buffIds.Contains(GameTables.buffTable.Get(buffTemId).BuffIcoName))
		{
			hasBuff = true;
		}
		else
		{
			hasBuff = false;
		}
		if(isVisible)
		{
			if(hasBuff)
			{
				return;
			}
			
			if(buffCount == 16)
			{
				return;
			}
			
			buffIds.Add(GameTables.buffTable.Get(buffTemId).BuffIcoName);
			
			UpdateBuff();
		}
		else
		{
			if(hasBuff)
			{
				buffIds.Remove(GameTables.buffTable.Get(buffTemId).BuffIcoName);
				UpdateBuff();
			}
			else
			{
				//没有此buff
				return;
			}
		}
		
	}
	
	/// <summary>
	/// Fills slot i with the i-th icon and hides the rest; e.g. names [a, b, c] after removing b
	/// become slot0 a, slot1 c, slot2 hidden. Names beyond the slot count are not drawn.
	/// </summary>
	private void UpdateBuff()
	{
		
		for(int i = 0;i < buffItems.Count;i++)
		{
			if(i<buffIds.Count)
			{
				buffItems[i].InitBuff(buffIds[i]);
				buffItems[i].gameObject.SetActive(true);
			}
			else
			{
				buffItems[i].gameObject.SetActive(false);
			}
		}
		
	}
	
}
