/*
 * Builds one row of the hall ranking list: it shows a player's rank, nickname, level, honor and
 * role icon, and one button that either visits or adds that player. initDItem_inHall fills the row
 * and works out how the player relates to the local user through DItem_inHallDo. It keeps that
 * relation in userType, which ScanAndAdd later reads to choose a request. setToFriend changes
 * userType and redraws the button. The static sprite names are shared with DItem_inHallDo, which
 * reads them when it sets the button and background art.
 */
using UnityEngine;
using MsgDefine;
using DevelopEngine;

public class DItem_inHall : MonoBehaviour {
    public UILabel lab_rank;
    public UILabel lab_nickName;
    public UILabel lab_honor;
    public UILabel lab_level;

    public UISprite sp_rank;
    public UISprite sp_scanAndAdd;
    public UISprite sp_scanAndAddBG;
    public UISprite sp_itemBackGround;
    public UISprite sp_roleIcon;

    public UIButton btn_scanAndAdd;
    /// <summary>
    /// Id of the player shown in this row; ScanAndAdd sends it with the visit request.
    /// </summary>
    public uint uid;

    /// <summary>
    /// Relation of the row's player to the local user, set in initDItem_inHall and changed by
    /// setToFriend; ScanAndAdd branches on it.
    /// </summary>
    private EUserTypeToMine userType;
    private int roleId;

    public static string spName_addFriend = "dating_jiahaoyou";
    public static string spName_scanFriend = "dating_baifang";
    public static string spName_scanFriendBG = "baifanghaoyou_lansedikuang";
    public static string spName_addFriendBG = "baifanghaoyou_lvsedikuang";

    public static string spName_firstRank= "dating_paimingguanjun";
    public static string spName_secondRank= "dating_paimingyajun";
     public static string spName_thirdRank = "dating_paimingjijun";

     public static string spName_otherBackGround = "dating_paimingdikuang";
     public static string spName_myBackGround = "dating_paimingdikuang_ziji";



    /// <summary>
    /// Rank value meaning the player has no rank; SetRank then shows placeholder text instead of a
    /// number.
    /// </summary>
    public static int noRank = -1;
    /// <summary>
    /// initDitem_isPlayer(true) runs first so that the rank, honor and level labels are visible
    /// before they are filled. userType must be set before SetSpAndButton, which picks the button
    /// art from it.
    /// </summary>
    public void initDItem_inHall(EDItem_inHallType itemType, uint uid,  int rank, string nickName, int level, int honor, int roleTemId) {
        initDitem_isPlayer(true);
        this.uid = uid;
        userType = DItem_inHallDo.checkUserType(uid);
        roleId = roleTemId;
        lab_nickName.text = nickName;
        lab_level.text = level.ToString();
        lab_honor.text = honor.ToString();
        SetRank(itemType, lab_rank, sp_rank, rank);
        DItem_inHallDo.SetSpAndButton(btn_scanAndAdd, sp_scanAndAdd, sp_scanAndAddBG, sp_itemBackGround, userType);
        DItem_inHallDo.SetRoleSp(sp_roleIcon, roleId);
          
    }
    /// <summary>
    /// Ranks 1, 2 and 3 get their own medal sprite; any other rank, including noRank, hides the
    /// sprite. For example, rank 2 gives the text "2" and the second-place sprite, and rank 7 gives
    /// "7" with no sprite.
    /// </summary>
    public void SetRank(EDItem_inHallType itemType,UILabel lab,UISprite sp,int rank) {
        if (rank == noRank) {
            lab.text = "无";
        }
        else {
            lab.text = rank.ToString();
        }
        // The sprite is hidden first and shown again only in the three medal branches.
        sp.gameObject.SetActive(false);
        if(rank==1) {
            sp.spriteName = spName_firstRank;
            sp.gameObject.SetActive(true);
        }else  if (rank == 2) {
            sp.spriteName = spName_secondRank;
            sp.gameObject.SetActive(true);
        }else if (rank == 3) {
            sp.spriteName = spName_thirdRank;
            sp.gameObject.SetActive(true);
        }else {
            sp.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// With false the row becomes an empty slot: it shows placeholder nickname text and hides the
    /// rank, honor and level labels. The nickname is not reset on true; initDItem_inHall writes it
    /// afterwards.
    /// </summary>
    public void initDitem_isPlayer(bool isPlayer) {
        lab_rank.gameObject.SetActive(isPlayer);
        if (!isPlayer) {
            lab_nickName.text = "无玩家";
        }
        lab_honor.gameObject.SetActive(isPlayer);
        lab_level.gameObject.SetActive(isPlayer);
        // The rank and button sprites are toggled only when both are assigned; if either is null,
        // neither is changed.
        if (sp_rank != null && sp_scanAndAdd!=null) {
            sp_rank.gameObject.SetActive(isPlayer);
            sp_scanAndAdd.gameObject.SetActive(isPlayer);     
        }
    }


    /// <summary>
    /// Does nothing for the local user's own row, because only the friend and non-friend cases send
    /// a request.
    /// </summary>
    void ScanAndAdd() {
        if (userType == EUserTypeToMine.isFriend) {
            MonoSingleton<MsgLoop>.Instance.ScanFriend(uid);
        }else if (userType == EUserTypeToMine.isNotFirend) {

            Debug.Log("uid" + uid);
            Debug.Log("selfUid" + Singleton<GameInfo>.Instance.user.userId);
			// Passes the row itself rather than the uid, so the add-friend path gets the whole row
			// object.
			MonoSingleton<MsgLoop>.Instance.AddFriend(this);
        }
    }
    /// <summary>
    /// Marks the player as a friend and applies the art again, so the button switches from add to
    /// visit.
    /// </summary>
    public void setToFriend() {
        userType = EUserTypeToMine.isFriend;
        DItem_inHallDo.SetSpAndButton(btn_scanAndAdd, sp_scanAndAdd, sp_scanAndAddBG, sp_itemBackGround, userType);

    }
    void Start() {

    }

    void Update() {

    }

}
