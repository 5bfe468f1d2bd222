/*
 * Feedback form that sends the trimmed text, together with user, role and region identifiers, to
 * the configured suggestion URL. It shows a busy overlay until OnCommitResult arrives and returns
 * to the settings panel with the tab type it was opened with.
 */
using UnityEngine;
using DevelopEngine;
using System.Text;

public class UISuggest : UIBase{
	

	public UIInput input_content;

	UISetting.ESettingType currType;
    public void InitSuggest(UISetting.ESettingType type)
    {
		currType = type;
		input_content.activeColor = new Color(0.027f,0.27f,0.525f,1);
    }
	

	// Use this for initialization
	void Start () {
	
	}
	

	void OnClose()
	{
		MonoSingleton<UIManager>.Instance.GetUI<UISetting>("UI_Setting").initSetting(currType);
		MonoSingleton<UIManager>.Instance.ShowUI<UISetting>("UI_Setting");
       	MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Suggest");
	}
	
	void OnCommit()
	{
        // Trimming first keeps leading and trailing whitespace out of both the length check and
        // the submitted text.
        input_content.text = input_content.text.Trim();
		// The limit is counted in characters, so up to 400 Chinese characters fit.
		int length = input_content.text.Length;
		if (length > 400)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提交失败","反馈内容不得超过400个汉字","确定",null);
			return;
		}

		Record rd = Record.CreateRecord(MonoSingleton<GameConfig>.Instance.url_suggest,OnCommitResult);
		rd.AddField("report.content",input_content.text);
		rd.AddField("report.game","drawingsprites");
		rd.AddField("report.username", Singleton<GameInfo>.Instance.user.userName);
		// Joined as region id, role uid and user id, for example "3-1001-42".
		rd.AddField("report.ref", Singleton<GameInfo>.Instance.user.regionMsg.id + "-" +
			Singleton<GameInfo>.Instance.PlayerRole.RoleUid + "-" +Singleton<GameInfo>.Instance.user.userId);
		
		MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
		
		rd.Submit();
	}
	
	void OnCommitResult(bool isSuccess, string text)
	{
		// The busy overlay is hidden on both outcomes, since OnCommit shows it before every submit
		// that gets past the length check.
		MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");

		if (isSuccess == true)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提交成功","反馈内容发送成功，我们会尽快解决您的问题，谢谢。","确定",null);
           	MonoSingleton<MsgLoop>.Instance.OnSuggestSend();
		}
		else
		{
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("反馈失败，请重试");
		}
	}
}
