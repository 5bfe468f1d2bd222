/*
 * Holds static helpers that style hall rows and decide how a player id relates to the local user.
 * DItem_inHall calls checkUserType to classify a player, then passes the result to SetSpAndButton
 * to choose the button and background art. isFriend checks membership by scanning the friend rank
 * list kept in GameInfo. All sprite names come from the static fields on DItem_inHall.
 */
using UnityEngine;
using DevelopEngine;
using MsgDefine;

public class DItem_inHallDo : MonoBehaviour {
    /// <summary>
    /// Looks up the role template by id and sets its HeadIco sprite, fitted through ToolsBasic.
    /// </summary>
    public static void SetRoleSp(UISprite sp, int roleTemId) {
        ToolsBasic.SetSPandFit(sp, GameTables.roleTable.Get(roleTemId).HeadIco);
    }

    /// <summary>
    /// The own-id test comes first, so the local user is classed as mySelf even if that id also
    /// appears in the friend list.
    /// </summary>
    public static EUserTypeToMine checkUserType(uint uid) {

        if (uid == Singleton<GameInfo>.Instance.user.userId) {
            return EUserTypeToMine.mySelf;
        }else if(isFriend(uid)) {
            return EUserTypeToMine.isFriend;
        }else {
            return EUserTypeToMine.isNotFirend;
        }
    }
    /// <summary>
    /// Scans the whole friendRankList and compares each userid with uid; an empty list gives false.
    /// </summary>
    public static bool isFriend(uint uid) {
        bool isF = false;
        foreach(var frUser in Singleton<GameInfo>.Instance.PlayerRole.friendRankList) {
            if(uid==frUser.userid) {
                isF = true;
            }
        }
        return isF;
    }
    /// <summary>
    /// Gives the same result as DItem_inHall.SetRank: a medal sprite for ranks 1–3, and the sprite
    /// hidden for any other rank.
    /// </summary>
    public static void SetRank(EDItem_inHallType itemType, UILabel lab, UISprite sp, int rank) {
        if (rank == DItem_inHall.noRank) {
            lab.text = "无";
        }
        else {
            lab.text = rank.ToString();
        }
        sp.gameObject.SetActive(true);
        if (rank == 1) {
            sp.spriteName = DItem_inHall.spName_firstRank;
        }
        else if (rank == 2) {
            sp.spriteName = DItem_inHall.spName_secondRank;
        }
        else if (rank == 3) {
            sp.spriteName = DItem_inHall.spName_thirdRank;
        }
        else {
            sp.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The self row hides the button and uses the own-row background. Friends and non-friends both
    /// show the button, with the visit or add icon and its matching backing. Any other value only
    /// shows the button with the visit icon and leaves both background sprites unchanged.
    /// </summary>
    public static void SetSpAndButton(UIButton btn_scanAndAdd, UISprite sp_scanAndAdd, UISprite sp_scanAddAddBG, UISprite sp_backGround, EUserTypeToMine userType) {
        switch (userType) {
            case EUserTypeToMine.mySelf:
                btn_scanAndAdd.gameObject.SetActive(false);
                sp_backGround.spriteName = DItem_inHall.spName_myBackGround;
                break;
            case EUserTypeToMine.isFriend:
                btn_scanAndAdd.gameObject.SetActive(true);
                sp_scanAndAdd.spriteName = DItem_inHall.spName_scanFriend;
                sp_scanAddAddBG.spriteName = DItem_inHall.spName_scanFriendBG;
                sp_backGround.spriteName = DItem_inHall.spName_otherBackGround;
                break;
            case EUserTypeToMine.isNotFirend:
                btn_scanAndAdd.gameObject.SetActive(true);
                sp_scanAndAdd.spriteName = DItem_inHall.spName_addFriend;
                sp_scanAddAddBG.spriteName = DItem_inHall.spName_addFriendBG;
                sp_backGround.spriteName = DItem_inHall.spName_otherBackGround;
                break;
            default:
                btn_scanAndAdd.gameObject.SetActive(true);
                sp_scanAndAdd.spriteName = DItem_inHall.spName_scanFriend;
                break;
        }
    }
}
