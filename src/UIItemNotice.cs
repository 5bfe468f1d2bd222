/*
 * Prompts the player to use a held quick item. ChangeNotice picks the first listed item id that
 * any QuickItems slot holds, shows its icon and starts all blinks; OnUseItem then uses that slot
 * and ends the blinks. Update forgets the chosen slot once any blink is asleep, so a late tap does
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItemNotice : MonoBehaviour 
{

	public UISprite ItemNotice;
	public SpriteBlink[] Blink;
	
	public List<QuickItemInGame> QuickItems = new List<QuickItemInGame>();
	private QuickItemInGame m_quickItem;
	private ItemTemplate m_itemTemplate;
	
	private bool m_isChangeNotice = false;
	
	public void ChangeNotice(int[] itemIds)
	{
		int itemId = 0;
		// The outer loop follows itemIds order, so the first id in the array that a held slot
		// matches wins; e.g. ids [7, 3] with both held picks 7.
		for (int i = 0; i < itemIds.Length; i++)
		{
			for (int j = 0; j < QuickItems.Count; j++)
			{
				if (QuickItems[j].HasItem)
				{
					if (itemIds[i] == QuickItems[j].ItemId && QuickItems[j].HasItem)
					{
						m_isChangeNotice = true;
						m_quickItem = QuickItems[j];
						itemId = QuickItems[j].ItemId;
						break;
					}
				}
				
			}
			if (m_isChangeNotice)
			{
				break;
			}
		}

		if (m_isChangeNotice)
		{
			// The flag is cleared before the lookups so the next call starts fresh, even if the
			// template is missing and the method returns early.
			m_isChangeNotice = false;
			m_itemTemplate = GameTables.itemTable.Get(itemId);
			if (m_itemTemplate == null)
			{
				return;
			}
			if (ItemNotice != null)
			{
				ItemNotice.spriteName = m_itemTemplate.QuickIco;
			}
			if (Blink.Length != 0)
			{
				for (int i = 0; i < Blink.Length; i++)
				{
					Blink[i].BlinkStart();
				}
			}
		}
			
	}
	
	private void OnUseItem()
	{
		if (m_quickItem != null)
		{
			// Goes through the slot's own tap path, so the props notice and the use request happen
			// just as for a direct tap.
			m_quickItem.OnItemUse();
			for (int i = 0; i < Blink.Length; i++)
			{
				Blink[i].endShow();
			}
			m_quickItem = null;
		}
		
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Blink.Length != 0)
		{
			for (int i = 0; i < Blink.Length; i++)
			{
				if (Blink[i].MainState == EspMainState.sleep)
				{
					m_quickItem = null;
				}
			}
		}
	}
}
