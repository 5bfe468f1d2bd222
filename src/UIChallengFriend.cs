using UnityEngine;
using DevelopEngine;

/// <summary>
/// Friend list screen for choosing a friend to challenge.
/// </summary>
public class UIChallengFriend : UIBase
{
	public GameObject obj_upRank;
	public GameObject obj_downRank;
	public DItem_inHall[] itemArr;
	public UIGrid grid_friend;
	public UIPanel panel_friend;

	private RankSystem rankSystem;

	/// <summary>
	/// Shows the first page of online friends, sorted by honor, from
	/// GameInfo.PlayerRole.friendOnlineRankList (filled by the online friend list reply).
	/// </summary>
	public void InitUIChallengFriend()
	{
		rankSystem = new RankSystem(this);
		rankSystem.InitUIchallengFriend();
	}

	private void onUpRankClick()
	{
		rankSystem.upRank();
	}

	private void onDownRankClick()
	{
		rankSystem.downRank();
	}

	/// <summary>
	/// Leaving without challenging ends the challenge the hall's button started.
	/// </summary>
	private void OnBackClick()
	{
		FighterManager.MatchType = EMatchType.EMatchType_Max;
		MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
		MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_ChallengFriend");
	}
}
