/*
 * Pages the pet list fifteen at a time for UIPetMain, keeping the shown slice as a 1-based
 * inclusive range petIndexStart..petIndexEnd. Previous and next clicks shift the range by 15 for
 * the fight or material tab, refresh the page labels and ask the item manager to redraw that
 * slice, then reset the scroll panel. InitPageNum returns to the first page.
 */
using UnityEngine;

public class PetPageMgr : MonoBehaviour {
	
	public UILabel lab_nowPage;
	public UILabel lab_maxPage;
	private UIPetMain uiPetMain;

	public int petIndexStart;
	public int petIndexEnd;
	
	public void InitPetPage(UIPetMain uiPetMain){
		this.uiPetMain=uiPetMain;
		InitPageNum(EPetCombatType.EPetCombat_Combat,1,15);
		uiPetMain.petItemMgr.InitAllItem(EPetCombatType.EPetCombat_Combat);
	}

	public void InitPageNum(EPetCombatType type,int start,int end){
		// Resets to the first page, indices 1 through 15.
		petIndexStart=1;
		petIndexEnd=15;
		UpdatePageNum(type);
	}

	public void UpdatePageNum(EPetCombatType type){
		switch(type){
		case EPetCombatType.EPetCombat_Combat:
			lab_maxPage.text=GetMaxPageNum(EPetCombatType.EPetCombat_Combat).ToString();
			lab_nowPage.text=GetCurrentPage().ToString();
			break;
		case EPetCombatType.EPetCombat_Material:
			lab_maxPage.text=GetMaxPageNum(EPetCombatType.EPetCombat_Material).ToString();
			lab_nowPage.text=GetCurrentPage().ToString();
			break;
		}

	}

	//上一页
	private void OnPageUpClick(){
		switch(uiPetMain.currentTabType){
		case UIPetMain.ETabType.fight:
			// When already on the first page, this returns before adjustPanel and leaves the view
			// untouched.
			if(petIndexStart==1){
				return;
			}
			petIndexStart-=15;
			petIndexEnd-=15;
			UpdatePageNum(EPetCombatType.EPetCombat_Combat);
			uiPetMain.petItemMgr.InitItem(EPetCombatType.EPetCombat_Combat,petIndexStart,petIndexEnd);
			break;
		case UIPetMain.ETabType.meterial:
			if(petIndexStart==1){
				return;
			}
			petIndexStart-=15;
			petIndexEnd-=15;
			UpdatePageNum(EPetCombatType.EPetCombat_Material);
			uiPetMain.petItemMgr.InitItem(EPetCombatType.EPetCombat_Material,petIndexStart,petIndexEnd);
			break;

		}
		uiPetMain.adjustPanel();
	}

	//下一页
	private void OnPageDownClick(){
		// On the m_meterial tab neither case matches, so only adjustPanel runs.
		switch(uiPetMain.currentTabType){
		case UIPetMain.ETabType.fight:
			// Moves on only if another slice starts within the list. With 30 fight pets and start
			// 16, 31 > 30 stops; with 31 pets it moves to 31..45.
			if(petIndexStart+15>DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Pet_fight.Count){
				return;
			}
			petIndexStart+=15;
			petIndexEnd+=15;
			UpdatePageNum(EPetCombatType.EPetCombat_Combat);
			uiPetMain.petItemMgr.InitItem(EPetCombatType.EPetCombat_Combat,petIndexStart,petIndexEnd);
			break;
		case UIPetMain.ETabType.meterial:
			if(petIndexStart+15>DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Pet_meterial.Count){
				return;
			}
			petIndexStart+=15;
			petIndexEnd+=15;
			UpdatePageNum(EPetCombatType.EPetCombat_Material);
			uiPetMain.petItemMgr.InitItem(EPetCombatType.EPetCombat_Material,petIndexStart,petIndexEnd);
			break;
			
		}
		uiPetMain.adjustPanel();
	}

	private int GetCurrentPage(){
		int currentPage=0;
		if(petIndexStart==1){
			currentPage=1;
		}else{
			// Start 31 gives (31-1)/15+1 = 3.
			currentPage=(petIndexStart-1)/15+1;
		}
		return currentPage;
	}

	private int GetMaxPageNum(EPetCombatType type){
		int maxPage=0;
		switch(type){
		case EPetCombatType.EPetCombat_Combat:
			// Takes the ceiling of count/15: 31 pets gives 2, plus 1 for the remainder, so 3
			// pages; an empty list gives 0.
			int combat_num=uiPetMain.GetTargetList(EPetCombatType.EPetCombat_Combat).Count/15;
			if(uiPetMain.GetTargetList(EPetCombatType.EPetCombat_Combat).Count%15!=0){
				combat_num++;
			}
			maxPage=combat_num;
			break;
		case EPetCombatType.EPetCombat_Material:
			int material_num=uiPetMain.GetTargetList(EPetCombatType.EPetCombat_Material).Count/15;
			if(uiPetMain.GetTargetList(EPetCombatType.EPetCombat_Material).Count%15!=0){
				material_num++;
			}
			maxPage=material_num;
			break;
		}
		return maxPage;
	}

	public void SetPageBtnVisible(bool isVisible){
		this.gameObject.SetActive(isVisible);
	}
}
