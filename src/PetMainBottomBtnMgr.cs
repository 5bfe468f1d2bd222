using System.Collections.Generic;
using DevelopEngine;
using UnityEngine;

/// <summary>
/// Bottom button bar of the pet screen.
/// </summary>
/// <remarks>
/// Two action buttons: sell, and a third one that depends on the tab (fight tab: make the battle
/// pet; material tab: resolve). The first tap on an action button enters its select mode: the
/// other action button is hidden, cancel is shown, and a tap on a card selects the pet instead of
/// opening it (one pet for the battle pet, any number for sell and resolve; the battle pet itself
/// cannot be sold or resolved). The second tap on the button sends the request (sell and resolve
/// after a confirm box). Cancel, a tab change or a sent request leaves the mode and clears the
/// selection.
/// </remarks>
public class PetMainBottomBtnMgr : MonoBehaviour
{
	public enum ESelectMode
	{
		none,
		sell,
		third
	}

	public GameObject btn_sell;
	public UILabel lab_sell;
	public GameObject btn_third;
	public UILabel lab_third;
	public GameObject btn_cancel;

	private UIPetMain uiPetMain;
	private UIPetMain.ETabType thirdType = UIPetMain.ETabType.fight;
	private ESelectMode selectMode = ESelectMode.none;
	private List<long> selectedPets = new List<long>();

	public bool IsSelecting { get { return selectMode != ESelectMode.none; } }
	public ESelectMode SelectMode { get { return selectMode; } }
	public List<long> SelectedPets { get { return selectedPets; } }

	public void InitPetMainBottomBtnMgr(UIPetMain uiPetMain)
	{
		this.uiPetMain = uiPetMain;
		thirdType = uiPetMain.currentTabType;
		selectMode = ESelectMode.none;
		selectedPets.Clear();
		UpdateView();
	}

	public void SetThirdButtonView(UIPetMain.ETabType type)
	{
		thirdType = type;
		UpdateView();
	}

	public void OnCancelClick()
	{
		selectMode = ESelectMode.none;
		selectedPets.Clear();
		UpdateView();
		if (uiPetMain != null && uiPetMain.petItemMgr != null)
		{
			uiPetMain.petItemMgr.UpdateMarks();
		}
	}

	public bool IsSelected(long petUid)
	{
		return selectedPets.Contains(petUid);
	}

	/// <summary>
	/// A tap on a card while selecting: toggles the pet (the battle pet choice keeps one pet).
	/// </summary>
	public void SelectPet(PetInfo petInfo)
	{
		if (selectedPets.Contains(petInfo.uid))
		{
			selectedPets.Remove(petInfo.uid);
		}
		else if (IsChoosingBattlePet())
		{
			selectedPets.Clear();
			selectedPets.Add(petInfo.uid);
		}
		else if (petInfo.uid == Singleton<GameInfo>.Instance.PlayerRole.TargetPet)
		{
			ShowMessage(selectMode == ESelectMode.sell ? "出战中的怪兽不能出售" : "出战中的怪兽不能分解");
		}
		else
		{
			selectedPets.Add(petInfo.uid);
		}
		UpdateView();
	}

	private void OnSellClick()
	{
		if (selectMode == ESelectMode.none)
		{
			selectMode = ESelectMode.sell;
			UpdateView();
			return;
		}
		if (selectedPets.Count == 0)
		{
			ShowMessage("请先选择要出售的怪兽");
			return;
		}
		MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>(UINames.uiMessageBox).ShowMessageBox("提示", "您确定要出售选中的" + selectedPets.Count + "只怪兽吗？", "取消", null, "确定", SellPets);
	}

	private void OnThirdClick()
	{
		if (selectMode == ESelectMode.none)
		{
			selectMode = ESelectMode.third;
			UpdateView();
			return;
		}
		if (selectedPets.Count == 0)
		{
			ShowMessage(IsChoosingBattlePet() ? "请先选择要出战的怪兽" : "请先选择要分解的怪兽");
			return;
		}
		if (IsChoosingBattlePet())
		{
			long petUid = selectedPets[0];
			if (petUid != Singleton<GameInfo>.Instance.PlayerRole.TargetPet)
			{
				MonoSingleton<MsgLoop>.Instance.ChangePet(petUid);
			}
			OnCancelClick();
			return;
		}
		MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>(UINames.uiMessageBox).ShowMessageBox("提示", "您确定要分解选中的" + selectedPets.Count + "只怪兽吗？", "取消", null, "确定", ResolvePets);
	}

	private void SellPets()
	{
		MonoSingleton<MsgLoop>.Instance.SellPets(new List<long>(selectedPets));
		OnCancelClick();
	}

	private void ResolvePets()
	{
		MonoSingleton<MsgLoop>.Instance.ResolvePets(new List<long>(selectedPets));
		OnCancelClick();
	}

	private bool IsChoosingBattlePet()
	{
		return selectMode == ESelectMode.third && thirdType == UIPetMain.ETabType.fight;
	}

	private void ShowMessage(string message)
	{
		MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>(UINames.uiMessageBox).ShowMessageBox("提示", message, "确定", null);
	}

	private void UpdateView()
	{
		string thirdName = thirdType == UIPetMain.ETabType.fight ? "出战" : "分解";
		btn_sell.SetActive(selectMode != ESelectMode.third);
		btn_third.SetActive(selectMode != ESelectMode.sell && thirdType != UIPetMain.ETabType.m_meterial);
		btn_cancel.SetActive(selectMode != ESelectMode.none);
		switch (selectMode)
		{
		case ESelectMode.none:
			lab_sell.text = "出售";
			lab_third.text = thirdName;
			break;
		case ESelectMode.sell:
			lab_sell.text = "确定出售(" + selectedPets.Count + ")";
			break;
		case ESelectMode.third:
			lab_third.text = IsChoosingBattlePet() ? "确定出战" : "确定分解(" + selectedPets.Count + ")";
			break;
		}
	}
}
