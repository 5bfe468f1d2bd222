/*
 * Drives one shop entry card: InitItemBig copies a ShopTableInfo row into fields and picks an egg
 * mode from its flags. InitView then fills the labels and sprites and branches into either the egg
 * layout or the gold/diamond layout. For egg entries, Update ticks once per second, re-reads the
 * row's shared CdTime, and swaps between the cooldown label with the paid button and the
 * free-count label with the free button. Purchases go through MsgLoop.BuyItem, or a platform
 * payment path for diamonds. The reply callback writes a new cooldown back into the same row
 * before the egg view is refreshed.
 */
using UnityEngine;
using DevelopEngine;

public class ItemBig : MonoBehaviour {
	public GameObject obj_upSide;

	
	public GameObject obj_downSide;

	public UILabel lab_itemName;

	public UILabel lab_des;

	public UISprite sp_item;

	public UISprite sp_itemBackGround;

	public GameObject obj_infoForEgg;
	public GameObject obj_infoForTenEgg;
	public GameObject obj_infoForRemark;
	public UILabel   lab_eggDes;
	public GameObject obj_cdTime;
	public GameObject obj_freeCount;
	public UILabel lab_cdTime;
	public UILabel lab_freeCount;
	public UILabel lab_eggLeastStar;
	public UILabel lab_buyCount;
	public UILabel lab_giveCount;
	public UILabel lab_buyDes;

	public UIButton btn_buyItem;
	public UILabel lab_price;
	public UISprite sp_priceType;

	public UIButton btn_freeBuyItem;

	ShopTableInfo shopTableInfo;

	public GameObject obj_openBtn;

	#region 变量
	int shopId;
	int itemId;
	string name;
	string itemBgName;
	string itemName;
	string description;
	string eggDes;
	int price;
	string goldDiamondRemarkDes;
	EPriceType priceType;
	int freeCountMax;
	string eggLeastLevel;
	int freeCountNow;
	int giveCount;
	uint cdTime;
	EeggType eggType;//drawcard
	bool isPutAway;
	int buyCount;
	EShopShowType itemShowType;
	bool isCdStartCount=false;
	float nowCDTime;

	bool isUpSide;//是否是正面

	float temCD=0;//开彩蛋最小时间间隔

	/// <summary>
	/// Egg mode chosen in InitItemBig: typeDayCd and typeCd come from isOnlyCD 0 and 1, and tenEgg
	/// comes from a zero temCD, which takes priority over both.
	/// </summary>
	private enum EeggType
	{
		typeDayCd,
		typeCd,
		tenEgg,
	}
	bool isInCd;
	#endregion

	#region unity回调
	void Update()
	{
		if(isCdStartCount)
		{
			// Accumulates frame time and subtracts one second instead of resetting, so leftover
			// fractions carry over: 1.02 s becomes 0.02 s after a tick, and a long frame fires
			// only one tick.
			nowCDTime+=Time.deltaTime;
			if(nowCDTime>=1)
			{
				nowCDTime-=1;
				TestTime();
			}
		}
	}
	#endregion

	void TestTime()
	{
		// The cooldown state is re-read from the shared table row on every tick, so a CdTime
		// written by BuySucceed shows on the next second.
		if(shopTableInfo.CdTime<=0)
		{
			isInCd=false;
		}
		else
		{
			isInCd=true;
		}


		TestCDTimeView();
	}

	void TestCDTimeView()
	{
		switch(eggType)
		{
		case EeggType.typeDayCd:if(isInCd)
			{
				lab_cdTime.text=ToolsBasic.FormatTime(shopTableInfo.CdTime);
				obj_cdTime.SetActive(true);
				obj_freeCount.SetActive(false);
				setBuyFreeType(false);
			}
			else
			{
				lab_cdTime.text=ToolsBasic.FormatTime((int)temCD);
				obj_cdTime.SetActive(false);
				obj_freeCount.SetActive(true);
				setBuyFreeType(true);
			}
			// Once the free count reported by the item system equals the table's FreeCount, this
			// overrides the branch above: the cooldown is hidden, the free count is shown, and the
			// paid button is used even when no cooldown is running.
			if(GetFreeCountNow()==shopTableInfo.FreeCount)
			{
				obj_cdTime.SetActive(false);
				obj_freeCount.SetActive(true);
				setBuyFreeType(false);
			}
			break;
		case EeggType.typeCd:
			if(isInCd)
			{
				lab_cdTime.text=ToolsBasic.FormatTime(shopTableInfo.CdTime);
				obj_cdTime.SetActive(true);
				obj_freeCount.SetActive(false);
				setBuyFreeType(false);
			}
			else
			{
				lab_cdTime.text=ToolsBasic.FormatTime((int)temCD);
				// Unlike typeDayCd, the cooldown label stays visible here even after the cooldown
				// is over; only the button switches to free.
				obj_cdTime.SetActive(true);
				obj_freeCount.SetActive(false);
				setBuyFreeType(true);
			}
			break;
		// Ten-egg entries get no timer changes; InitEggView already set their paid button.
		case EeggType.tenEgg:
			break;
		}
	}

	public void InitItemBig(ShopTableInfo sti)
	{
		shopTableInfo=sti;
		temCD=sti.temCD;
		shopId=sti.Id;
		itemId=sti.ItemId;

		Debug.Log(itemId);
		name=sti.name;
		goldDiamondRemarkDes=sti.remarkDes;
		itemBgName=sti.itemBackIconName;
		itemName=sti.IcoName;
		description=sti.describe;
		price=sti.Price;
		priceType=(EPriceType)sti.PriceType;
		itemShowType=(EShopShowType)sti.ShowType;

		// Every init resets the card to its front side.
		isUpSide=true;
		SetSide(isUpSide);

		if(sti.IsPutAway==0)
		{
			isPutAway=false;
		}
		else
		{
			isPutAway=true;
		}

		if(itemShowType==EShopShowType.BuyDiamond)
		{
			giveCount=sti.GiveCount;
		}
		else if(itemShowType==EShopShowType.Egg)
		{
			eggDes=sti.eggContent;
			cdTime=sti.CdTime;

			if(sti.isOnlyCD==0)
			{
				eggType=EeggType.typeDayCd;
			}
			else if(sti.isOnlyCD==1)
			{
				eggType=EeggType.typeCd;
			}

			// Checked after isOnlyCD, so a zero temCD turns either mode into tenEgg. An isOnlyCD
			// other than 0 or 1 leaves eggType as it was, which is typeDayCd on a fresh card.
			if(sti.temCD==0)
			{
				eggType=EeggType.tenEgg;
			}

			freeCountMax=sti.FreeCount;
			freeCountNow=GetFreeCountNow();

			buyCount=GetBuyCountHistroy();

			eggLeastLevel=sti.eggLeastLevel;
		}

	
		// Must come last, because InitView only reads the fields assigned above.
		InitView();
	}
	
	int GetFreeCountNow()
	{
		int ret=0;
		ret=Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetEggDayCdCanBuyCount(shopId);
		return ret;
	}

	int GetBuyCountHistroy()
	{
		int ret=0;

		// Only the position within the current cycle of ten is kept, matching the "/10" labels; a
		// history of 23 purchases shows as 3/10.
		ret=Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemBuyHistroyCount(shopId)%10;

		return ret;
	}

	public void InitView()
	{
		// A card that is not put away hides its GameObject but is still filled in; while it is
		// inactive, Unity does not call Update, so its timer does not tick.
		if(!isPutAway)
		{
			gameObject.SetActive(false);
		}


		lab_itemName.text=name;
		ToolsBasic.SetSPandFit(sp_item,itemName);
		lab_des.text=description;

		sp_itemBackGround.spriteName=itemBgName;

		// Price types other than these three leave the sprite unchanged.
		switch(priceType)
		{
		case EPriceType.EPriceType_Diamond:sp_priceType.spriteName=ShopItemSystem.SP_DAIMOND;
			break;
		case EPriceType.EPriceType_Gold:sp_priceType.spriteName=ShopItemSystem.SP_GOLD;
			break;
		case EPriceType.EPriceType_RMB:sp_priceType.spriteName=ShopItemSystem.SP_RMB;
			break;
		}
		
		switch(itemShowType)
		{
		case EShopShowType.Egg:InitEggView();
			break;
		case EShopShowType.BuyGold:InitChargeView();
			break;
		case EShopShowType.BuyDiamond:InitChargeView();
			break;
		}
	}

	void UpdateEggView()
	{
		lab_buyCount.text=GetBuyCountHistroy()+"/10";

		switch(eggType)
		{
		case EeggType.typeDayCd:
			lab_freeCount.text=GetFreeCountNow()+"/"+shopTableInfo.FreeCount;
			break;
		case EeggType.typeCd:break;
		}
		// TestTime redraws the cooldown and buttons using the CdTime just stored by BuySucceed.
		TestTime();
	}

	void InitEggView()
	{
		obj_infoForEgg.SetActive(true);
		obj_infoForRemark.SetActive(false);

		lab_eggDes.text=eggDes;
		lab_eggLeastStar.text=eggLeastLevel;
		lab_buyCount.text=buyCount+"/10";
		lab_buyDes.text="开彩蛋";

		lab_price.text=price+"";

		if(eggType==EeggType.typeDayCd)
		{
			obj_infoForEgg.SetActive(true);
			obj_infoForTenEgg.SetActive(true);
			
			lab_freeCount.text=freeCountNow+"/"+freeCountMax;

			btn_freeBuyItem.gameObject.SetActive(true);
		}
		else if(eggType==EeggType.typeCd)
		{
			obj_infoForEgg.SetActive(true);
			obj_infoForTenEgg.SetActive(true);
			
			btn_freeBuyItem.gameObject.SetActive(true);
		}
		else if(eggType==EeggType.tenEgg)
		{
			obj_infoForRemark.SetActive(true);
			obj_infoForEgg.SetActive(false);
			obj_infoForTenEgg.SetActive(true);

			btn_freeBuyItem.gameObject.SetActive(false);

			if(goldDiamondRemarkDes.Equals("none"))
			{
				lab_giveCount.text=string.Empty;
			}
			else
			{
				lab_giveCount.text=goldDiamondRemarkDes;
			}

			// TestTime below does nothing for tenEgg, so the paid button chosen here stays.
			setBuyFreeType(false);
		}

		// Starts the once-per-second ticks and runs one check now, so the buttons are right before
		// the first second passes.
		isCdStartCount=true;
		TestTime();
	}

	void InitChargeView()
	{
		isCdStartCount=false;
		if(itemShowType==EShopShowType.BuyDiamond)
		{
			// Diamond prices are divided by 100 with integer division before display: 600 shows as
			// 6, and 650 also shows as 6.
			lab_price.text=(price/100)+"";
		}
		else if(itemShowType==EShopShowType.BuyGold)
		{
			lab_price.text=(price)+"";
		}


		obj_infoForRemark.SetActive(true);
		// The literal remark "none" means no remark text is shown.
		if(goldDiamondRemarkDes.Equals("none"))
		{
			lab_giveCount.text=string.Empty;
		}
		else
		{
			lab_giveCount.text=goldDiamondRemarkDes;
		}

		obj_infoForEgg.SetActive(false);
		obj_infoForTenEgg.SetActive(false);
		btn_freeBuyItem.gameObject.SetActive(false);

		btn_buyItem.gameObject.SetActive(true);
		lab_buyDes.text="购买";
	}

	void ChangeItemSide()
	{
		if(isUpSide)
		{
			SetSide(false);
			isUpSide=false;
		}
		else
		{
			SetSide(true);
			isUpSide=true;
		}
	}

	void SetSide(bool up)
	{
		if(up)
		{
			obj_upSide.SetActive(true);
			obj_downSide.SetActive(false);
		}
		else
		{
			obj_downSide.SetActive(true);
			obj_upSide.SetActive(false);
		}
	}

	void setBuyFreeType(bool isFree)
	{
		if(isFree)
		{
			// obj_openBtn is pointed at whichever button is left visible.
			obj_openBtn=btn_freeBuyItem.gameObject;
			btn_freeBuyItem.gameObject.SetActive(true);
			btn_buyItem.gameObject.SetActive(false);
		}
		else
		{
			obj_openBtn=btn_buyItem.gameObject;
			btn_freeBuyItem.gameObject.SetActive(false);
			btn_buyItem.gameObject.SetActive(true);
		}
	}
	

	
	void BuyNormal()
	{
		// Reads the show type from GameTables by shop id rather than from the cached itemShowType.
		if(GameTables.shopTable.Get(shopId).ShowType==(int)EShopShowType.BuyDiamond)
		{
			UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_buyDiamondCount);
			if(MonoSingleton<GameConfig>.Instance.moneyItembuy)
			{
				// Only the two named platforms start a payment; on any other platform nothing is
				// bought, though payItemShopID is still recorded.
				if (MonoSingleton<GameConfig>.Instance.promotionPlatform == (int)EGameProPlatForm.anzhi)
				{
					MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
					ExternalFunction.buyIAP(shopId);
				}
				else if (MonoSingleton<GameConfig>.Instance.promotionPlatform == (int)EGameProPlatForm.J100)
				{
					MonoSingleton<BuyStone>.Instance.Onbuy(true,shopId);
				}

				UmengGame.payItemShopID=shopId;
			}
			else
			{
				MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示","测试期间请勿充值","确定",null);
			}

		}
		else
		{
			if(itemShowType==EShopShowType.BuyGold)
			{
				UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_buyGoldCount);
			}

			// Gold and egg purchases pass 0 as the second argument while BuyFree passes 1; both
			// report back through BuySucceed.
			MonoSingleton<MsgLoop>.Instance.BuyItem(shopId,0,null,BuySucceed);
		}
	}

	void BuyFree()
	{
		MonoSingleton<MsgLoop>.Instance.BuyItem(shopId,1,null,BuySucceed);
	}

	void BuySucceed(uint CDtimeFromServ)
	{
		// Writes into the shopTableInfo object that TestTime reads, so the new cooldown drives the
		// next tick.
		shopTableInfo.CdTime=CDtimeFromServ;


		if(itemShowType==EShopShowType.Egg)
		{
			UpdateEggView();
		}
	}
}
