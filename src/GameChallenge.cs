/*
 * Holds one challenge between two users, built either from the server's reply to a challenge we
 * sent or from an incoming challenge. Both constructors fill the same id and opponent fields from
 * differently named message fields. The callbacks are driven by UI choices. They send the result
 * or cancel message through MsgLoop, switch UI screens, and update FighterManager's match type and
 * challenge state.
 */
using UnityEngine;
using Development;
using Development.Network;
using DevelopEngine;
using MsgDefine;

public class GameChallenge
{
    public uint ChallengeId;
    public uint OpponentUserid;
    public string OpponentNickName;
	public int PettempId;

    //主动挑战
    public GameChallenge(Msg_s2c_ResponseCanChallenge msg)
    {
        ChallengeId = msg.challengeId;
        OpponentUserid = msg.taretUserid;
        OpponentNickName = msg.targetNickName;
    }

    //被挑战
    public GameChallenge(Msg_s2c_RequstChallenge msg)
    {
        ChallengeId = msg.challengeId;
        OpponentUserid = msg.requstUserid;
        OpponentNickName = msg.requstNickName;
    }

    /// <summary>
    /// Resets the match type and sends the cancel request for this challenge id.
    /// FighterManager.CurrChallenge and the target are left as they are.
    /// </summary>
    public void CancleChallenge()
    {
        FighterManager.MatchType = EMatchType.EMatchType_Max;
        Msg_c2s_RequstCancelChallenge msg = new Msg_c2s_RequstCancelChallenge();
        msg.challengeId = ChallengeId;
        MsgSn sn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
        msg.Sn(sn);
        MonoSingleton<MsgLoop>.Instance.Send(sn.GetMsg(), sn.CalcLen());
    }

    //拒绝挑战
    public void RefusedCallBack()
    {
        // The refusal counter lives on MsgLoop, so it persists across challenge objects. Refusals
        // 1 and 2 only count; the third shows a notice and resets the count to 0, so the notice
        // repeats every three refusals.
        MonoSingleton<MsgLoop>.Instance.refuseChallengtCount++;

        if (MonoSingleton<MsgLoop>.Instance.refuseChallengtCount == 3)
        {
            MonoSingleton<MsgLoop>.Instance.refuseChallengtCount = 0;
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("您可以在“设置”界面中开启屏蔽挑战功能");
        }

        // Result 0 reports a refusal; AcceptCallBack sends 1. Local challenge state is cleared
        // afterwards.
        MonoSingleton<MsgLoop>.Instance.ClientResponeChallengeResult(ChallengeId, OpponentUserid, OpponentNickName, 0);
        FighterManager.CancleChallenge();
    }

    //拒绝所有挑战
    private void RefuseAllChallenge()
    {
        Singleton<GameInfo>.Instance.user.noChallenge = true;
    }

    //接受挑战
    public void AcceptCallBack()
    {
        // The match type is set to Challenge before the acceptance is sent and before the prepare
        // screen opens.
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_challengFriendCount);
        FighterManager.MatchType = EMatchType.EmatchType_Challenge;
        MonoSingleton<MsgLoop>.Instance.ClientResponeChallengeResult(ChallengeId, OpponentUserid, OpponentNickName, 1);
        MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
        MonoSingleton<UIManager>.Instance.GetUI<UIPreparePlay>("UI_PreparePlay").InitPreparePlay();
    }

    //快速匹配反馈
    public void QuickStartCallBack()
    {
        MonoSingleton<UIManager>.Instance.UnLoadAll();
        MonoSingleton<MsgLoop>.Instance.ClientRequestMapping();

        // The busy screen's no-notice mode is shown only if that UI can be found.
        var busyUI = MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy");
        if (busyUI != null)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
        }
    }
    
    //选择好友匹配反馈
    public void SelectFriendCallBack()
    {
        // Closes all UI and requests the online friend list.
        MonoSingleton<UIManager>.Instance.UnLoadAll();
        MonoSingleton<MsgLoop>.Instance.GetOnlineFriendList();
    }

    //对手发送取消挑战指令
    public void OnOpponentCancleChanllege()
    {
        MonoSingleton<UIManager>.Instance.UnLoadAll();
        UIHall hall = MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall");
        if (hall != null)
        {
            hall.InitHall();
            hall.SetVisible(true);
        }
        UINetMain net = MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain");
        if (net !=null)
        {
            net.UpdateGoldAndDiamond();
            net.SetVisible(true);
        }
    }
}
