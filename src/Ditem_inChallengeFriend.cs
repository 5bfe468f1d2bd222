/// <summary>
/// A player row that can be challenged.
/// </summary>
public class Ditem_inChallengeFriend : DItem_inHall
{
	public enum EChallengeFriendItemType { friend, onlinePlayer }

	public void Init_ItemChallengeFirend(uint userid, int ranking, string nickName, int level, int honor, int roleid, EChallengeFriendItemType type) { throw new System.NotImplementedException(); }
}
