using System;
using System.Collections.Generic;
using System.IO;
using DevelopEngine;
using Development.Network;
using MsgDefine;
using UnityEngine;

/// <summary>
/// Client loop of the game server: owns the TCP connection, dispatches what arrives and sends the
/// requests of the screens.
/// </summary>
public class MsgLoop : MonoSingleton<MsgLoop>
{
	public delegate bool MsgProcDelegate(MsgUsn usn);
	public delegate void ItemBuySucceedMethod();
	public delegate void UpdatePetViewCallBack();
	public delegate void UpPetStarLevelCallBack(UICelebrate.ECelebrateType type);
	public delegate void DegraceCdRes();

	public enum EFirstViewType { guide, getDayAward }
	public enum ESearchPlayerType { byId }

	public static bool IsConnect;
	public static HeartJump Heart;
	public int refuseChallengtCount;

	private static GameConnector m_connector;
	private Action<bool> m_connectCallBack;
	private Dictionary<EMsgID, MsgProcDelegate> m_procs = new Dictionary<EMsgID, MsgProcDelegate>();
	private MsgSn smallMsgSn = new MsgSn(128);
	public MsgSn SmallMsgSn { get { smallMsgSn.Reset(); return smallMsgSn; } }

	private EShopMainType m_shopMainType;
	private EShopShowType m_shopShowType;
	private bool m_isShopForPrePlay;
	private Dictionary<int, ItemBuySucceedMethod> m_buyCallBacks = new Dictionary<int, ItemBuySucceedMethod>();
	private Dictionary<int, Action<uint>> m_buyCdCallBacks = new Dictionary<int, Action<uint>>();
	private Action m_giftCallBack;
	private UpdatePetViewCallBack m_petViewCallBack;
	private UpPetStarLevelCallBack m_starUpCallBack;
	private DegraceCdRes m_degraceCdSucceed;
	private DegraceCdRes m_degraceCdFail;
	private Action<int> m_thankCallBack;
	private List<uint> m_friends = new List<uint>();
	private uint m_addingFriend;
	private DItem_inHall m_addingFriendItem;
	private Action<List<Struct_s2c_UserRankingInfo>> m_searchCallBack;
	private Action<int> m_deleteFriendCallBack;
	private uint m_deletingFriend;
	private Action m_roleSkillCallBack;
	private Action<Msg_s2c_UseItemRet> m_useItemCallBack;
	private Action m_rankCallBack;
	private Action m_myRankCallBack;
	private Action m_cacheMsgCallBack;
	private Dictionary<int, Action> m_awardCallBacks = new Dictionary<int, Action>();
	private Action m_onLinePlayerCallBack;
	private uint m_askedChallengeId;

	void Start()
	{
		m_procs.Add(EMsgID.EmsgID_ServerClose, OnServerClose);
		m_procs.Add(EMsgID.EmsgID_s2c_CreateRole, OnCreateRole);
		m_procs.Add(EMsgID.EmsgID_d2s_s2d_s2c_RoleInfo, OnRoleInfo);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseNotice, OnNotice);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseLoginAward, OnLoginAward);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseGetLoginAwardRet, OnGetLoginAwardRet);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseGolobalRankingInfo, OnGlobalRanking);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseFriendRankingInfo, OnFriendRanking);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateGlobalRanking, OnMyRanking);
		m_procs.Add(EMsgID.EmsgID_s2c_WorldChatMsgs, OnCacheChatMsgs);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateGold, OnUpdateGold);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateStone, OnUpdateStone);
		m_procs.Add(EMsgID.EmsgID_s2c_ShopInfo, OnShopInfo);
		m_procs.Add(EMsgID.EmsgID_s2c_BuyResult, OnBuyResult);
		m_procs.Add(EMsgID.EmsgID_s2c_AddItem, OnAddItem);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateItemCount, OnUpdateItemCount);
		m_procs.Add(EMsgID.EmsgID_s2c_RemoveItem, OnRemoveItem);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateFreeBuyInfo, OnUpdateFreeBuyInfo);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateAllBuyInfo, OnUpdateAllBuyInfo);
		m_procs.Add(EMsgID.EmsgID_s2c_s2d_CreatePet, OnCreatePet);
		m_procs.Add(EMsgID.EmsgID_s2c_ShowBoxItems, OnShowBoxItems);
		m_procs.Add(EMsgID.EmsgID_PlatformGiftBagRetToClient, OnGiftBagRet);
		m_procs.Add(EMsgID.EmsgID_s2c_PaySuccess, OnPaySuccess);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseFeedPetRet, OnFeedPetRet);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseStarUpRet, OnStarUpRet);
		m_procs.Add(EMsgID.EmsgID_s2c_ClearPetFeedCdRet, OnClearPetFeedCdRet);
		m_procs.Add(EMsgID.EmsgID_s2c_ResetAllPetFeedCount, OnResetAllPetFeedCount);
		m_procs.Add(EMsgID.EmsgID_s2c_Change_Pet, OnChangePet);
		m_procs.Add(EMsgID.EmsgID_s2c_RemovePet, OnRemovePet);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseResolvePetRet, OnPetsGone);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseSellPetRet, OnPetsGone);
		m_procs.Add(EMsgID.EmsgID_s2c_ThankFriendRet, OnThankFriendRet);
		m_procs.Add(EMsgID.EmsgID_s2c_AddVisitRecord, OnAddVisitRecord);
		m_procs.Add(EMsgID.EmsgID_s2c_RemoveVisitRecord, OnRemoveVisitRecord);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseAddFriendRet, OnAddFriendRet);
		m_procs.Add(EMsgID.EmsgID_s2c_SearchPlayerRet, OnSearchPlayerRet);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseFriendInfo, OnFriendInfo);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseRemoveFriend, OnRemoveFriendRet);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseFeedPetList, OnFriendPetList);
		m_procs.Add(EMsgID.EmsgID_s2c_AddEmail, OnAddEmail);
		m_procs.Add(EMsgID.EmsgID_s2c_ReadEmail, OnReadEmail);
		m_procs.Add(EMsgID.EmsgID_s2c_RemoveEmail, OnRemoveEmail);
		m_procs.Add(EMsgID.EmsgID_c2s_s2c_Chat, OnChat);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateSignature, OnUpdateSignature);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseIntensifyRoleSkillRet, OnRoleSkillRet);
		m_procs.Add(EMsgID.EmsgID_s2c_ResetDayTask, OnResetDayTask);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateDayTaskProccess, OnUpdateTask);
		m_procs.Add(EMsgID.EmsgID_s2c_CompleteTask, OnCompleteTask);
		m_procs.Add(EMsgID.EmsgID_s2c_GetTaskAwardRet, OnGetTaskAwardRet);
		m_procs.Add(EMsgID.EmsgID_s2c_UseItemRet, OnUseItemRet);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateExp, OnUpdateExp);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateLevel, OnUpdateLevel);
		m_procs.Add(EMsgID.EmsgID_s2c_UpdateHonor, OnUpdateHonor);
		m_procs.Add(EMsgID.EmsgID_s2c_CombatInfo, OnCombatInfo);
		m_procs.Add(EMsgID.EmsgID_s2c_Account, OnAccount);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseOnlineFriends, OnOnlineFriends);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseFreePlayerList, OnFreePlayerList);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseCanChallenge, OnResponseCanChallenge);
		m_procs.Add(EMsgID.EmsgID_s2c_RequstChallenge, OnRequstChallenge);
		m_procs.Add(EMsgID.EmsgID_c2s_s2c_ResponseChallenge, OnResponseChallenge);
		m_procs.Add(EMsgID.EmsgID_s2c_ResponseCancelChallenge, OnResponseCancelChallenge);
	}

	/// <summary>
	/// Reports a finished connect, then handles one queued message per frame: the current online
	/// fight's table first, then this loop's own.
	/// </summary>
	void Update()
	{
		if (m_connectCallBack != null && m_connector.ConnectRet != Development.Network.Tcp.EConnectRet.EConnect_None)
		{
			Action<bool> callBack = m_connectCallBack;
			m_connectCallBack = null;
			IsConnect = m_connector.ConnectRet == Development.Network.Tcp.EConnectRet.EConnect_Success;
			Heart.IsConnect = IsConnect;
			callBack(IsConnect);
		}
		if (GameMsgQueue.Instance.Count > 0)
		{
			MsgStruct ms = GameMsgQueue.Instance.DeQueue();
			if (ms != null)
			{
				MsgUsn usn = new MsgUsn(ms.msgBody);
				EMsgID id = (EMsgID)ms.msgID;
				GameFighter fighter = FighterManager.CurrFighter as GameFighter;
				MsgProcDelegate proc;
				if ((fighter != null && fighter.m_msgProc.TryGetValue(id, out proc)) || m_procs.TryGetValue(id, out proc))
				{
					if (!proc(usn))
					{
						Debug.Log("消息id=" + ms.msgID + " return false");
					}
				}
				else
				{
					Debug.Log("未知消息id=" + ms.msgID);
				}
			}
		}
	}

	/// <summary>
	/// One message through the small buffer (the fights send theirs this way too).
	/// </summary>
	public void Send(MsgBase msg)
	{
		MsgSn sn = SmallMsgSn;
		msg.Sn(sn);
		Send(sn.GetMsg(), sn.CalcLen());
	}

	public static void SendJump(MemoryStream stream, uint len)
	{
		if (m_connector != null)
		{
			m_connector.SendMsg(stream, len);
		}
	}

	public void Send(MemoryStream stream, uint len)
	{
		if (!IsConnect)
		{
			Debug.LogError("not connected, message dropped");
			return;
		}
		m_connector.SendMsg(stream, len);
	}

	public void ConnectServer(string ip, int port, Action<bool> callBack)
	{
		if (Heart == null)
		{
			Heart = new HeartJump();
			Heart.Start();
		}
		CloseConnect();
		m_connector = new GameConnector();
		m_connector.InitNetWork(0, 16384, EmsgFrom.EmsgFrom_Game);
		m_connectCallBack = callBack;
		m_connector.Connect(ip, port);
	}

	public void CloseConnect()
	{
		if (m_connector != null)
		{
			m_connector.Close(true);
		}
		IsConnect = false;
		if (Heart != null)
		{
			Heart.IsConnect = false;
		}
	}

	/// <summary>
	/// Connects to line 1 of the chosen region and asks to enter the game; the server answers with
	/// the create-role request or the role data.
	/// </summary>
	public void LoginSuccessEnterRegion()
	{
		MsgRegionInfoToClient region = Singleton<GameInfo>.Instance.user.regionMsg;
		ConnectServer(region.serverIp1, region.serverPort1, OnEnterRegionConnect);
	}

	private void OnEnterRegionConnect(bool isSuccess)
	{
		if (!isSuccess)
		{
			MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("连接服务器失败，请重试");
			MonoSingleton<UIManager>.Instance.ShowUI<UINotice>("UI_Notice");
			return;
		}
		MsgUserEnterGame msg = new MsgUserEnterGame();
		msg.userid = Singleton<GameInfo>.Instance.user.userId;
		msg.userName = Singleton<GameInfo>.Instance.user.userName;
		Send(msg);
	}

	private bool OnServerClose(MsgUsn usn)
	{
		MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
		MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "与服务器断开连接，请重试或重新启动", "确定", MonoSingleton<MainGame>.Instance.BackToNetUI);
		return true;
	}

	private bool OnCreateRole(MsgUsn usn)
	{
		MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MainMenu");
		MonoSingleton<UIManager>.Instance.GetUI<UICreateRole>("UI_CreateRole").InitRoleCreate();
		MonoSingleton<UIManager>.Instance.ShowUI<UICreateRole>("UI_CreateRole");
		return true;
	}

	public void RequestCreateRole(int roleId, string nickName)
	{
		Msg_c2s_CreateRole msg = new Msg_c2s_CreateRole();
		msg.RoleTemId = roleId;
		msg.NickName = nickName;
		Send(msg);
	}

	/// <summary>
	/// The role data fills the player role and the systems that keep it, then the hall opens and
	/// the first views (notices, login award, guide) follow.
	/// </summary>
	private bool OnRoleInfo(MsgUsn usn)
	{
		Msg_d2s_s2d_s2c_RoleInfo msg = new Msg_d2s_s2d_s2c_RoleInfo();
		msg.Usn(usn);
		RoleNew role = new RoleNew(msg.Pets);
		role.RoleUid = msg.uid;
		role.RoleId = msg.RoldId;
		role.NickName = msg.NickName;
		role.Gold = msg.Gold;
		role.Diamond = msg.Stone;
		role.CurrExp = msg.CurrExp;
		role.CurrLevel = msg.Level;
		role.Honor = msg.Honor;
		role.Sign = msg.Signature;
		role.HonorRank = msg.TotalRanking;
		role.ContinueLogin = msg.ContinueLogin;
		role.MonthTotalLogin = msg.MonthTotalLogin;
		role.TargetPet = msg.currPetuid;
		Singleton<GameInfo>.Instance.PlayerRole = role;
		m_friends = msg.Friends;
		foreach (uint friend in msg.Friends)
		{
			role.AddFriend(friend);
		}
		role.RoleSkillsMgr.InitRoleSkills(msg.RoleAtrr, role);
		role.PetMgr.AddPet(msg.Pets, role, true);
		role.ItemSystem.InitItemFromServer(msg.Items, msg.FreeShopCount, msg.ShopCount, msg.ShopItemCd);
		role.ItemSystem.QuickItemManager.InitQuickItemsFromServer(msg.QuickItem, role);
		role.InitShopFromLocal();
		GameInfo.Guid = new GuidManager(msg.NewGuideFinish);
		MonoSingleton<TaskManager>.Instance.InitTask(msg.Tasks);
		MonoSingleton<MessageManager>.Instance.initEmailMsg(msg.Emails);
		MonoSingleton<MessageManager>.Instance.initComeMsg(msg.visitRecords);

		// The friends' ranking is asked first, so it has arrived when the hall's global page is drawn.
		RequestFriendRanking();

		MonoSingleton<MainGame>.Instance.isInGame = true;
		MonoSingleton<MainGame>.Instance.FirstGoInToHall = true;
		MonoSingleton<UIManager>.Instance.UnLoadAll();
		MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").InitNetMain(role.Gold, role.Diamond);
		MonoSingleton<UIManager>.Instance.ShowUI<UINetMain>("UI_NetMain");
		MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
		MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
		MonoSingleton<SoundManager>.Instance.StopAllMusic();
		MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.mainBackGround, true);

		Send(new Msg_c2s_RequstNotice());
		return true;
	}

	/// <summary>
	/// The quick bar as the player left it; the server keeps it and does not answer.
	/// </summary>
	public void UpQuickItem(List<long> quickItems)
	{
		Msg_c2s_ChangeQuickItem msg = new Msg_c2s_ChangeQuickItem();
		msg.quickItems = quickItems;
		Send(msg);
	}

	private bool OnNotice(MsgUsn usn)
	{
		Msg_s2c_ResponseNotice msg = new Msg_s2c_ResponseNotice();
		msg.Usn(usn);
		if (msg.notices.Count == 0)
		{
			FirstViewControll(EFirstViewType.getDayAward, true);
			return true;
		}
		MonoSingleton<UIManager>.Instance.GetUI<UINetNotice>("UI_NetNotice").InitNetNotice(msg.notices);
		MonoSingleton<UIManager>.Instance.ShowUI<UINetNotice>("UI_NetNotice");
		return true;
	}

	/// <summary>
	/// The views shown one after another on entering: the login award after the notices, then the
	/// guide after the award.
	/// </summary>
	public void FirstViewControll(EFirstViewType type, bool isView)
	{
		if (!isView)
		{
			return;
		}
		switch (type)
		{
			case EFirstViewType.getDayAward:
				Send(new Msg_c2s_RequstLoginAward());
				break;
			case EFirstViewType.guide:
				GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEventType_EnterMainUI);
				break;
		}
	}

	private bool OnLoginAward(MsgUsn usn)
	{
		Msg_s2c_ResponseLoginAward msg = new Msg_s2c_ResponseLoginAward();
		msg.Usn(usn);
		if (!msg.isGet)
		{
			FirstViewControll(EFirstViewType.guide, true);
			return true;
		}
		MonoSingleton<UIManager>.Instance.GetUI<UIDayAward>("UI_DayAward").InitDayAward(msg.continueAwards, msg.MonthTotalAwards);
		MonoSingleton<UIManager>.Instance.ShowUI<UIDayAward>("UI_DayAward");
		return true;
	}

	public void GetAward(int day, Action callBack)
	{
		m_awardCallBacks[day] = callBack;
		Msg_c2s_RequstGetLoginAward msg = new Msg_c2s_RequstGetLoginAward();
		msg.id = day;
		Send(msg);
	}

	private bool OnGetLoginAwardRet(MsgUsn usn)
	{
		Msg_s2c_ResponseGetLoginAwardRet msg = new Msg_s2c_ResponseGetLoginAwardRet();
		msg.Usn(usn);
		Action callBack;
		if (msg.isSuccess && m_awardCallBacks.TryGetValue(msg.id, out callBack))
		{
			m_awardCallBacks.Remove(msg.id);
			callBack();
		}
		return true;
	}

	private bool OnUpdateGold(MsgUsn usn)
	{
		Msg_s2c_UpdateGold msg = new Msg_s2c_UpdateGold();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.Gold = msg.Gold;
		MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").UpdateGoldAndDiamond();
		return true;
	}

	private bool OnUpdateStone(MsgUsn usn)
	{
		Msg_s2c_UpdateStone msg = new Msg_s2c_UpdateStone();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.Diamond = msg.Stone;
		MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").UpdateGoldAndDiamond();
		return true;
	}

	/// <summary>
	/// The shop opens on the given tab once the server's prices, discounts and cooldowns arrive.
	/// </summary>
	public void GetShopInfo(EShopMainType mainType, EShopShowType showType)
	{
		m_shopMainType = mainType;
		m_shopShowType = showType;
		m_isShopForPrePlay = false;
		Send(new Msg_c2s_RequstShopInfo());
	}

	public void GetShopInfoFromPrePlay()
	{
		m_isShopForPrePlay = true;
		Send(new Msg_c2s_RequstShopInfo());
	}

	private bool OnShopInfo(MsgUsn usn)
	{
		Msg_s2c_ShopInfo msg = new Msg_s2c_ShopInfo();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.InitShopFromServer(msg);
		if (m_isShopForPrePlay)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIPreparePlay>("UI_PreparePlay").Init();
			return true;
		}
		MonoSingleton<UIManager>.Instance.GetUI<UIShop>("UI_Shop").InitShop(m_shopMainType, m_shopShowType);
		MonoSingleton<UIManager>.Instance.ShowUI<UIShop>("UI_Shop");
		return true;
	}

	/// <summary>
	/// param 0 buys at the shop price, 1 takes a free draw. The gold, diamond and item changes come
	/// as their own messages before the result.
	/// </summary>
	public void BuyItem(int shopId, int param, ItemBuySucceedMethod succeed, Action<uint> succeedWithCd)
	{
		m_buyCallBacks[shopId] = succeed;
		m_buyCdCallBacks[shopId] = succeedWithCd;
		Msg_c2s_TryBuyItem msg = new Msg_c2s_TryBuyItem();
		msg.ShopId = shopId;
		msg.Param = param;
		Send(msg);
	}

	/// <summary>
	/// BuyResult: 0 bought, 1 not enough gold, 2 not enough diamonds, 3 not on sale or no free draw left.
	/// </summary>
	private bool OnBuyResult(MsgUsn usn)
	{
		Msg_s2c_BuyResult msg = new Msg_s2c_BuyResult();
		msg.Usn(usn);
		ItemBuySucceedMethod succeed;
		Action<uint> succeedWithCd;
		m_buyCallBacks.TryGetValue(msg.ShopId, out succeed);
		m_buyCdCallBacks.TryGetValue(msg.ShopId, out succeedWithCd);
		switch (msg.BuyResult)
		{
			case 0:
				if (succeed != null)
				{
					succeed();
				}
				if (succeedWithCd != null)
				{
					succeedWithCd(msg.UpdateCD);
				}
				break;
			case 1:
				MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "您的金币不足，是否前去购买金币？", "确定", MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").OnBuyGoldClick, "取消", null);
				break;
			case 2:
				MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "您的钻石不足，是否前去购买钻石？", "确定", MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").OnBuyDiamondClick, "取消", null);
				break;
			default:
				MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "购买失败", "确定", null);
				break;
		}
		return true;
	}

	private bool OnAddItem(MsgUsn usn)
	{
		Msg_s2c_AddItem msg = new Msg_s2c_AddItem();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.AddItemFromServ(msg.itemUid, msg.itemTempId, msg.itemCount);
		return true;
	}

	private bool OnUpdateItemCount(MsgUsn usn)
	{
		Msg_s2c_UpdateItemCount msg = new Msg_s2c_UpdateItemCount();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.UpdateItemFromServ(msg.itemUid, msg.itemTempId, msg.itemCount);
		return true;
	}

	private bool OnRemoveItem(MsgUsn usn)
	{
		Msg_s2c_RemoveItem msg = new Msg_s2c_RemoveItem();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.DeleteItemFromServ(msg.itemUId);
		return true;
	}

	private bool OnUpdateFreeBuyInfo(MsgUsn usn)
	{
		Msg_s2c_UpdateFreeBuyInfo msg = new Msg_s2c_UpdateFreeBuyInfo();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.UpdateEggDayCdCanBuyCount(msg.shopId, msg.info.count);
		return true;
	}

	private bool OnUpdateAllBuyInfo(MsgUsn usn)
	{
		Msg_s2c_UpdateAllBuyInfo msg = new Msg_s2c_UpdateAllBuyInfo();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.UpdateItemBuyHistroyCount(msg.shopId, msg.count);
		return true;
	}

	private bool OnCreatePet(MsgUsn usn)
	{
		Msg_s2c_s2d_CreatePet msg = new Msg_s2c_s2d_CreatePet();
		msg.Usn(usn);
		RoleNew role = Singleton<GameInfo>.Instance.PlayerRole;
		role.PetMgr.AddPet(msg.pets, role, true);
		MonoSingleton<UIManager>.Instance.GetUI<UIGetItem>("UI_GetItem").InitGetItem(msg);
		MonoSingleton<UIManager>.Instance.ShowUI<UIGetItem>("UI_GetItem");
		return true;
	}

	private bool OnShowBoxItems(MsgUsn usn)
	{
		Msg_s2c_ShowBoxItems msg = new Msg_s2c_ShowBoxItems();
		msg.Usn(usn);
		MonoSingleton<UIManager>.Instance.GetUI<UIGetItem>("UI_GetItem").InitGetItem(msg);
		MonoSingleton<UIManager>.Instance.ShowUI<UIGetItem>("UI_GetItem");
		return true;
	}

	public void PlatformGiftBag(int platform, string giftId, Action callBack)
	{
		m_giftCallBack = callBack;
		MsgPlatformGiftBag msg = new MsgPlatformGiftBag();
		msg.userid = Singleton<GameInfo>.Instance.user.userId;
		msg.promotion_platform = platform;
		msg.cdKey = giftId;
		Send(msg);
	}

	/// <summary>
	/// ret: 1 no such gift, 2 taken now (the gold, diamonds and items come as their own messages),
	/// 3 already taken.
	/// </summary>
	private bool OnGiftBagRet(MsgUsn usn)
	{
		MsgPlatformGiftBagRetToClient msg = new MsgPlatformGiftBagRetToClient();
		msg.Usn(usn);
		UIMessageBox box = MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox");
		switch (msg.ret)
		{
			case 2:
				box.ShowMessageBox(msg.giftName, msg.awardDescription, "确定", null);
				if (m_giftCallBack != null)
				{
					m_giftCallBack();
				}
				break;
			case 3:
				box.ShowMessageBox("提示", "该礼包已经领取过了", "确定", null);
				break;
			default:
				box.ShowMessageBox("提示", "领取失败，请检查领取码", "确定", null);
				break;
		}
		m_giftCallBack = null;
		return true;
	}

	/// <summary>
	/// Asks the server to credit the orders the payment service has marked paid.
	/// </summary>
	public void ReServerPaySuccess()
	{
		Msg_c2s_PayOk msg = new Msg_c2s_PayOk();
		msg.regionId = Singleton<GameInfo>.Instance.user.regionMsg.id;
		msg.userId = Singleton<GameInfo>.Instance.user.userId;
		msg.roleUid = Singleton<GameInfo>.Instance.PlayerRole.RoleUid;
		Send(msg);
	}

	/// <summary>
	/// The credited diamonds came as an UpdateStone before this; an empty list means nothing was paid.
	/// </summary>
	private bool OnPaySuccess(MsgUsn usn)
	{
		Msg_s2c_PaySuccess msg = new Msg_s2c_PaySuccess();
		msg.Usn(usn);
		MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
		return true;
	}

	/// <summary>
	/// Feeds a pet of the player's or of the friend userId with two materials; the server takes them
	/// (and the gold) and answers the pet's new level, exp, feed count and feed time.
	/// </summary>
	public void FeedOnePet(long petUid, List<long> itemUids, uint userId, UpdatePetViewCallBack callBack, UpPetStarLevelCallBack celebrate)
	{
		m_petViewCallBack = callBack;
		Msg_c2s_RequstFeedPet msg = new Msg_c2s_RequstFeedPet();
		msg.targetid = userId;
		msg.petinstanceid = petUid;
		msg.items = itemUids;
		Send(msg);
	}

	/// <summary>
	/// The player's pet or the friend's pet shown, by uid.
	/// </summary>
	private PetInfo FindPet(long petUid)
	{
		RoleNew role = Singleton<GameInfo>.Instance.PlayerRole;
		return role.Pet_fight.Find(p => p.uid == petUid) ?? role.Pet_meterial.Find(p => p.uid == petUid)
			?? role.Friend_pet_fight.Find(p => p.uid == petUid) ?? role.Friend_pet_meterial.Find(p => p.uid == petUid);
	}

	/// <summary>
	/// Ret 1 fed; anything else changes nothing.
	/// </summary>
	private bool OnFeedPetRet(MsgUsn usn)
	{
		Msg_s2c_ResponseFeedPetRet msg = new Msg_s2c_ResponseFeedPetRet();
		msg.Usn(usn);
		PetInfo pet = FindPet(msg.PetUid);
		if (msg.Ret != 1 || pet == null)
		{
			return true;
		}
		pet.level = msg.PetLevel;
		pet.exp = msg.PetExp;
		pet.LastFeedTime = msg.lastfeedTime;
		pet.FeedCount = msg.dayFeedCount;
		pet.CDTimeSecond = ToolsBasic.GetCDSecondRemain(pet.LastFeedTime, pet.DayFeedCd);
		if (m_petViewCallBack != null)
		{
			m_petViewCallBack();
		}
		return true;
	}

	public void AddPetStar(long petUid, UpdatePetViewCallBack callBack, UpPetStarLevelCallBack celebrate)
	{
		m_petViewCallBack = callBack;
		m_starUpCallBack = celebrate;
		Msg_c2s_RequstPetStarUp msg = new Msg_c2s_RequstPetStarUp();
		msg.petUid = petUid;
		Send(msg);
	}

	/// <summary>
	/// Ret 1 the star is up: the pet's cap follows its new star and the celebration shows.
	/// </summary>
	private bool OnStarUpRet(MsgUsn usn)
	{
		Msg_s2c_ResponseStarUpRet msg = new Msg_s2c_ResponseStarUpRet();
		msg.Usn(usn);
		PetInfo pet = FindPet(msg.PetUid);
		if (msg.Ret != 1 || pet == null)
		{
			return true;
		}
		pet.StarLevel = msg.StarLevel;
		pet.MaxLevel = GameTables.petStarTable.Get(msg.StarLevel).MaxLevel;
		if (m_petViewCallBack != null)
		{
			m_petViewCallBack();
		}
		if (m_starUpCallBack != null)
		{
			m_starUpCallBack(UICelebrate.ECelebrateType.petStarUp);
		}
		return true;
	}

	public void DegraceCd(long petUid, uint userId, DegraceCdRes succeed, DegraceCdRes fail)
	{
		m_degraceCdSucceed = succeed;
		m_degraceCdFail = fail;
		Msg_c2s_ClearPetFeedCd msg = new Msg_c2s_ClearPetFeedCd();
		msg.targetid = userId;
		msg.petUid = petUid;
		Send(msg);
	}

	/// <summary>
	/// ret 1 cleared (the diamonds come as an UpdateStone); anything else failed.
	/// </summary>
	private bool OnClearPetFeedCdRet(MsgUsn usn)
	{
		Msg_s2c_ClearPetFeedCdRet msg = new Msg_s2c_ClearPetFeedCdRet();
		msg.Usn(usn);
		PetInfo pet = FindPet(msg.petUid);
		if (msg.ret == 1 && pet != null)
		{
			pet.LastFeedTime = 0;
			pet.CDTimeSecond = msg.surplusCd;
			if (m_degraceCdSucceed != null)
			{
				m_degraceCdSucceed();
			}
		}
		else if (m_degraceCdFail != null)
		{
			m_degraceCdFail();
		}
		return true;
	}

	/// <summary>
	/// A new day: the day's feeds of the player's pets start again.
	/// </summary>
	private bool OnResetAllPetFeedCount(MsgUsn usn)
	{
		Singleton<GameInfo>.Instance.PlayerRole.PetMgr.ResetAllPetFeedCount();
		return true;
	}

	/// <summary>
	/// Makes the pet the battle pet.
	/// </summary>
	public void ChangePet(long petUid)
	{
		Msg_c2s_Change_Pet msg = new Msg_c2s_Change_Pet();
		msg.petuid = petUid;
		Send(msg);
	}

	private bool OnChangePet(MsgUsn usn)
	{
		Msg_s2c_Change_Pet msg = new Msg_s2c_Change_Pet();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.TargetPet = msg.petuid;
		if (MonoSingleton<UIManager>.Instance.IsUiExist("UI_PetMain"))
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIPetMain>("UI_PetMain").UpdatePet();
		}
		return true;
	}

	/// <summary>
	/// Resolves pets into materials (the materials come as item messages).
	/// </summary>
	public void ResolvePets(List<long> petUids)
	{
		Msg_c2s_RequstResolvePet msg = new Msg_c2s_RequstResolvePet();
		msg.petUIds = petUids;
		Send(msg);
	}

	/// <summary>
	/// Sells pets for diamonds (they come as an UpdateStone).
	/// </summary>
	public void SellPets(List<long> petUids)
	{
		Msg_c2s_RequstSellPet msg = new Msg_c2s_RequstSellPet();
		msg.PetUIds = petUids;
		Send(msg);
	}

	private bool OnRemovePet(MsgUsn usn)
	{
		Msg_s2c_RemovePet msg = new Msg_s2c_RemovePet();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.PetMgr.DeletePet(msg.petuids);
		return true;
	}

	/// <summary>
	/// The answer to a resolve or a sale, after the pets were removed: the pet screen shows what is left.
	/// </summary>
	private bool OnPetsGone(MsgUsn usn)
	{
		if (MonoSingleton<UIManager>.Instance.IsUiExist("UI_PetMain"))
		{
			UIPetMain petMain = MonoSingleton<UIManager>.Instance.GetUI<UIPetMain>("UI_PetMain");
			petMain.UpdatePet();
			petMain.UpdatePetCount();
			petMain.petPageMgr.InitPageNum(petMain.currentTabType == UIPetMain.ETabType.meterial ? EPetCombatType.EPetCombat_Material : EPetCombatType.EPetCombat_Combat, 1, 15);
		}
		return true;
	}

	public void ThankFriend(long visitRecordUid, int thankType, Action<int> callBack)
	{
		m_thankCallBack = callBack;
		Msg_c2s_ThankFriend msg = new Msg_c2s_ThankFriend();
		msg.visitRecordUid = visitRecordUid;
		msg.thankType = thankType;
		Send(msg);
	}

	private bool OnThankFriendRet(MsgUsn usn)
	{
		Msg_s2c_ThankFriendRet msg = new Msg_s2c_ThankFriendRet();
		msg.Usn(usn);
		if (m_thankCallBack != null)
		{
			m_thankCallBack(msg.Ret);
		}
		return true;
	}

	/// <summary>
	/// A friend fed one of the player's pets while the player is in the game.
	/// </summary>
	private bool OnAddVisitRecord(MsgUsn usn)
	{
		Msg_s2c_AddVisitRecord msg = new Msg_s2c_AddVisitRecord();
		msg.Usn(usn);
		MonoSingleton<MessageManager>.Instance.ReciveComeMsg(msg.recordinfo);
		return true;
	}

	public void DeleteComeRecord(long visitRecordUid)
	{
		Msg_c2s_RemoveVisitRecord msg = new Msg_c2s_RemoveVisitRecord();
		msg.visitRecordUid = visitRecordUid;
		Send(msg);
	}

	private bool OnRemoveVisitRecord(MsgUsn usn)
	{
		Msg_s2c_RemoveVisitRecord msg = new Msg_s2c_RemoveVisitRecord();
		msg.Usn(usn);
		MonoSingleton<MessageManager>.Instance.DeleteComeMsg(msg.uids);
		return true;
	}

	private void RequestFriendRanking()
	{
		Msg_c2s_RequstFriendRankingInfo msg = new Msg_c2s_RequstFriendRankingInfo();
		msg.FriendList = m_friends;
		Send(msg);
	}

	public void AddFriend(uint userId)
	{
		AddFriendById(userId);
	}

	/// <summary>
	/// From a rank row: the row turns into a friend's row once the server agrees.
	/// </summary>
	public void AddFriend(DItem_inHall item)
	{
		AddFriendById(item.uid);
		m_addingFriendItem = item;
	}

	public void AddFriendById(uint userId)
	{
		m_addingFriend = userId;
		m_addingFriendItem = null;
		Msg_c2s_RequstAddFrind msg = new Msg_c2s_RequstAddFrind();
		msg.target = userId;
		Send(msg);
	}

	/// <summary>
	/// addFriendRet 1 added; 0 refused (no such player, already a friend, or the friend limit).
	/// </summary>
	private bool OnAddFriendRet(MsgUsn usn)
	{
		Msg_s2c_ResponseAddFriendRet msg = new Msg_s2c_ResponseAddFriendRet();
		msg.Usn(usn);
		if (msg.addFriendRet != 1)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("添加好友失败");
			return true;
		}
		Singleton<GameInfo>.Instance.PlayerRole.AddFriend(m_addingFriend);
		m_friends.Add(m_addingFriend);
		if (m_addingFriendItem != null)
		{
			m_addingFriendItem.setToFriend();
		}
		RequestFriendRanking();
		MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("添加好友成功");
		return true;
	}

	public void SearchPlayer(ESearchPlayerType type, uint userId, string nickName, Action<List<Struct_s2c_UserRankingInfo>> callBack)
	{
		m_searchCallBack = callBack;
		Msg_c2s_SearchPalyer msg = new Msg_c2s_SearchPalyer();
		msg.SearchType = (int)type;
		msg.UserId = userId;
		msg.NickName = nickName;
		Send(msg);
	}

	private bool OnSearchPlayerRet(MsgUsn usn)
	{
		Msg_s2c_SearchPlayerRet msg = new Msg_s2c_SearchPlayerRet();
		msg.Usn(usn);
		if (m_searchCallBack != null)
		{
			m_searchCallBack(msg.userInfos);
		}
		return true;
	}

	public void ScanFriend(uint userId)
	{
		Msg_c2s_RequstFriendInfo msg = new Msg_c2s_RequstFriendInfo();
		msg.targetid = userId;
		Send(msg);
	}

	private bool OnFriendInfo(MsgUsn usn)
	{
		Msg_s2c_ResponseFriendInfo msg = new Msg_s2c_ResponseFriendInfo();
		msg.Usn(usn);
		MonoSingleton<UIManager>.Instance.GetUI<UIScanFriend>("UI_ScanFriend").InitScanFriend(msg.userid, msg.roleid, msg.nickName, msg.level, msg.friendCount, msg.threeStarPetCount, msg.ranking, msg.signature);
		MonoSingleton<UIManager>.Instance.ShowUI<UIScanFriend>("UI_ScanFriend");
		return true;
	}

	public void DeleteFriend(uint userId, Action<int> callBack)
	{
		m_deleteFriendCallBack = callBack;
		m_deletingFriend = userId;
		Msg_c2s_RequstRemoveFriend msg = new Msg_c2s_RequstRemoveFriend();
		msg.targetid = userId;
		Send(msg);
	}

	/// <summary>
	/// RemoveFriendRet 1 removed, 0 failed.
	/// </summary>
	private bool OnRemoveFriendRet(MsgUsn usn)
	{
		Msg_s2c_ResponseRemoveFriend msg = new Msg_s2c_ResponseRemoveFriend();
		msg.Usn(usn);
		if (msg.RemoveFriendRet == 1)
		{
			m_friends.Remove(m_deletingFriend);
		}
		if (m_deleteFriendCallBack != null)
		{
			m_deleteFriendCallBack(msg.RemoveFriendRet);
		}
		return true;
	}

	public void RequestFriendPetList(uint userId)
	{
		Msg_c2s_RequstFeedPetList msg = new Msg_c2s_RequstFeedPetList();
		msg.targetid = userId;
		Send(msg);
	}

	/// <summary>
	/// The friend's pets open in the pet screen's friend mode, where feeding goes to the friend.
	/// </summary>
	private bool OnFriendPetList(MsgUsn usn)
	{
		Msg_s2c_ResponseFeedPetList msg = new Msg_s2c_ResponseFeedPetList();
		msg.Usn(usn);
		RoleNew role = Singleton<GameInfo>.Instance.PlayerRole;
		MonoSingleton<MainGame>.Instance.nowFeedFriendUid = msg.targetId;
		role.PetMgr.AddPet(msg.pets, role, false);
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_ScanFriend");
		MonoSingleton<UIManager>.Instance.GetUI<UIPetMain>("UI_PetMain").InitPetMain(UIPetMain.EUIPtemainType.friend);
		MonoSingleton<UIManager>.Instance.ShowUI<UIPetMain>("UI_PetMain");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Hall");
		return true;
	}

	private bool OnAddEmail(MsgUsn usn)
	{
		Msg_s2c_AddEmail msg = new Msg_s2c_AddEmail();
		msg.Usn(usn);
		MonoSingleton<MessageManager>.Instance.reciveEmail(msg.email);
		return true;
	}

	/// <summary>
	/// Reads a mail and takes its attachment: the gold, diamonds and items come as their own messages.
	/// </summary>
	public void GetEmailContent(long uid)
	{
		Msg_c2s_ReadEmail msg = new Msg_c2s_ReadEmail();
		msg.uid = uid;
		Send(msg);
	}

	private bool OnReadEmail(MsgUsn usn)
	{
		Msg_s2c_ReadEmail msg = new Msg_s2c_ReadEmail();
		msg.Usn(usn);
		MessageManager messages = MonoSingleton<MessageManager>.Instance;
		EmailMSG email = messages.EmailSysList.Find(e => e.uid == msg.uid) ?? messages.EmailFriList.Find(e => e.uid == msg.uid);
		if (email != null)
		{
			email.IsRead = msg.isRead;
			email.canRead = false;
			if (messages.updateEmailSysView != null)
			{
				messages.updateEmailSysView();
			}
			if (messages.updateEmailFriView != null)
			{
				messages.updateEmailFriView();
			}
		}
		return true;
	}

	public void DeleteEmail(long uid)
	{
		Msg_c2s_RemoveEmail msg = new Msg_c2s_RemoveEmail();
		msg.uid = uid;
		Send(msg);
	}

	private bool OnRemoveEmail(MsgUsn usn)
	{
		Msg_s2c_RemoveEmail msg = new Msg_s2c_RemoveEmail();
		msg.Usn(usn);
		foreach (long uid in msg.uids)
		{
			MonoSingleton<MessageManager>.Instance.DeleteEmail(uid);
		}
		return true;
	}

	/// <summary>
	/// The server sends every line back, the player's own included, so the lists show what it relayed.
	/// </summary>
	public void SendMessageChat(EChatMsgType type, string content, uint recvUserId)
	{
		Msg_c2s_s2c_Chat msg = new Msg_c2s_s2c_Chat();
		msg.NormalChat.MsgType = (int)type;
		msg.NormalChat.SendUserId = Singleton<GameInfo>.Instance.user.userId;
		msg.NormalChat.SendNickName = Singleton<GameInfo>.Instance.PlayerRole.NickName;
		msg.NormalChat.RecvUserId = recvUserId;
		msg.NormalChat.Message = content;
		Send(msg);
	}

	private bool OnChat(MsgUsn usn)
	{
		Msg_c2s_s2c_Chat msg = new Msg_c2s_s2c_Chat();
		msg.Usn(usn);
		MonoSingleton<MessageManager>.Instance.reciveChatMsg(msg.NormalChat);
		return true;
	}

	public void ModifySign(string sign)
	{
		Msg_c2s_ModifySignature msg = new Msg_c2s_ModifySignature();
		msg.Signature = sign;
		Send(msg);
	}

	private bool OnUpdateSignature(MsgUsn usn)
	{
		Msg_s2c_UpdateSignature msg = new Msg_s2c_UpdateSignature();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.Sign = msg.Signature;
		return true;
	}

	public void UpRoleSkillLevel(int skillLevelTempId, Action callBack)
	{
		m_roleSkillCallBack = callBack;
		Msg_c2s_RequstIntensifyRoleSkill msg = new Msg_c2s_RequstIntensifyRoleSkill();
		msg.skillId = skillLevelTempId;
		Send(msg);
	}

	/// <summary>
	/// Result 1 upgraded (the gold comes as an UpdateGold); anything else changes nothing.
	/// </summary>
	private bool OnRoleSkillRet(MsgUsn usn)
	{
		Msg_s2c_ResponseIntensifyRoleSkillRet msg = new Msg_s2c_ResponseIntensifyRoleSkillRet();
		msg.Usn(usn);
		if (msg.Result == 1)
		{
			Singleton<GameInfo>.Instance.PlayerRole.RoleSkillsMgr.SetRoleSkillLevel(msg.SkillId, msg.SkillLevel);
			if (m_roleSkillCallBack != null)
			{
				m_roleSkillCallBack();
			}
		}
		return true;
	}

	public void GetTaskAward(int taskTempId)
	{
		Msg_c2s_GetTaskAward msg = new Msg_c2s_GetTaskAward();
		msg.TaskTempID = taskTempId;
		Send(msg);
	}

	private bool OnResetDayTask(MsgUsn usn)
	{
		MonoSingleton<TaskManager>.Instance.ResetDailyTask();
		return true;
	}

	private bool OnUpdateTask(MsgUsn usn)
	{
		Msg_s2c_UpdateDayTaskProccess msg = new Msg_s2c_UpdateDayTaskProccess();
		msg.Usn(usn);
		MonoSingleton<TaskManager>.Instance.UndateTask(msg);
		return true;
	}

	private bool OnCompleteTask(MsgUsn usn)
	{
		Msg_s2c_CompleteTask msg = new Msg_s2c_CompleteTask();
		msg.Usn(usn);
		MonoSingleton<TaskManager>.Instance.CompleteTask(msg);
		return true;
	}

	/// <summary>
	/// GetTaskRet 1 taken (the award comes as its own messages): the task is marked and the badge drops.
	/// </summary>
	private bool OnGetTaskAwardRet(MsgUsn usn)
	{
		Msg_s2c_GetTaskAwardRet msg = new Msg_s2c_GetTaskAwardRet();
		msg.Usn(usn);
		TaskLocal task = MonoSingleton<TaskManager>.Instance.GetLocalTask(msg.TaskTempID);
		if (msg.GetTaskRet == 1 && task != null)
		{
			task.AwardType = TaskLocal.EAwardType.awarded;
			if (MonoSingleton<TaskManager>.Instance.updateView != null)
			{
				MonoSingleton<TaskManager>.Instance.updateView();
			}
			MonoSingleton<TaskManager>.Instance.UpdateTaskCountInNetMain();
		}
		return true;
	}

	/// <summary>
	/// Spends one of the item: in a local battle (isNative) after the battle applied it, in a match the
	/// server applies it. The reply tells whether it was used.
	/// </summary>
	public void UseItem(long itemUid, bool isQuick, int quickIndex, Action<Msg_s2c_UseItemRet> callBack, bool isNative)
	{
		m_useItemCallBack = callBack;
		if (isNative)
		{
			Msg_c2s_NativeUseItem msg = new Msg_c2s_NativeUseItem();
			msg.itemUId = itemUid;
			msg.isQuick = isQuick;
			msg.quickIndex = quickIndex;
			Send(msg);
		}
		else
		{
			Msg_c2s_UseItem msg = new Msg_c2s_UseItem();
			msg.itemUId = itemUid;
			msg.isQuick = isQuick;
			msg.quickIndex = quickIndex;
			Send(msg);
		}
	}

	private bool OnUseItemRet(MsgUsn usn)
	{
		Msg_s2c_UseItemRet msg = new Msg_s2c_UseItemRet();
		msg.Usn(usn);
		if (m_useItemCallBack != null)
		{
			m_useItemCallBack(msg);
		}
		return true;
	}

	private bool OnUpdateExp(MsgUsn usn)
	{
		Msg_s2c_UpdateExp msg = new Msg_s2c_UpdateExp();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.CurrExp = msg.Exp;
		return true;
	}

	private bool OnUpdateLevel(MsgUsn usn)
	{
		Msg_s2c_UpdateLevel msg = new Msg_s2c_UpdateLevel();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.CurrLevel = msg.Level;
		return true;
	}

	private bool OnUpdateHonor(MsgUsn usn)
	{
		Msg_s2c_UpdateHonor msg = new Msg_s2c_UpdateHonor();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.Honor = msg.Honor;
		return true;
	}

	/// <summary>
	/// A suggestion was sent: the server counts it for the feedback task.
	/// </summary>
	public void OnSuggestSend()
	{
		Send(new Msg_c2s_InfoBack());
	}

	/// <summary>
	/// With no callback the reply redraws the hall's global page (paging up and down).
	/// </summary>
	public void GetGlobalRanking(int start, int end, Action callBack = null)
	{
		m_rankCallBack = callBack;
		Msg_c2s_RequstGlobalRankingInfo msg = new Msg_c2s_RequstGlobalRankingInfo();
		msg.section_start = start;
		msg.section_end = end;
		Send(msg);
	}

	private bool OnGlobalRanking(MsgUsn usn)
	{
		Msg_s2c_ResponseGolobalRankingInfo msg = new Msg_s2c_ResponseGolobalRankingInfo();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.allRankList = msg.roleInfoList;
		if (m_rankCallBack != null)
		{
			Action callBack = m_rankCallBack;
			m_rankCallBack = null;
			callBack();
		}
		else if (MonoSingleton<UIManager>.Instance.IsUiExist("UI_Hall"))
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").rankSystem.showAllRank(RankSystem.ERankTypeChangeType.update);
		}
		return true;
	}

	private bool OnFriendRanking(MsgUsn usn)
	{
		Msg_s2c_ResponseFriendRankingInfo msg = new Msg_s2c_ResponseFriendRankingInfo();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.friendRankList = msg.FriendRankingInfo;
		return true;
	}

	public void QueryMyRank(Action callBack)
	{
		m_myRankCallBack = callBack;
		Send(new Msg_c2s_RequstGlobalRanking());
	}

	private bool OnMyRanking(MsgUsn usn)
	{
		Msg_s2c_UpdateGlobalRanking msg = new Msg_s2c_UpdateGlobalRanking();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.HonorRank = msg.GlobalRanking;
		if (m_myRankCallBack != null)
		{
			Action callBack = m_myRankCallBack;
			m_myRankCallBack = null;
			callBack();
		}
		return true;
	}

	public void GetCacheMsg(Action callBack)
	{
		m_cacheMsgCallBack = callBack;
		Send(new Msg_c2s_RequstCacheChatMsg());
	}

	private bool OnCacheChatMsgs(MsgUsn usn)
	{
		Msg_s2c_WorldChatMsgs msg = new Msg_s2c_WorldChatMsgs();
		msg.Usn(usn);
		foreach (Struct_Chat chat in msg.chatMsgs)
		{
			MonoSingleton<MessageManager>.Instance.reciveChatMsg(chat);
		}
		if (m_cacheMsgCallBack != null)
		{
			Action callBack = m_cacheMsgCallBack;
			m_cacheMsgCallBack = null;
			callBack();
		}
		return true;
	}


	/// <summary>
	/// The hall's challenge button: the online friends open the challenge list.
	/// </summary>
	public void GetOnlineFriendList()
	{
		Send(new Msg_c2s_RequstOnlineFriends());
	}

	private bool OnOnlineFriends(MsgUsn usn)
	{
		Msg_s2c_ResponseOnlineFriends msg = new Msg_s2c_ResponseOnlineFriends();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.friendOnlineRankList = msg.FriendsList;
		MonoSingleton<UIManager>.Instance.GetUI<UIChallengFriend>("UI_ChallengFriend").InitUIChallengFriend();
		MonoSingleton<UIManager>.Instance.ShowUI<UIChallengFriend>("UI_ChallengFriend");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Hall");
		return true;
	}

	/// <summary>
	/// The idle online players (not in a match or a challenge), for the list offered when a match wait runs out.
	/// </summary>
	public void GetOnLinePlayer(Action callBack)
	{
		m_onLinePlayerCallBack = callBack;
		Send(new Msg_c2s_RequstFreePlayerList());
	}

	private bool OnFreePlayerList(MsgUsn usn)
	{
		Msg_s2c_ResponseFreePlayerList msg = new Msg_s2c_ResponseFreePlayerList();
		msg.Usn(usn);
		Singleton<GameInfo>.Instance.PlayerRole.OnLineRandomPlayerList = msg.list;
		if (m_onLinePlayerCallBack != null)
		{
			Action callBack = m_onLinePlayerCallBack;
			m_onLinePlayerCallBack = null;
			callBack();
		}
		return true;
	}

	/// <summary>
	/// The server answers whether the player can be asked. MatchType is Challenge from here (the callers set it
	/// too); a cancel before the answer sets it back, which the answer checks.
	/// </summary>
	public void ClientRequstChallenge(uint userId)
	{
		FighterManager.MatchType = EMatchType.EmatchType_Challenge;
		FighterManager.CurrChallengeTarget = userId;
		Msg_c2s_RequstChallenge msg = new Msg_c2s_RequstChallenge();
		msg.target = userId;
		Send(msg);
	}

	/// <summary>
	/// challengeRet 1: the player is asked and the challenger waits in a box that can cancel (the one UIAccount's
	/// rematch shows at once; UIMessageBox is one panel, so showing it here again is not a second box). 0: the player
	/// is not online; 2: the player is in a match or another challenge.
	/// </summary>
	private bool OnResponseCanChallenge(MsgUsn usn)
	{
		Msg_s2c_ResponseCanChallenge msg = new Msg_s2c_ResponseCanChallenge();
		msg.Usn(usn);
		if (msg.challengeRet != 1)
		{
			FighterManager.CancleChallenge();
			MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MessageBox");
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice(msg.challengeRet == 0 ? "对方不在线，无法挑战" : "对方正在游戏中，请稍后再试");
			return true;
		}
		FighterManager.ResponseCreateChallenge(msg);
		if (FighterManager.MatchType != EMatchType.EmatchType_Challenge)
		{
			// Cancelled before this reply, when there was no challenge id to cancel yet.
			FighterManager.ClientCancleChallenge();
			FighterManager.CancleChallenge();
			return true;
		}
		MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "好友正在考虑中，请稍等...", "取消挑战", OnCancelMyChallenge);
		return true;
	}

	private void OnCancelMyChallenge()
	{
		FighterManager.ClientCancleChallenge();
		FighterManager.CancleChallenge();
	}

	/// <summary>
	/// A challenge for this player: a box to accept or refuse it. A player who blocks challenges (the Setting
	/// screen's choice) or is in a battle refuses at once, and the current challenge is kept.
	/// </summary>
	private bool OnRequstChallenge(MsgUsn usn)
	{
		Msg_s2c_RequstChallenge msg = new Msg_s2c_RequstChallenge();
		msg.Usn(usn);
		if (Singleton<GameInfo>.Instance.user.noChallenge || FighterManager.IsShieldChallenge || FighterManager.CurrFighter != null)
		{
			ClientResponeChallengeResult(msg.challengeId, msg.requstUserid, msg.requstNickName, 0);
			return true;
		}
		FighterManager.RequstCreateCallenge(msg);
		m_askedChallengeId = msg.challengeId;
		GameChallenge challenge = FighterManager.CurrChallenge;
		MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", msg.requstNickName + "向您发起挑战，是否接受？", "拒绝", challenge.RefusedCallBack, "接受", challenge.AcceptCallBack);
		return true;
	}

	/// <summary>
	/// result 1 accepts, 0 refuses; userId and nickName are the challenger's. The server sends it on to the
	/// challenger.
	/// </summary>
	public void ClientResponeChallengeResult(uint challengeId, uint userId, string nickName, int result)
	{
		m_askedChallengeId = 0;
		Msg_c2s_s2c_ResponseChallenge msg = new Msg_c2s_s2c_ResponseChallenge();
		msg.challengeId = challengeId;
		msg.responseUserid = userId;
		msg.responseNickName = nickName;
		msg.responseChallengeRet = result;
		Send(msg);
	}

	/// <summary>
	/// The challenged player's answer: accepted, the challenger prepares as the challenged one does
	/// (GameChallenge.AcceptCallBack); refused, a box says so.
	/// </summary>
	private bool OnResponseChallenge(MsgUsn usn)
	{
		Msg_c2s_s2c_ResponseChallenge msg = new Msg_c2s_s2c_ResponseChallenge();
		msg.Usn(usn);
		if (FighterManager.CurrChallenge == null || FighterManager.CurrChallenge.ChallengeId != msg.challengeId)
		{
			return true;
		}
		if (msg.responseChallengeRet != 1)
		{
			FighterManager.CancleChallenge();
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", msg.responseNickName + "拒绝了您的挑战", "确定", null);
			return true;
		}
		FighterManager.MatchType = EMatchType.EmatchType_Challenge;
		MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
		MonoSingleton<UIManager>.Instance.GetUI<UIPreparePlay>("UI_PreparePlay").InitPreparePlay();
		return true;
	}

	/// <summary>
	/// Both sides get it. The other side cancelled (or left): an unanswered request's box closes; a waiting
	/// challenger, or both after an accept, go back to the hall. Our own cancel (GameChallenge.CancleChallenge has
	/// ended the challenge match type) only clears the challenge.
	/// </summary>
	private bool OnResponseCancelChallenge(MsgUsn usn)
	{
		Msg_s2c_ResponseCancelChallenge msg = new Msg_s2c_ResponseCancelChallenge();
		msg.Usn(usn);
		GameChallenge challenge = FighterManager.CurrChallenge;
		if (challenge == null || challenge.ChallengeId != msg.challegeid || FighterManager.CurrFighter != null)
		{
			return true;
		}
		if (m_askedChallengeId == msg.challegeid)
		{
			m_askedChallengeId = 0;
			MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MessageBox");
		}
		else if (FighterManager.MatchType == EMatchType.EmatchType_Challenge)
		{
			challenge.OnOpponentCancleChanllege();
		}
		else
		{
			FighterManager.CancleChallenge();
			return true;
		}
		FighterManager.CancleChallenge();
		MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice(challenge.OpponentNickName + "取消了挑战");
		return true;
	}

	/// <summary>
	/// The prepare screen's start in a challenge; when both have started, the server pairs them and the match
	/// goes on as a matched one (Msg_s2c_CombatInfo).
	/// </summary>
	public void ClientRequstChallengePrepareFinish(uint challengeId)
	{
		Msg_c2s_RequstChallengePrepareFinish msg = new Msg_c2s_RequstChallengePrepareFinish();
		msg.challegeid = challengeId;
		Send(msg);
	}

	/// <summary>
	/// Asks the server for an opponent; UIPreparePlay.StartGame has put up the wait screen.
	/// </summary>
	public void ClientRequestMapping()
	{
		Send(new Msg_c2s_RequstMapping());
	}

	public void ClientCancelMapping()
	{
		Send(new Msg_c2s_RequstCancelMapping());
	}

	/// <summary>
	/// Paired: the match's fighter is made, the wait screen shows the opponent and the match task,
	/// and its start countdown runs (at its end the fighter reports it is prepared).
	/// </summary>
	private bool OnCombatInfo(MsgUsn usn)
	{
		Msg_s2c_CombatInfo msg = new Msg_s2c_CombatInfo();
		msg.Usn(usn);
		FighterManager.CreateFighter(EFighterType.EFighterType_Rival, msg.LevelId, msg);
		UIAutoMatchPlayer ui = MonoSingleton<UIManager>.Instance.GetUI<UIAutoMatchPlayer>("UI_waitPlayer");
		ui.ShowOhterRoleInfo(msg.opponentUserNickName, msg.opponentPetId, msg.opponentRoleTempId, msg.opponentUserid);
		ui.ShowTaskInfo(msg.taskid, msg.LevelId);
		FighterManager.IsCountdown = true;
		return true;
	}

	/// <summary>
	/// The match is over (or the opponent left it): the server's result goes on the result screen and
	/// the battle is left as a level is.
	/// </summary>
	private bool OnAccount(MsgUsn usn)
	{
		Msg_s2c_Account msg = new Msg_s2c_Account();
		msg.Usn(usn);
		// The opponent may have left during the start countdown.
		FighterManager.IsCountdown = false;
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_waitPlayer");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Account");
		MonoSingleton<UIManager>.Instance.GetUI<UIAccount>("UI_Account").InitUIAccount(msg.IsSucces, msg.IsFinishTask, msg.LevelStar, msg.Hp, msg.Harm, msg.AreaPersent, msg.CombatTime, msg.CollectionGold, msg.AnimailCount, msg.BuildingCount, msg.MagicCount, msg.Items, msg.Exp, msg.GoldTotal, msg.Honor, msg.StoneTotal);
		MonoSingleton<UIManager>.Instance.ShowUI<UIAccount>("UI_Account");
		FighterManager.CurrFighter = null;
		GlobalDefine.PlayGame();
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_InGame");
		MonoSingleton<MainGame>.Instance.ToUI();
		return true;
	}
}
