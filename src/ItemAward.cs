/*
 * Shows one daily login reward slot. InitItemAward reads a server login-award record and decides
 * two things: whether the slot pays diamonds, gold or an item, and whether it is awarded, canAward
 * or cantAward. InitItemView then switches child objects, sprites and label colors to match. The
 * public Day field must be set before this runs, because the state check compares it with the
 * player's login counts and the parent panel uses it to match records to slots. GetAward sends a
 * claim request only in the canAward state, and the server callback UpdateAward marks the slot
 * awarded and redraws it.
 */
using UnityEngine;
using DevelopEngine;

public class ItemAward : MonoBehaviour
{
	private const string COLOR_RED = "[a32725]";
	private const string COLOR_BLUE = "[095c90]";

	private const string SP_YELLOW = "jiangli_yilingqu";
	private const string SP_BLUE = "jiangli_weilingqu";

	public int Day;
	public bool isContinue;
	public GameObject obj_itemAward;
	public GameObject obj_DiamondAward;
	public GameObject obj_day;
	public UILabel lab_itemCount;
	public UILabel lab_goldDiamondCount;
	public UISprite sp_backGround;
	public UISprite sp_chenghao;
	public UISprite sp_item;
	public UISprite sp_goldDiamond;
	public UISprite sp_canAward;
	public UISprite sp_awarded;

	private BoxCollider bx;

	private EDayAwardType awardType;
	private EDayAwardState awardState;
	private int conDay;
	private int accountDay;
    private int itemId;
	private int awardCount;
	public int gold;
	public int stone;
    public bool isget;

	private string goldSpNama = "gold";
	private string diamondSpName = "diamond";
	public void InitItemAward(MsgDefine.Struct_LoginAward msg)
	{
		itemId = msg.itemid;
		bx = this.gameObject.transform.GetComponent<BoxCollider>();
		awardType = GetDayAwardType(msg);
		awardState = GetDayAwardState(msg);

		InitItemView();
	}

	/// <summary>
	/// Checks stone first, then gold, then item id, so a record carrying both stone and gold counts
	/// as diamond. If all three are zero, the type stays normal and awardCount keeps whatever value
	/// it already had.
	/// </summary>
	private EDayAwardType GetDayAwardType(MsgDefine.Struct_LoginAward msg)
	{
		EDayAwardType type = EDayAwardType.normal;
        if (msg.stone!=0)
		{
			type = EDayAwardType.diamond;
			awardCount = msg.stone;
		}
		else if (msg.gold!=0)
		{
			type = EDayAwardType.gold;
			awardCount = msg.gold;
		}
		else if (msg.itemid!=0)
		{
			type = EDayAwardType.normal;
			awardCount = msg.itemcount;
		}
		return type;
	}

	/// <summary>
	/// A set isget flag wins and gives canAward. Otherwise day_class 0 compares Day with the
	/// consecutive-login count and day_class 1 compares it with the monthly total. For example, Day
	/// 3 with ContinueLogin 5 is awarded, while Day 6 is cantAward. Any other day_class falls back
	/// to awarded.
	/// </summary>
	private EDayAwardState GetDayAwardState(MsgDefine.Struct_LoginAward msg)
	{
		EDayAwardState state = EDayAwardState.awarded;
        if (msg.isget)
        {
            state = EDayAwardState.canAward;
        }else if (msg.day_class == 0)
        {
            if (Day <= Singleton<GameInfo>.Instance.PlayerRole.ContinueLogin)
            {
                state = EDayAwardState.awarded;
            }
            else
            {
                state = EDayAwardState.cantAward;
            }
        }
        else if (msg.day_class == 1)
        {
            if (Day <= Singleton<GameInfo>.Instance.PlayerRole.MonthTotalLogin)
			{
				state = EDayAwardState.awarded;
			}
			else
			{
				state = EDayAwardState.cantAward;
			}
		}
		return state;
	}

	private void InitItemView()
	{
		if (awardType == EDayAwardType.gold || awardType == EDayAwardType.diamond)
		{
			obj_DiamondAward.SetActive(true);
			obj_itemAward.SetActive(false);
            if (awardType == EDayAwardType.gold)
            {
                sp_goldDiamond.spriteName = goldSpNama;
            }
            else if (awardType == EDayAwardType.diamond)
            {
                sp_goldDiamond.spriteName = diamondSpName;
            }
		}
		else
		{
			obj_DiamondAward.SetActive(false);
			obj_itemAward.SetActive(true);

			sp_item.spriteName = GameTables.itemTable.Get(itemId).QuickIco;
		}
		// Both count labels get the same number, since only one of the two award objects is
		// active.
		lab_itemCount.text = awardCount.ToString();
		lab_goldDiamondCount.text = awardCount.ToString();

		// Passing true includes inactive labels, so hidden day labels are colored too.
		UILabel[] labs = obj_day.GetComponentsInChildren<UILabel>(true);
		switch (awardState)
		{
			case EDayAwardState.awarded:
				foreach (UILabel i in labs)
				{
					i.text = COLOR_RED + i.text;
				}
				sp_backGround.spriteName = SP_BLUE;
				sp_chenghao.gameObject.SetActive(false);
				lab_itemCount.gameObject.SetActive(false);
				lab_goldDiamondCount.gameObject.SetActive(false);
				sp_canAward.gameObject.SetActive(false);
				sp_awarded.gameObject.SetActive(true);
				break;
			case EDayAwardState.canAward:
				foreach (UILabel i in labs)
				{
					i.text = COLOR_BLUE + i.text;
				}
				sp_backGround.spriteName = SP_YELLOW;
				sp_chenghao.gameObject.SetActive(true);
				lab_itemCount.gameObject.SetActive(true);
				lab_goldDiamondCount.gameObject.SetActive(true);
				sp_canAward.gameObject.SetActive(true);
				sp_awarded.gameObject.SetActive(false);
				break;
			case EDayAwardState.cantAward:
				foreach (UILabel i in labs)
				{
					i.text = COLOR_BLUE + i.text;
				}
				sp_backGround.spriteName = SP_BLUE;
				sp_chenghao.gameObject.SetActive(true);
				lab_itemCount.gameObject.SetActive(true);
				lab_goldDiamondCount.gameObject.SetActive(true);
				sp_canAward.gameObject.SetActive(false);
				sp_awarded.gameObject.SetActive(false);
				break;
			default:
				break;
		}
	}

	void GetAward()
	{
		if (awardState == EDayAwardState.canAward)
		{
			// UpdateAward is the callback, so the slot stays canAward on screen until the server
			// answers.
			MonoSingleton<MsgLoop>.Instance.GetAward(Day, UpdateAward);
		}
	}

	void UpdateAward()
	{
		awardState = EDayAwardState.awarded;
		InitItemView();
	}
}
