/*
 * Displays one visit-record entry. InitItem stores the message and the owning list, builds a date
 * label and a rich-text description, and collapses the row. Clicking expands it to show the
 * background and the thank and delete buttons, and resizes the collider and background to the
 * wrapped text height. Each thank action first asks for confirmation in a message box, then sends
 * the request with currency code 0 for gold or 1 for diamonds and reports the server's result
 * code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;

public class ItemCome : MonoBehaviour
{
	public int adjustedWidth;
	public int initWidth;
	public int boxColliderWidth;

	public UILabel lab_time;
	public UILabel lab_content;
	public UIButton btn_give;
	public UIButton btn_delete;

	public UISprite sp_bg;
	
	private BoxCollider bx;
	private UIComeRecord uiComeRecord;
	private ComeMsg msg;
	
	//添加好友颜色
	private string color_blue = "[0f4271]";
	private string color_green = "[1eeb12]";
	private string color_yellow = "[fff91a]";

	public void InitItem(ComeMsg msg,UIComeRecord uiComeRecord)
	{
		this.msg = msg;
		lab_time.text = GetTime(msg.time);
		this.uiComeRecord = uiComeRecord;
		lab_content.text = GetContent(this.msg);
		btn_delete.gameObject.SetActive(false);
		btn_give.gameObject.SetActive(false);
		bx = this.gameObject.GetComponent<BoxCollider>();

		adjustItem(true);
	}

	private string GetContent(ComeMsg msg)
		
	{
		string finalConten = string.Empty;
		List<string> itemNameList = new List<string>();
		List<string> itemStarList = new List<string>();
		List<string> itemCountList = new List<string>();

		// Each entry of items is an item id and a count. The three lists stay index-aligned so the
		// join loop below can pair them.
		foreach (KeyValuePair<int,int> item in msg.items)
		{
			itemStarList.Add(GameTables.itemTable.Get(item.Key).StarLevel+"星");
			itemNameList.Add(GameTables.itemTable.Get(item.Key).Name);
			itemCountList.Add(item.Value.ToString());
		}

		for (int i = 0; i < itemCountList.Count;i++)
		{
			// Entries are joined as star, name, "x" and count, with commas between, e.g. two
			// entries give "…x2,…x1" with no trailing comma.
			finalConten+= itemStarList[i] + itemNameList[i] + "x" + itemCountList[i];
			if (i < itemCountList.Count - 1)
			{
				finalConten += ",";
			}
		}
		string All =
			color_blue + "您的好友" + color_green + msg.nickName + color_blue +
			"来拜访您，并给精灵:" + color_yellow + msg.petName + color_blue + " 喂食，消耗：" + finalConten +
			"您宠物获得经验:" + msg.exp ;
		return All;
	}

	public void adjustItem(bool isInit)
	{
		if (isInit)
		{
			lab_content.lineWidth = initWidth;
			sp_bg.gameObject.SetActive(false);
			btn_give.gameObject.SetActive(false);
			btn_delete.gameObject.SetActive(false);
		}
		else
		{
			lab_content.lineWidth = adjustedWidth;
			sp_bg.gameObject.SetActive(true);
			btn_give.gameObject.SetActive(true);
			btn_delete.gameObject.SetActive(true);
		}
		// The row height is the label height plus twice the label's vertical offset, e.g. height
		// 40 at y -15 gives 70. The center is moved down by half of that, 35, so the collider
		// hangs below the pivot, and the background's y scale is set to the same 70.
		float hei = ToolsBasic.GetLabelHeight(lab_content);
		float timeLabY = Math.Abs(lab_content.gameObject.transform.localPosition.y);
		
		bx.size = new Vector3(boxColliderWidth, hei + 2 * timeLabY, 1);
		bx.center = new Vector3(0, -((hei + 2 * timeLabY) / 2), 0);

		sp_bg.gameObject.transform.localScale = new Vector3(sp_bg.gameObject.transform.localScale.x,
												   hei + 2 * timeLabY,
												   sp_bg.gameObject.transform.localScale.z);
	}


	private void OnItemClick()
	{
		adjustItem(false);
	}

	private string GetTime(long timeTick)
	{
		// The value is read as .NET ticks (100-nanosecond units), and only month and day are
		// shown.
		DateTime date = new DateTime(timeTick);

		return date.ToString("MM/dd");
	}

	private void DeleteItem()
	{ MonoSingleton<MsgLoop>.Instance.DeleteComeRecord(msg.uid); }

	//答谢好友金币点击
	private void GiveGoldClick()
	{
		float Fgold = MonoSingleton<GameConfig>.Instance.Gold;
		MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "您想使用"+ Fgold+"个金币来答谢好友对你精灵的关爱吗？",
																	"取消", null,
																	"确定", GiveGold);
	}

	private void GiveGold()
	{
		MonoSingleton<MsgLoop>.Instance.ThankFriend(msg.uid,0,GiveRet);
	}

	//答谢好友钻石点击
	private void GiveDiamondClick()
	{
		float FDiamond = MonoSingleton<GameConfig>.Instance.Diamond;
		MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "您想使用" + FDiamond + "个钻石来答谢好友对你精灵的关爱吗？",
																			"取消", null,
																			"确定", GiveDiamond);
	}

	private void GiveDiamond()
	{
		MonoSingleton<MsgLoop>.Instance.ThankFriend(msg.uid, 1, GiveRet);
	}

	

	/// <summary>
	/// Codes 0 and 1 mean not enough gold or not enough diamonds, and 2 means success. Any other
	/// code shows nothing.
	/// </summary>
	private void GiveRet(int ret) 
	{
		//0:金币不够,1:钻石不够
		if (ret == 0)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "答谢好友失败，您的金币不足",
																	"确定", null);
		}
		else if (ret == 1)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "答谢好友失败，您的钻石不足",
																	"确定", null);
		}
		else if (ret == 2)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "答谢好友成功，好友将收到您的随机答谢奖励！",
																	"确定", null);
		}
	}

	

	private void repositionTable()
	{
		uiComeRecord.table_item.repositionNow = true;
	}




}
