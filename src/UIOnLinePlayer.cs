/*
 * Online-player list that fills a fixed set of prebuilt rows with players from PlayerRole's online
 * list, ranked by honor. Rows beyond the list length are hidden. The scroll panel's position and
 * clip range are restored to the values captured at init. The change-list button asks MsgLoop for
 * a new list and refreshes through the same path.
 */
using UnityEngine;
using DevelopEngine;
using System.Collections.Generic;
public class UIOnLinePlayer : UIBase {
	
	Ditem_inChallengeFriend[] items;
	public UIPanel panel;
	public UIGrid grid;
	Vector3 initPanelPos;
	Vector4 initPanelClipping;
    List<MsgDefine.Struct_s2c_UserRankingInfo> currList;
	
	public void InitOnLinePlayer(){
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_uiOnLinePlayerShowCount);
		// Rows are collected once, including inactive ones, so every refresh can reuse the same
		// set.
		items = panel.GetComponentsInChildren<Ditem_inChallengeFriend>(true);
		// The panel's starting position and clipping are captured here so AjuestPanel can restore
		// them after each refresh.
		initPanelPos = panel.transform.localPosition;
		initPanelClipping = panel.clipRange;
		currList = new List<MsgDefine.Struct_s2c_UserRankingInfo>();
		UpdatePanel ();
	}
	
	void UpdatePanel()
	{
		// The list is sorted and renumbered in place, so the ranking values in PlayerRole's own
		// list change as well.
		currList = Singleton<GameInfo>.Instance.PlayerRole.OnLineRandomPlayerList;
		RankList (currList);
		for (int i = 0; i < items.Length; i++) {
			if(i<currList.Count)
			{
                items[i].Init_ItemChallengeFirend(currList[i].userid, currList[i].ranking, currList[i].nickName, currList[i].level, currList[i].honor, currList[i].roleid, Ditem_inChallengeFriend.EChallengeFriendItemType.onlinePlayer);
				items[i].gameObject.SetActive(true);
			}else{
				items[i].gameObject.SetActive(false);
			}
		}
		AjuestPanel ();
	}
	
	public void AjuestPanel(){
		
		// The SpringPanel is disabled first, since an active spring would keep moving the panel
		// away from the restored position.
		SpringPanel sp = panel.gameObject.GetComponent<SpringPanel> ();
		if (sp != null) {
			sp.enabled=false;
		}
		panel.gameObject.transform.localPosition = initPanelPos;
		panel.clipRange = initPanelClipping;
		grid.repositionNow = true;
	}
	
	void OnChangeListClick(){
        MonoSingleton<MsgLoop>.Instance.GetOnLinePlayer(UpdatePanel);
	}
	
	public void RankList(List<MsgDefine.Struct_s2c_UserRankingInfo> rankList)
    {
        rankList.Sort(RankByHonor);
		for(int i=0;i<rankList.Count;i++){
			// Ranks are 1-based in sorted order; e.g. honors 50, 80, 70 become 80 (1), 70 (2), 50
			// (3).
			rankList[i].ranking=i+1;
		}
	}
	
	/// <summary>
	/// Returns a negative value when a has more honor, so the list sorts in descending honor; equal
	/// honors compare as 0.
	/// </summary>
	public int RankByHonor(MsgDefine.Struct_s2c_UserRankingInfo a,MsgDefine.Struct_s2c_UserRankingInfo b){
		if(a.honor>b.honor){
			return -1;
		}else if(a.honor<b.honor){
			return 1;
		}else if(a.honor==b.honor){
			return 0;
		}else{
			return b.honor-a.honor;
		}
	}
	
	void OnBackClick(){
		MonoSingleton<UIManager>.Instance.GetUI<UIHall> ("UI_Hall").InitHall ();
		MonoSingleton<UIManager>.Instance.ShowUI<UIHall> ("UI_Hall");
		MonoSingleton<UIManager>.Instance.UnLoadUI ("UI_OnLinePlayer");
	}
	
	void OnPlaySingleClick(){
		MonoSingleton<UIManager>.Instance.GetUI<UITrialGame>("UI_TrialGame").InitUITrialGame();
		MonoSingleton<UIManager>.Instance.ShowUI<UITrialGame>("UI_TrialGame");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_OnLinePlayer");
	}
}
