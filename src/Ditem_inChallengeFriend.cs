using DevelopEngine;

/// <summary>
/// A player row that can be challenged: the rank row's labels, medal and role icon, and a
/// challenge button that asks the server to challenge this player.
/// </summary>
public class Ditem_inChallengeFriend : DItem_inHall
{
	public enum EChallengeFriendItemType { friend, onlinePlayer }

	/// <summary>
	/// Fills the row the way a rank row is filled (rank -1 shows "无", ranks 1..3 a medal). The
	/// type only says which list the row belongs to; both lists challenge the same way.
	/// </summary>
	public void Init_ItemChallengeFirend(uint userid, int ranking, string nickName, int level, int honor, int roleid, EChallengeFriendItemType type)
	{
		initDitem_isPlayer(true);
		uid = userid;
		lab_nickName.text = nickName;
		lab_level.text = level.ToString();
		lab_honor.text = honor.ToString();
		DItem_inHallDo.SetRank(type == EChallengeFriendItemType.friend ? EDItem_inHallType.friendRankItem : EDItem_inHallType.allRankItem,
			lab_rank, sp_rank, ranking);
		DItem_inHallDo.SetRoleSp(sp_roleIcon, roleid);
	}

	/// <summary>
	/// As UIAccount.OnChallengAgain: the match type is set before the request so the reply and the
	/// cancel path treat it as a challenge.
	/// </summary>
	private void OnChallengeClick()
	{
		FighterManager.MatchType = EMatchType.EmatchType_Challenge;
		MonoSingleton<MsgLoop>.Instance.ClientRequstChallenge(uid);
	}
}
