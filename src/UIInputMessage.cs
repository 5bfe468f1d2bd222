/*
 * One input dialog serves two modes: adding a friend by numeric ID or redeeming a gift code.
 * InitInputMessage shows the matching panel and clears its field. The friend flow searches for the
 * player first and sends the add request only when the search returns exactly one result. The gift
 * flow sends the code with the configured promotion platform and closes the dialog through its
 * success callback.
 */
using UnityEngine;
using DevelopEngine;
using System.Collections.Generic;
public class UIInputMessage : UIBase {
	public UIInput input_friend;
	public UIInput input_awardId;
	public GameObject obj_addFriend;
	public GameObject obj_getAward;
	public enum EInputMessageType{
		addFriend,
		getAward
	}
	public void InitInputMessage(EInputMessageType type){
		switch(type){
		case EInputMessageType.addFriend:
			obj_getAward.SetActive(false);
			obj_addFriend.SetActive(true);
			input_friend.text=System.String.Empty;
			break;
		case EInputMessageType.getAward:
			obj_addFriend.SetActive(false);
			obj_getAward.SetActive(true);
			input_awardId.text=System.String.Empty;
			break;
		}
	}
	private void addFriendClick(){
		// The ID field must parse as an unsigned 32-bit number; empty or non-numeric text shows
		// a notice and no request is sent.
		uint friendId;
		if(!System.UInt32.TryParse(input_friend.text.Trim(),out friendId)){
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("查无此人，请重新检查ID并输入");
			return;
		}
		MonoSingleton<MsgLoop>.Instance.SearchPlayer(MsgLoop.ESearchPlayerType.byId,friendId,"none", searchRet);
	}
	private void searchRet(List<MsgDefine.Struct_s2c_UserRankingInfo> friendList){
		// Zero matches shows the same notice as an unparsable ID.
		if(friendList.Count==0){
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("查无此人，请重新检查ID并输入");
		}else if(friendList.Count==1){
			// The ID is parsed again from the input field here rather than passed through the
			// search callback.
			MonoSingleton<MsgLoop>.Instance.AddFriendById(System.UInt32.Parse(input_friend.text.Trim()));
		}
	}
	private void GetAwardClick(){
		// Only surrounding whitespace is trimmed from the code; no format check is made before
		// sending.
		MonoSingleton<MsgLoop>.Instance.PlatformGiftBag(MonoSingleton<GameConfig>.Instance.promotionPlatform,input_awardId.text.Trim(),GetGiftSucceed);
	}
	private void GetGiftSucceed(){
		onClose();
	}
	private void onClose(){
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_InputMessage");
	}
}
