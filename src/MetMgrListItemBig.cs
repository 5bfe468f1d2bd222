using DevelopEngine;
using UnityEngine;

/// <summary>
/// One material row of the pet screen's material tab.
/// </summary>
/// <remarks>
/// The id ItemMetMgr passes comes from ItemSystem.GetMyMeterialItemIdList, which lists material
/// kinds (a material template's ItemSubType), not template ids: one row stands for every star
/// level of that material. Name and icon are the kind's lowest-star template's; the count adds up
/// the owned items of all its templates. The panel (the list's scroll panel) is not needed here.
/// </remarks>
public class MetMgrListItemBig : MonoBehaviour
{
	public UISprite sp_item;
	public UILabel lab_itemName;
	public UILabel lab_itemCount;

	private int meterialId;

	public void InitItemBig(int id, UIPanel panel)
	{
		meterialId = id;
		ItemSystem itemSystem = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem;
		ItemTemplate shown = null;
		int count = 0;
		foreach (ItemTemplate template in GameTables.itemTable.Datas)
		{
			if (template.ItemMainType != (int)EItemMainType.EItemMainType_Material || template.ItemSubType != meterialId)
			{
				continue;
			}
			if (shown == null || template.StarLevel < shown.StarLevel)
			{
				shown = template;
			}
			count += itemSystem.GetItemCount(template.ID);
		}
		if (shown != null)
		{
			lab_itemName.text = shown.Name;
			sp_item.spriteName = shown.QuickIco;
		}
		lab_itemCount.text = count.ToString();
	}
}
