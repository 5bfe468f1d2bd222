/*
 * Shows another player's profile and lets the user delete that friend. Deletion runs as a
 * confirmation box, then a server request, then a result callback. On success, the friend is
 * removed from the local friendRankList, the hall's ranking is refreshed, and the panel unloads.
 * Feeding pets only requests that friend's pet list.
 */
using UnityEngine;
using DevelopEngine;

public class UIScanFriend : UIBase {
	public UISprite sp_roleIcon;
	public UILabel	lab_name;
	public UILabel lab_level;
	public UILabel lab_friendCount;
	public UILabel lab_petCount;
	public UILabel lab_honorRank;
	public UILabel lab_sign;

	uint firendUid;

	public void InitScanFriend(uint userId,int roleTempId,string name,int level,int friendCount,int threeStarPetCount,int ranking,string sign)
	{
		firendUid=userId;

		sp_roleIcon.spriteName=GameTables.roleTable.Get(roleTempId).InGameIco;
		lab_name.text=name;
		lab_level.text=level.ToString();
		lab_friendCount.text=friendCount.ToString();
		lab_petCount.text=threeStarPetCount.ToString();
		lab_honorRank.text=ranking.ToString();
		// The sign is trimmed first, so blank text and the literal "none" both show the
		// placeholder text.
		sign=sign.Trim();
		if(string.IsNullOrEmpty(sign) || sign=="none")
		{
			lab_sign.text="该好友暂无个性签名";
		}
		else
		{
			lab_sign.text=sign;
		}
		
	}

	void OnDeleteFriendClick()
	{
		
		MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示","您确定要删除该好友吗？","取消",null,"确定",DeleteFriend);

	}

	void DeleteFriend()
	{
		MonoSingleton<MsgLoop>.Instance.DeleteFriend(firendUid,DeleteFriendRet);
	}

	void OnBackClick()
	{
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_ScanFriend");
	}


	void DeleteFriendRet(int ret)
	{
		// Result 0 reports failure and 1 reports success; any other code shows nothing.
		switch(ret)
		{
		case 0:
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示","删除好友失败，请重试","确定",null);
			break;
		case 1:
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示","删除好友成功","确定",whenDeleteFriendSucceed);
			break;
			
		}
	}

	void whenDeleteFriendSucceed()
	{
		DeleteCurrentFriend();
		MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").rankSystem.showAllRank(RankSystem.ERankTypeChangeType.update);
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_ScanFriend");
	}

	void DeleteCurrentFriend()
	{
		for(int i=0,max=Singleton<GameInfo>.Instance.PlayerRole.friendRankList.Count;i<max;i++)
		{
			if(Singleton<GameInfo>.Instance.PlayerRole.friendRankList[i].userid==firendUid)
			{
				// The loop stops at the first match, which also keeps the cached max from running
				// past the shortened list.
				Singleton<GameInfo>.Instance.PlayerRole.friendRankList.Remove(Singleton<GameInfo>.Instance.PlayerRole.friendRankList[i]);
				break;
			}
		}
	}

	void OnFeedPetClick()
	{
		MonoSingleton<MsgLoop>.Instance.RequestFriendPetList(firendUid);
	}
	
	
}
