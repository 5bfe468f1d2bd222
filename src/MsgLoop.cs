using System;
using System.Collections.Generic;
using System.IO;
using DevelopEngine;
using Development.Network;
using MsgDefine;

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

	public MsgSn SmallMsgSn { get { throw new System.NotImplementedException(); } }

	public static void SendJump(MemoryStream stream, uint len) { throw new System.NotImplementedException(); }
	public void Send(MemoryStream stream, uint len) { throw new System.NotImplementedException(); }
	public void ConnectServer(string ip, int port, Action<bool> callBack) { throw new System.NotImplementedException(); }
	public void CloseConnect() { IsConnect = false; }
	public void LoginSuccessEnterRegion() { throw new System.NotImplementedException(); }
	public void ReServerPaySuccess() { throw new System.NotImplementedException(); }
	public void RequestCreateRole(int roleId, string nickName) { throw new System.NotImplementedException(); }
	public void GetShopInfo(EShopMainType mainType, EShopShowType showType) { throw new System.NotImplementedException(); }
	public void GetShopInfoFromPrePlay() { throw new System.NotImplementedException(); }
	public void BuyItem(int shopId, int param, ItemBuySucceedMethod succeed, Action<uint> succeedWithCd) { throw new System.NotImplementedException(); }
	public void UseItem(long itemUid, bool isQuick, int quickIndex, Action<Msg_s2c_UseItemRet> callBack, bool isNative) { throw new System.NotImplementedException(); }
	public void UpQuickItem(List<long> quickItems) { throw new System.NotImplementedException(); }
	public void UpRoleSkillLevel(int skillLevelTempId, Action callBack) { throw new System.NotImplementedException(); }
	public void ModifySign(string sign) { throw new System.NotImplementedException(); }
	public void GetAward(int day, Action callBack) { throw new System.NotImplementedException(); }
	public void FirstViewControll(EFirstViewType type, bool isView) { throw new System.NotImplementedException(); }
	public void GetTaskAward(int taskTempId) { throw new System.NotImplementedException(); }
	public void GetEmailContent(long uid) { throw new System.NotImplementedException(); }
	public void DeleteEmail(long uid) { throw new System.NotImplementedException(); }
	public void DeleteComeRecord(long uid) { throw new System.NotImplementedException(); }
	public void ThankFriend(long visitRecordUid, int thankType, Action<int> callBack) { throw new System.NotImplementedException(); }
	public void AddFriend(uint userId) { throw new System.NotImplementedException(); }
	public void AddFriend(DItem_inHall item) { throw new System.NotImplementedException(); }
	public void AddFriendById(uint userId) { throw new System.NotImplementedException(); }
	public void DeleteFriend(uint userId, Action<int> callBack) { throw new System.NotImplementedException(); }
	public void ScanFriend(uint userId) { throw new System.NotImplementedException(); }
	public void RequestFriendPetList(uint userId) { throw new System.NotImplementedException(); }
	public void SearchPlayer(ESearchPlayerType type, uint userId, string nickName, Action<List<Struct_s2c_UserRankingInfo>> callBack) { throw new System.NotImplementedException(); }
	public void GetOnlineFriendList() { throw new System.NotImplementedException(); }
	public void GetOnLinePlayer(Action callBack) { throw new System.NotImplementedException(); }
	public void GetGlobalRanking(int start, int end, Action callBack = null) { throw new System.NotImplementedException(); }
	public void QueryMyRank(Action callBack) { throw new System.NotImplementedException(); }
	public void GetCacheMsg(Action callBack) { throw new System.NotImplementedException(); }
	public void SendMessageChat(EChatMsgType type, string content, uint recvUserId) { throw new System.NotImplementedException(); }
	public void PlatformGiftBag(int platform, string giftId, Action callBack) { throw new System.NotImplementedException(); }
	public void OnSuggestSend() { throw new System.NotImplementedException(); }
	public void FeedOnePet(long petUid, List<long> itemUids, uint userId, UpdatePetViewCallBack callBack, UpPetStarLevelCallBack celebrate) { throw new System.NotImplementedException(); }
	public void AddPetStar(long petUid, UpdatePetViewCallBack callBack, UpPetStarLevelCallBack celebrate) { throw new System.NotImplementedException(); }
	public void DegraceCd(long petUid, uint userId, DegraceCdRes succeed, DegraceCdRes fail) { throw new System.NotImplementedException(); }
	public void ClientRequestMapping() { throw new System.NotImplementedException(); }
	public void ClientCancelMapping() { throw new System.NotImplementedException(); }
	public void ClientRequstChallenge(uint userId) { throw new System.NotImplementedException(); }
	public void ClientResponeChallengeResult(uint challengeId, uint userId, string nickName, int result) { throw new System.NotImplementedException(); }
	public void ClientRequstChallengePrepareFinish(uint challengeId) { throw new System.NotImplementedException(); }
}
