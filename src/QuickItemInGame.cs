/*
 * One quick-item slot bound to a 1-based position, itemNum, in the player's quick-item list.
 * InitItem reads the uid at that position, resolves its template and draws the slot; a tap goes
 * through OnItemUse to the manager, and a confirmed use returns through OnItemUseSuceed to start
 * the cooldown. While inCD, Update shrinks the mask and re-enables the collider when the time runs
 * out, subject to the cannot-use overlay that SetDrawCanUse sets.
 */
using UnityEngine;
using DevelopEngine;

public class QuickItemInGame : MonoBehaviour 
{
	public UISprite sp_itemIcon;
	
	public UISprite sp_mask;
	
	public UILabel lab_itemCount;
	
	//无CD时的遮照表现时间
	public float NoCDItemCDtime;
	private float cd;
	private bool inCD;
	private float nowCDTime;
	
	/// <summary>
	/// 1-based slot number that must be at least 1, since index itemNum-1 is read from quickItems.
	/// </summary>
	public int itemNum;
	private System.Collections.Generic.List<long> quickItems;
	private int itemId;
	public int ItemId
	{
		get{return itemId;}
	}
	
	private bool hasItem;
	public bool HasItem
	{
		get{return hasItem;}
	}
	
	public UISprite sp_spCantUse;
	private BoxCollider bx; 
	
	private QItemInGameMgr quickItemManager;
	
	private ItemTemplate itemTem;
	
	public void InitItem(QItemInGameMgr quickItemManager)
	{
		this.quickItemManager = quickItemManager;
		sp_mask.gameObject.SetActive(false);
		nowCDTime = 0;
		
		NoCDItemCDtime = 0.2f;
		
		quickItems = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems;
		
		bx = gameObject.GetComponent<BoxCollider>();
		// itemId and itemTem are assigned only here, from the uid present at init time.
		itemId = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemTempId(quickItems[itemNum-1]);
		itemTem = GameTables.itemTable.Get(itemId);
		
		UpdateItem();
			
	}
	
	private void UpdateItem()
	{
		// A uid of 0 marks an empty slot, the same value UseItemRet writes when the last unit is
		// used.
		if(quickItems[itemNum-1]==0)
		{
			hasItem = false;	
		}
		else
		{
			hasItem = true;
			cd = GameTables.itemTable.Get(itemId).Cd;
		}
		
		if(hasItem)
		{
			lab_itemCount.gameObject.SetActive(true);
			
			bx.enabled = true;
			sp_itemIcon.spriteName = GameTables.itemTable.Get(itemId).QuickIco;
			lab_itemCount.text = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemCount(itemId).ToString();

			// A zero cooldown is replaced so the mask still shows briefly; e.g. with 0.2 the mask
			// empties in 0.2 seconds.
			if(cd == 0)
			{
				cd = NoCDItemCDtime;
				
			}

				
		}
		else
		{
			sp_mask.gameObject.SetActive(false);
			sp_itemIcon.gameObject.SetActive(false);
			lab_itemCount.gameObject.SetActive(false);
			
			bx.enabled = false;
			
		}
		
	}
	
	
	public void OnItemUse()
	{
		UINotice notice = MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice");
		if(notice!=null)
		{
			notice.ShowPropsNotice(itemId);
		}

		quickItemManager.UseItem(quickItems[itemNum-1]);
		
	}
	
	public void OnItemUseSuceed()
	{
		cdStartDo();
		
	}
	
	// Update is called once per frame 
	void Update () 
	{
		if(inCD)
		{
			nowCDTime += Time.deltaTime;
			if(nowCDTime>=cd)
			{
				cdEndDo();
			}
			else
			{
				// Mask fill falls from 1 to 0 over the cooldown; e.g. a cd of 2 seconds with 0.5
				// seconds elapsed gives 0.75.
				sp_mask.fillAmount = 1 - nowCDTime/cd ;	
			}
		}
	}
	
	private void cdStartDo()
	{
		sp_mask.gameObject.SetActive(true);
		UpdateItem();
		inCD = true;
		// The tap collider stays off for the whole cooldown.
		collider.enabled = false;
	}
	
	private void cdEndDo()
	{
		sp_mask.gameObject.SetActive(false);
		inCD = false;
		UpdateItem();
		// The slot becomes tappable again only if it still holds an item and the cannot-use
		// overlay is hidden; nowCDTime is reset so the next cooldown starts from 0.
		collider.enabled = hasItem && !sp_spCantUse.gameObject.activeSelf;
		nowCDTime = 0;
	}
	
	public void SetDrawCanUse(bool isDraw)
	{
		if (hasItem)
		{
			// Items with usedType 1 are usable only when isDraw is true; every other held item
			// stays usable, and an empty slot is never usable.
			if(itemTem.usedType == 1)
			{
				if(isDraw)
				{
					sp_spCantUse.gameObject.SetActive(false);
					bx.enabled = true;
				}
				else
				{
					sp_spCantUse.gameObject.SetActive(true);
					bx.enabled = false;
				}
			}
			else
			{
				sp_spCantUse.gameObject.SetActive(false);
				bx.enabled = true;
			}
		}
		else
		{
			sp_spCantUse.gameObject.SetActive(false);
			bx.enabled = false;

		}
		
	}
	
}
