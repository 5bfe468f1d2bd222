/*
 * Drives one skill-upgrade panel gated by minLevel. InitItemRollContent reads the player role and
 * shows a locked label below minLevel. Otherwise it fills each ItemRollSkill slot from the role's
 * skills for that level, shows the upgrade price, and hides the upgrade button once the target
 * skill is maxed. OnSkillUp checks gold and sends the upgrade request. Its success callback reruns
 * the init and refreshes the gold display, and on the minLevel 1 panel the third success raises a
 * guide event.
 */
using UnityEngine;
using System.Collections.Generic;
public class ItemRollContent : MonoBehaviour {

	public int minLevel;
	public UIGrid grid_item;
	public UILabel lab_price;
	public UILabel lab_unStart;
	public UISprite sp_price;
	public UIButton btn_up;
	
	private ItemRollSkill[] items;
	private RoleNew role;
	private List<RoleSkill> roleSkillList=new List<RoleSkill>();
	
	private ERoleSkillType targetSkillType;
	private int targetSkillTemplateId;
	/// <summary>
	/// Counts successful upgrades on this panel since it was created. It is only counted when
	/// minLevel is 1, and only the value 3 fires the guide event, so later successes fire nothing.
	/// </summary>
	private int clickCount;
	public void InitItemRollContent(){
		role=DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole;
		if(CheckStarted())
		{
			items=grid_item.GetComponentsInChildren<ItemRollSkill>(true);
			roleSkillList=role.RoleSkillsMgr.GetRoleSkills(minLevel);
			InitItem();
			lab_price.text=role.RoleSkillsMgr.GetTargetSkillUpGold(minLevel).ToString();
			if(isUpCompleted()){
				btn_up.gameObject.SetActive(false);
			}
		}
	}

	private bool CheckStarted(){
		if(role.CurrLevel>=minLevel){
			lab_unStart.gameObject.SetActive(false);
			grid_item.gameObject.SetActive(true);
			btn_up.gameObject.SetActive(true);
			return true;
		}else{
			// Below minLevel the label shows the required level and the grid and button are
			// hidden; the caller then refreshes nothing else.
			this.lab_unStart.text=minLevel+"级后开启";
			lab_unStart.gameObject.SetActive(true);
			grid_item.gameObject.SetActive(false);
			btn_up.gameObject.SetActive(false);
			return false;
		}
	}

	private void InitItem(){
		targetSkillType=GetTargetSkillType();
		for(int i=0;i<items.Length;i++){
			// Slots are filled by index, so the skill list for minLevel needs at least as many
			// entries as there are slots. Only slots whose skill type equals the manager's target
			// type get isHasNext true.
			RoleSkill info=roleSkillList[i];
			bool isHasNext=false;
			if(info.SkillType==targetSkillType){
				isHasNext=true;
			}else{
				isHasNext=false;
			}
			items[i].InitItemRoleSkill(info.IconName,info.Des,info.NowValue,info.NextValue,info.Level,info.MaxLevel,isHasNext);
		}
	}

	private bool isUpCompleted(){
		bool isCompleted=false;
		// The skill counts as maxed when the target skill's Level equals its MaxLevel; the caller
		// then hides the upgrade button.
		if(role.RoleSkillsMgr.GetTargetRollSkill(minLevel).Level==role.RoleSkillsMgr.GetTargetRollSkill(minLevel).MaxLevel){
			isCompleted=true;
		}else{
			isCompleted=false;
		}
		return isCompleted;
	}

	private ERoleSkillType GetTargetSkillType(){
		return targetSkillType=role.RoleSkillsMgr.GetTargetERoleSkillType(minLevel);
	}

	//技能升级
	private void OnSkillUp(){
		// With too little gold, a Cancel/Confirm box opens instead of sending a request, and
		// Confirm goes to BuyGold.
		if(role.Gold>=role.RoleSkillsMgr.GetTargetSkillUpGold(minLevel)){
			DevelopEngine.MonoSingleton<MsgLoop>.Instance.UpRoleSkillLevel(role.RoleSkillsMgr.GetTargetSkillLevelTemplateId(minLevel),
			                                                               UpLevelSucceed);
		}else{
			DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示","您的金币不足，是否前去购买金币？",
			                                                                                                                  "取消",null,
			                                                                                                                  "确定",BuyGold);	
		}
	}

	/// <summary>
	/// Ups the level succeed.
	/// </summary>
	private void UpLevelSucceed(){
		InitItemRollContent();
		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").UpdateGoldAndDiamond();
		if(minLevel==1){
			clickCount++;
			if(clickCount==3){
				DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIRole>("UI_Role").OnEvent(ENewGuidEventType.ENewGuidEventType_IntensifyFinish);
			}
		}
	}
	/// <summary>
	/// 跳转到银行系统购买金币
	/// </summary>
	private void BuyGold(){
		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.UnLoadUI("UI_Role");
		DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").OnBuyGoldClick();
	}
	

}
