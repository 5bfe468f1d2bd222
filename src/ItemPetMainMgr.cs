using System.Collections.Generic;
using DevelopEngine;

/// <summary>
/// Fills the pet list of the pet screen.
/// </summary>
/// <remarks>
/// The cards are the ItemPetMain children of grid_items, one page of them; entry startIndex of the
/// target list goes on the first card. A tap opens the pet's info screen, or, while the bottom bar
/// is selecting, toggles the pet's selection.
/// </remarks>
public class ItemPetMainMgr
{
	public const int PAGE_SIZE = 15;

	private UIPetMain uiPetMain;
	private PetMainBottomBtnMgr bottomBtnMgr;
	private ItemPetMain[] items;

	public ItemPetMainMgr(UIPetMain uiPetMain, PetMainBottomBtnMgr bottomBtnMgr)
	{
		this.uiPetMain = uiPetMain;
		this.bottomBtnMgr = bottomBtnMgr;
		items = uiPetMain.grid_items.GetComponentsInChildren<ItemPetMain>(true);
	}

	public void InitAllItem(EPetCombatType type)
	{
		InitItem(type, 1, PAGE_SIZE);
	}

	/// <summary>
	/// Shows entries startIndex..endIndex (1-based, inclusive) of the list; cards past the end of
	/// the list are hidden.
	/// </summary>
	public void InitItem(EPetCombatType type, int startIndex, int endIndex)
	{
		List<PetInfo> pets = uiPetMain.GetTargetList(type);
		for (int i = 0; i < items.Length; i++)
		{
			int index = startIndex - 1 + i;
			if (index <= endIndex - 1 && index >= 0 && index < pets.Count)
			{
				items[i].InitItem(pets[index], OnItemClick);
				items[i].gameObject.SetActive(true);
			}
			else
			{
				items[i].gameObject.SetActive(false);
			}
		}
		UpdateMarks();
		uiPetMain.grid_items.repositionNow = true;
	}

	/// <summary>
	/// Marks the battle pet (only among the player's own pets) and the pets selected in the bottom
	/// bar.
	/// </summary>
	public void UpdateMarks()
	{
		bool isMine = MonoSingleton<MainGame>.Instance.currentUIPetmainType == UIPetMain.EUIPtemainType.mine;
		long targetPet = Singleton<GameInfo>.Instance.PlayerRole.TargetPet;
		foreach (ItemPetMain item in items)
		{
			if (item.PetInfo == null)
			{
				item.SetMarks(false, false);
				continue;
			}
			item.SetMarks(isMine && item.PetInfo.uid == targetPet, bottomBtnMgr.IsSelected(item.PetInfo.uid));
		}
	}

	private void OnItemClick(ItemPetMain item)
	{
		if (bottomBtnMgr.IsSelecting)
		{
			bottomBtnMgr.SelectPet(item.PetInfo);
			UpdateMarks();
			return;
		}

		bool isMine = MonoSingleton<MainGame>.Instance.currentUIPetmainType == UIPetMain.EUIPtemainType.mine;
		UIPetInfo.EPetInfoType infoType = isMine ? UIPetInfo.EPetInfoType.mine : UIPetInfo.EPetInfoType.other;
		MonoSingleton<UIManager>.Instance.GetUI<UIPetInfo>(UINames.uiPetInfo).InitPetInfo(infoType, item.PetInfo);
		MonoSingleton<UIManager>.Instance.ShowUI<UIPetInfo>(UINames.uiPetInfo);
		// UI_PetMain is only hidden (UIManager keeps it), and UIPetInfo's back button shows it again.
		MonoSingleton<UIManager>.Instance.UnLoadUI(UINames.uiPetMain);
		if (isMine)
		{
			uiPetMain.OnEvent(ENewGuidEventType.ENewGuidEventType_EnterPetInfoUI);
		}
	}
}
