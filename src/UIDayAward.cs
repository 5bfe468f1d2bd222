/*
 * Fills the daily login award panel. It shows the month's total login days and hands each award
 * record to the slot, in the consecutive or monthly group, whose Day matches the record id.
 * Closing calls FirstViewControll for the guide view and then unloads the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;

public class UIDayAward : UIBase
{
	public GameObject obj_contiAward;
	public GameObject obj_monthAward;
	public UILabel lab_monthDay;
	private ItemAward[] contiAward;
	private ItemAward[] monthAward;

	public void InitDayAward(List<MsgDefine.Struct_LoginAward> continueAwards,
							 List<MsgDefine.Struct_LoginAward> MonthTotalAwards)
	{
		lab_monthDay.text = Singleton<GameInfo>.Instance.PlayerRole.MonthTotalLogin.ToString();
		contiAward = obj_contiAward.GetComponentsInChildren<ItemAward>(true);
		monthAward = obj_monthAward.GetComponentsInChildren<ItemAward>(true);
		for (int i = 0; i < contiAward.Length; i++)
		{
			// Slots with no matching id are left uninitialized. If two records share an id, the
			// later one overwrites the earlier.
			foreach (MsgDefine.Struct_LoginAward item in continueAwards)
			{
				if (contiAward[i].Day==item.id)
				{
					contiAward[i].InitItemAward(item);
				}
			}
		}
		for (int i = 0; i < monthAward.Length; i++)
		{
			foreach (MsgDefine.Struct_LoginAward item in MonthTotalAwards)
			{
				if (monthAward[i].Day==item.id)
				{
					monthAward[i].InitItemAward(item);					
				}
			}
		}
	}


	private void Close()
	{
		MonoSingleton<MsgLoop>.Instance.FirstViewControll(MsgLoop.EFirstViewType.guide, true);
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_DayAward");
	}
}
