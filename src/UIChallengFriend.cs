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
}
