/*
 * Links the quick-item slot components to item use and its server reply. initQuickItem finds every
 * QuickItemInGame under the UI's quick-item object and hands each one this manager; a slot's tap
 * comes back through UseItem, which sends a use request whose reply arrives in UseItemRet. The
 * reply updates the player's item data and starts the slot's cooldown, indexing the slot array by
 * the reply's quick index.
 */
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;



public class QItemInGameMgr 
{
	
	private QuickItemInGame[] items;
	private UIInGameNew uiInGame;
	/// <summary>
	/// The UI must already have its quick-item object set, since initQuickItem reads it.
	/// </summary>
	public QItemInGameMgr(UIInGameNew uiInGame)
	{
		this.uiInGame = uiInGame;
	}
	
	public void initQuickItem()
	{
		items = uiInGame.obj_quickItems.GetComponentsInChildren<QuickItemInGame>(true);
		foreach (QuickItemInGame item in items) 
		{
			item.InitItem(this);
		}
	}
	
	public void UseItem(long itemUid)
	{
		// With a GameFighter the request goes straight to the message loop with its last argument
		// false; otherwise a fighter that is not a playbox first applies the item locally, and
		// sends the request with true only if that succeeded.
		GameFighter gameFighter = FighterManager.CurrFighter as GameFighter;
		if (gameFighter!=null)
		{
			// List.IndexOf gives the slot position of the uid, or -1 if the uid is not in the
			// quick list.
			int index = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems.IndexOf(itemUid);
			
			MonoSingleton<MsgLoop>.Instance.UseItem(itemUid,true,index,UseItemRet,false);
			
		}
		else
		{
			//战斗角色先行使用道具//
			
			Fighter fighter = FighterManager.CurrFighter;
			if(fighter!=null)
			{
				if (fighter.FighterType != EFighterType.EFighterType_playbox)
				{
					int index = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems.IndexOf(itemUid);
					
					bool useRet = fighter.ItemMgr.UseItem(index,itemUid);
					
					if (useRet)
					{
						MonoSingleton<MsgLoop>.Instance.UseItem(itemUid,true,index,UseItemRet,true);
					}
				}
			}
		}
	}
	
	private void UseItemRet(MsgDefine.Msg_s2c_UseItemRet msg)
	{
		
		// The uid leaves the in-use set whatever the result, before the result is checked.
		Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.ItemInUse.Remove(msg.itemUid);

		switch (msg.UseRet)
		{
		case (int)ECommaonMsgTyoe.ECT_CDLimit://道具CD限制
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNoticeInGame("道具正在CD");
			break;
		case (int)ECommaonMsgTyoe.ECT_ExpendLimit://道具数量限制
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNoticeInGame("道具使用条件不足");
			break;
		case (int)ECommaonMsgTyoe.ECT_UseSucceed://道具使用成功
			UmengGame.Use(items[msg.quickIndex].ItemId,1,0);
			
			int itemnum = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemCount(msg.itemUid);
			// When the last unit is used, the slot's uid is set to 0, which QuickItemInGame reads
			// as an empty slot.
			if(itemnum==0)
			{
				Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems[msg.quickIndex] = 0;
			}
			
			// Starts the cooldown and redraws the slot, which now shows as empty if the uid was
			// cleared above.
			items[msg.quickIndex].OnItemUseSuceed();
			break;
		default:
			break;
		}
		
	}
	
	/// <summary>
	/// Applies the draw-state rule only to slots that hold an item; items is null until
	/// initQuickItem runs.
	/// </summary>
	public void CheckDrawCanUse(bool isDraw)
	{
		for (int i = 0; i < items.Length; i++) 
		{
			if (items[i].HasItem)
			{
				items[i].SetDrawCanUse(isDraw);
			}
		}
	}
	
	
}
