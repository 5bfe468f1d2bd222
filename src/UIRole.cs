/*
 * Builds the player's role panel from the shared PlayerRole, showing name, rank, level, experience
 * fill and portrait, then initialises every ItemRollContent under levelContents. A toggle switches
 * between the sign editor and the main upper view, and the commit button sends a non-empty sign to
 * the server. Guide elements can highlight the upgrade-skill button.
 */
using UnityEngine;
using DevelopEngine;
public class UIRole : UIBase {
	public UILabel lab_nickName;
	public UILabel lab_rank;
	public UILabel lab_level;
	public UISprite sp_exp;
	public UISprite sp_role;
	
	public UIInput input_sign;
	public GameObject obj_sign;

	bool isShowingSign=false;

	RoleNew role;

	public GameObject obj_upside;


	public GameObject levelContents;

	ItemRollContent[] itemRoleContents;

    public GameObject obj_clickUpSkill;


	public void InitRole()
	{
		role=Singleton<GameInfo>.Instance.PlayerRole;
		lab_nickName.text=role.NickName;
		lab_rank.text=role.HonorRank.ToString();
		lab_level.text=role.CurrLevel.ToString();


		input_sign.text=role.Sign;
		sp_role.spriteName=GameTables.roleTable.Get(Singleton<GameInfo>.Instance.PlayerRole.RoleId).InGameIco;

		UpdataRoleLevel();

		// Set to true so that the OnSignClick toggle below leaves the panel on the main view with
		// the sign editor hidden.
		isShowingSign=true;
		OnSignClick();

		// Passing true also collects components on inactive children.
		itemRoleContents=levelContents.GetComponentsInChildren<ItemRollContent>(true);

		for(int i=0;i<itemRoleContents.Length;i++)
		{
			itemRoleContents[i].InitItemRollContent();
		}
	}

	void OnBackClick()
	{
		// The hall is refreshed before it is shown, and this panel unloads itself last.
		MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
		MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Role");
	}


	void UpdataRoleLevel()
	{
		sp_exp.fillAmount=role.UpgradeLevelExpPercent();
	}

	public void OnSignClick()
	{
		if(isShowingSign)
		{
			obj_sign.SetActive(false);
			obj_upside.SetActive(true);
			isShowingSign=false;
		}
		else
		{
			obj_upside.SetActive(false);
			obj_sign.SetActive(true);
			isShowingSign=true;
		}
	}



	void OnSignCommitClick()
	{
		if(string.IsNullOrEmpty(input_sign.text))
		{
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("个性签名不能为空");
		}
		else
		{
			MonoSingleton<MsgLoop>.Instance.ModifySign(input_sign.text);	
		}
	}
	
	public void ReciveGuideElement (GuidElement element, bool isvisible)
	{
		if(element.Template.istalking==(int)EIsTalkingGuide.Talking)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetTalkGuide(element,isvisible);
		}
		else
		{
			EUiGuideType type = (EUiGuideType)element.Template.uiEnumType;
			switch(type)
			{
			// Guide types other than clickUpSkill are ignored by this panel.
			case EUiGuideType.clickUpSkill:
				MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible,(EUiGuideType)element.Template.uiEnumType,this.gameObject,obj_clickUpSkill);
				break;
			}
		}
	}
}
