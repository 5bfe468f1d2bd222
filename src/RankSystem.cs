/*
 * Drives a paged leaderboard list: one shared array of list-item views shows up to 20 ranking
 * entries for the global, friend or challenge-friend view. The entry lists live on the GameInfo
 * singleton's PlayerRole, and this class only reads, sorts and re-numbers them in place. Each page
 * change moves a 20-entry window (start/end, 1-based), then either asks MsgLoop for a new global
 * page or slices the local friend list. InitDItemInHall redraws the items, restores the scroll
 * panel and then re-decides the up/down buttons in checkSetRankBtnVisible. initRankSystem or
 * InitUIchallengFriend must run first, because they set the view type and create the reused friend
 * slice list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RankSystem
{
    private UIHall uiHall;
    /// <summary>
    /// Reused output of PickFriendRankList: it is cleared and refilled on each call, so a caller
    /// holding the returned list sees it change on the next page.
    /// </summary>
    private List<MsgDefine.Struct_s2c_UserRankingInfo> currentFriendList;

    /// <summary>
    /// Window of the global ranking currently requested, as 1-based inclusive ranks, for example
    /// 21..40 on the second page.
    /// </summary>
    public int allRankStart;
    public int allRankEnd;

    public int friendRankStart;
    public int friendRankEnd;

    /// <summary>
    /// Window into the online friend list for the challenge view; it starts at 1..20 and moves by
    /// 20 per page.
    /// </summary>
    public int changeRankStart = 1;
    public int changeRankEnd = 20;

    private ERankType currentRankType;

    private DItem_inHall[] ditemArr;
    private UIGrid dItemListGrid;
    private UIPanel ditemListPanel;
    private GameObject obj_upRank;
    private GameObject obj_downRank;

    /// <summary>
    /// Clip range and local position captured at construction, restored on every redraw so each new
    /// page starts scrolled to the top.
    /// </summary>
    private Vector4 ditemPanelClipe;
    private Vector3 ditemPanelTransform;

    public enum ERankType
    {
        all = 1,
        friend = 2,
        challenge = 3,
        onLinePlayer = 4,
    }

    public enum ERankTypeChangeType
    {
        update = 1,
        init = 2,
    }

    /// <summary>
    /// Hall variant: uiHall is kept because the all and friend branches of InitDItemInHall call
    /// SetTabType on it.
    /// </summary>
    public RankSystem(UIHall uiHall)
    {
        this.uiHall = uiHall;
        this.obj_upRank = uiHall.obj_upRank;
        this.obj_downRank = uiHall.obj_downRank;
        this.ditemArr = uiHall.ditemArr;
        this.dItemListGrid = uiHall.dItemListGrid;
        this.ditemListPanel = uiHall.dItemListPanel;
        this.ditemPanelClipe = this.ditemListPanel.clipRange;
        this.ditemPanelTransform = this.ditemListPanel.transform.localPosition;
        // Replaces the array taken from uiHall; passing true also collects inactive children, so
        // slots hidden on a short page are still found.
        this.ditemArr = dItemListGrid.GetComponentsInChildren<DItem_inHall>(true);
    }

    /// <summary>
    /// Challenge variant: uiHall is not assigned here, while the all and friend branches of
    /// InitDItemInHall call into it.
    /// </summary>
    public RankSystem(UIChallengFriend uichallengFriend)
    {
        this.obj_upRank = uichallengFriend.obj_upRank;
        this.obj_downRank = uichallengFriend.obj_downRank;
        this.ditemArr = uichallengFriend.itemArr;
        dItemListGrid = uichallengFriend.grid_friend;
        ditemListPanel = uichallengFriend.panel_friend;
        // Storing Ditem_inChallengeFriend components in the DItem_inHall[] field requires that
        // type to derive from DItem_inHall; the cast in the challenge branch of InitDItemInHall
        // relies on the same.
        ditemArr = dItemListGrid.GetComponentsInChildren<Ditem_inChallengeFriend>(true);
        ditemPanelClipe = this.ditemListPanel.clipRange;
        ditemPanelTransform = this.ditemListPanel.gameObject.transform.localPosition;
    }

    /// <summary>
    /// Reads and writes go straight to PlayerRole.allRankList on the GameInfo singleton, so
    /// whatever fills that list changes what this class shows.
    /// </summary>
    public List<MsgDefine.Struct_s2c_UserRankingInfo> m_allRankInfoList
    {
        get { return DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.allRankList; }
        set { DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.allRankList = value; }
    }

    public List<MsgDefine.Struct_s2c_UserRankingInfo> m_friendRankInfoList
    {
        get { return DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendRankList; }
        set { DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendRankList = value; }
    }

    /// <summary>
    /// Resets every window to 1..20, selects the global view and draws the cached first page;
    /// UIHall calls it from the callback of its 1..20 global ranking request.
    /// </summary>
    public void initRankSystem()
    {
        allRankStart = 1;
        allRankEnd = 20;

        friendRankStart = 1;
        friendRankEnd = 20;

        currentRankType = ERankType.all;

        // A fresh list is needed before PickFriendRankList runs, since that method adds to this
        // field without creating it.
        currentFriendList = new List<MsgDefine.Struct_s2c_UserRankingInfo>();

        checkSetRankBtnVisible();

        InitDItemInHall(m_allRankInfoList);
    }

    /// <summary>
    /// Sets up the challenge screen: the view type becomes challenge, so PickFriendRankList slices
    /// friendOnlineRankList rather than friendRankList.
    /// </summary>
    public void InitUIchallengFriend()
    {
        currentFriendList = new List<MsgDefine.Struct_s2c_UserRankingInfo>();

        currentRankType = ERankType.challenge;

        changeRankStart = 1;
        changeRankEnd = 20;

        checkSetRankBtnVisible();

        InitDItemInHall(this.PickFriendRankList());
    }

    /// <summary>
    /// Redraws the item slots from rankInfoList, which for the friend views is already the 20-entry
    /// slice and for the global view is the fetched page.
    /// </summary>
    public void InitDItemInHall(List<MsgDefine.Struct_s2c_UserRankingInfo> rankInfoList)
    {
        switch (currentRankType)
        {
            case ERankType.all:
                // Global entries are not re-sorted, only tie-merged in place: adjacent entries
                // with equal honor take the earlier entry's ranking.
                ReRankList(rankInfoList);
                uiHall.SetTabType(ERankType.all);
                break;
            case ERankType.friend:
                uiHall.SetTabType(ERankType.friend);
                break;
        }

        for (int k = 0; k < ditemArr.Length; k++)
        {
            // Names run item11, item12, and so on; with two digits for k up to 88, alphabetical
            // order matches slot order if the grid sorts children by name.
            ditemArr[k].gameObject.name = ("item" + (k + 10 + 1));
        }

        // With 7 entries, slots 0 to 6 are active and the rest inactive; with 20 or more, every
        // slot is active.
        if (rankInfoList.Count < 20)
        {
            for (int k = 0; k < ditemArr.Length; k++)
            {
                if (k < rankInfoList.Count)
                {
                    ditemArr[k].gameObject.SetActive(true);
                }
                else
                {
                    ditemArr[k].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            foreach (DItem_inHall dItem_inHall in ditemArr)
            {
                dItem_inHall.gameObject.SetActive(true);
            }
        }

        if (rankInfoList.Count == 0)
        {
        }
        else
        {
            // Only slot 0 gets this call, and only when there is at least one entry.
            ditemArr[0].initDitem_isPlayer(true);
        }

        // Indexes ditemArr by entry position, so the list must not have more entries than there
        // are slots.
        for (int i = 0; i < rankInfoList.Count; i++)
        {
            MsgDefine.Struct_s2c_UserRankingInfo rankInfo = rankInfoList[i];

            switch (currentRankType)
            {
                case ERankType.all:
                    DItem_inHall allDitem = ditemArr[i];
                    allDitem.initDItem_inHall(EDItem_inHallType.allRankItem, rankInfo.userid, rankInfo.ranking, rankInfo.nickName, rankInfo.level, rankInfo.honor, rankInfo.roleid);
                    break;
                case ERankType.friend:
                    DItem_inHall friendDitem = ditemArr[i];
                    friendDitem.initDItem_inHall(EDItem_inHallType.friendRankItem, rankInfo.userid, rankInfo.ranking, rankInfo.nickName, rankInfo.level, rankInfo.honor, rankInfo.roleid);
                    break;
                case ERankType.challenge:
                    // Challenge slots are Ditem_inChallengeFriend components, so the cast matches
                    // what the challenge constructor collected.
                    Ditem_inChallengeFriend challengDitem = (Ditem_inChallengeFriend)ditemArr[i];
                    challengDitem.Init_ItemChallengeFirend(rankInfo.userid, rankInfo.ranking, rankInfo.nickName, rankInfo.level, rankInfo.honor, rankInfo.roleid, Ditem_inChallengeFriend.EChallengeFriendItemType.friend);
                    break;
                default:
                    break;
            }
        }

        // The closing checkSetRankBtnVisible call shows both buttons again and then applies its
        // own rules, so that call decides the final state.
        if (rankInfoList.Count < 20)
        {
            obj_downRank.SetActive(false);
        }

        // Disabling the panel's spring animation keeps an in-flight scroll from moving the panel
        // again after its position and clip range are restored below.
        SpringPanel springPanel = this.ditemListPanel.gameObject.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            springPanel.enabled = false;
        }
        this.ditemListPanel.gameObject.transform.localPosition = this.ditemPanelTransform;
        this.ditemListPanel.clipRange = this.ditemPanelClipe;

        // Asks the grid to lay out its children again, since slots were just activated or
        // deactivated.
        dItemListGrid.repositionNow = true;
        checkSetRankBtnVisible();
    }


    /// <summary>
    /// Shows both buttons, then hides the ones the current view cannot use. Up is hidden on the
    /// first page. Down is hidden at the list end or when the window end is 300.
    /// </summary>
    private void checkSetRankBtnVisible()
    {
        obj_upRank.SetActive(true);
        obj_downRank.SetActive(true);

        switch (currentRankType)
        {
            case ERankType.all:
                if (allRankStart == 1)
                    obj_upRank.SetActive(false);
                // The global list only holds the page last fetched, so a page with other than 20
                // entries counts as the last; window 281..300 also stops paging.
                if (DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.allRankList.Count != 20 || allRankEnd == 300)
                {
                    obj_downRank.SetActive(false);
                }
                break;
            case ERankType.friend:
                if (friendRankStart == 1)
                    obj_upRank.SetActive(false);
                // Example: with 25 friends, end 20 keeps down visible; after one downRank the end
                // is 40, 40 >= 25 hides it.
                if (friendRankEnd >= DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendRankList.Count || friendRankEnd == 300)
                {
                    obj_downRank.SetActive(false);
                }
                break;
            case ERankType.challenge:
                if (changeRankStart == 1)
                    obj_upRank.SetActive(false);
                if (changeRankEnd >= DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendOnlineRankList.Count || changeRankEnd == 300)
                {
                    obj_downRank.SetActive(false);
                }
                break;
        }

        dItemListGrid.repositionNow = true;
    }


    private void setRankBtnVisible(bool upBtnVisible, bool downBtnVisible)
    {
        if (upBtnVisible)
        {
            obj_upRank.SetActive(true);
        }
        else
        {
            obj_upRank.SetActive(false);
        }

        if (downBtnVisible)
        {
            obj_downRank.SetActive(true);
        }
        else
        {
            obj_downRank.SetActive(false);
        }
    }


    /// <summary>
    /// init redraws only when switching from another view, so re-selecting the global tab does
    /// nothing; update always redraws the cached global page.
    /// </summary>
    public void showAllRank(ERankTypeChangeType type)
    {
        if (type == ERankTypeChangeType.init)
        {
            if (currentRankType != ERankType.all)
            {
                currentRankType = ERankType.all;
                checkSetRankBtnVisible();

                InitDItemInHall(m_allRankInfoList);
            }
        }
        else if (type == ERankTypeChangeType.update)
        {
            checkSetRankBtnVisible();

            InitDItemInHall(m_allRankInfoList);
        }
    }

    /// <summary>
    /// Switches to the friend view and draws the first slice; it does nothing if the friend view is
    /// already shown.
    /// </summary>
    public void showFriendRank()
    {
        if (currentRankType != ERankType.friend)
        {
            currentRankType = ERankType.friend;
            checkSetRankBtnVisible();

            InitDItemInHall(PickFriendRankList());
        }
    }

    /// <summary>
    /// Moves the active window back by 20. The global view sends a request for the new window to
    /// MsgLoop and does not redraw here. The friend views redraw from local data at once.
    /// </summary>
    public void upRank()
    {
        if (currentRankType == ERankType.all)
        {
            allRankStart -= 20;
            allRankEnd -= 20;

            checkSetRankBtnVisible();

            // Cleared before each page request; its effect lies in MainGame.
            DevelopEngine.MonoSingleton<MainGame>.Instance.updateAllRankingWhenStart = false;
            DevelopEngine.MonoSingleton<MsgLoop>.Instance.GetGlobalRanking(allRankStart, allRankEnd);
        }
        else if (currentRankType == ERankType.friend)
        {
            friendRankStart -= 20;
            friendRankEnd -= 20;

            checkSetRankBtnVisible();

            InitDItemInHall(PickFriendRankList());
        }
        else if (currentRankType == ERankType.challenge)
        {
            changeRankStart -= 20;
            changeRankEnd -= 20;

            checkSetRankBtnVisible();

            InitDItemInHall(PickFriendRankList());
        }
    }

    /// <summary>
    /// Mirrors upRank forward by 20, for example friend window 1..20 to 21..40; the friend views
    /// redraw, and InitDItemInHall ends with the button check.
    /// </summary>
    public void downRank()
    {
        if (currentRankType == ERankType.all)
        {
            allRankStart += 20;
            allRankEnd += 20;

            DevelopEngine.MonoSingleton<MainGame>.Instance.updateAllRankingWhenStart = false;
            DevelopEngine.MonoSingleton<MsgLoop>.Instance.GetGlobalRanking(allRankStart, allRankEnd);
        }
        else if (currentRankType == ERankType.friend)
        {
            friendRankStart += 20;
            friendRankEnd += 20;

            InitDItemInHall(PickFriendRankList());
        }
        else if (currentRankType == ERankType.challenge)
        {
            changeRankStart += 20;
            changeRankEnd += 20;

            InitDItemInHall(PickFriendRankList());
        }
    }

    /// <summary>
    /// Sorts the full friend or online-friend list, numbers it, merges ties, then copies the
    /// entries whose 0-based index falls inside the window. For any other view the previous slice
    /// is returned unchanged.
    /// </summary>
    private List<MsgDefine.Struct_s2c_UserRankingInfo> PickFriendRankList()
    {
        if (currentRankType == ERankType.friend)
        {
            // Both steps modify the shared PlayerRole list in place: RankList orders it and
            // numbers it 1..n, and ReRankList then gives tied honor equal rankings.
            RankList(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendRankList);
            ReRankList(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendRankList);

            if (currentFriendList != null)
            {
                currentFriendList.Clear();
            }

            for (int i = 0; i < DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendRankList.Count; i++)
            {
                // Window 21..40 maps to indices 20..39; with 25 friends this copies indices 20 to
                // 24, five entries.
                if (i >= (friendRankStart - 1) && i <= (friendRankEnd - 1))
                {
                    currentFriendList.Add(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendRankList[i]);
                }
            }
        }
        else if (currentRankType == ERankType.challenge)
        {
            RankList(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendOnlineRankList);
            ReRankList(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendOnlineRankList);

            if (currentFriendList != null)
            {
                currentFriendList.Clear();
            }

            for (int i = 0; i < DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendOnlineRankList.Count; i++)
            {
                if (i >= (changeRankStart - 1) && i <= (changeRankEnd - 1))
                {
                    currentFriendList.Add(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.friendOnlineRankList[i]);
                }
            }
        }
        return currentFriendList;
    }

    /// <summary>
    /// Expects the list ordered by honor. For honors 50, 50, 40, 40 with rankings 1 to 4, the
    /// result is 1, 1, 3, 3. Later ties copy the already-copied value, so a run of equal honor all
    /// take the run's first ranking.
    /// </summary>
    public void ReRankList(List<MsgDefine.Struct_s2c_UserRankingInfo> rankList)
    {
        for (int i = 0; i < rankList.Count; i++)
        {
            // Assigning ranking through the list indexer compiles only if the entry type is a
            // class, so the change lands on the shared entry objects.
            if (i != 0 && rankList[i].honor == rankList[i - 1].honor)
            {
                rankList[i].ranking = rankList[i - 1].ranking;
            }
        }
    }

    public void RankList(List<MsgDefine.Struct_s2c_UserRankingInfo> rankList)
    {
        // List.Sort is not stable, so entries with equal honor may come out in any order.
        rankList.Sort(new Comparison<MsgDefine.Struct_s2c_UserRankingInfo>(RankListRule));
        for (int i = 0; i < rankList.Count; i++)
        {
            // Numbers entries by position after sorting, giving ranking 1 to the highest honor.
            rankList[i].ranking = (i + 1);
        }
    }

    /// <summary>
    /// Orders entries by descending honor: a negative result puts a before b when a has more honor.
    /// </summary>
    public int RankListRule(MsgDefine.Struct_s2c_UserRankingInfo a, MsgDefine.Struct_s2c_UserRankingInfo b)
    {
        if (a.honor > b.honor)
        {
            return -1;
        }
        if (a.honor < b.honor)
        {
            return 1;
        }
        if (a.honor == b.honor)
        {
            return 0;
        }
        return b.honor - a.honor;
    }
}
