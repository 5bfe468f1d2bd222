/*
 * Shows a list of server notices one at a time; each close advances to the next notice. Closing
 * the last one triggers MsgLoop's daily-award first-view step and unloads this UI.
 */
using UnityEngine;
using System.Collections.Generic;
using DevelopEngine;

public class UINetNotice : UIBase {
	public UILabel lab_content;
	public UILabel lab_title;
    private List<MsgDefine.Struct_Notice> notices;
    private int nowMsgIndex;
    private int lastMsgIndex;

	public void InitNetNotice(List<MsgDefine.Struct_Notice> notices)
	{
        this.notices = notices;
        // This holds the final index; e.g. 3 notices give 2, so the close button must be pressed
        // three times to finish.
        lastMsgIndex = notices.Count - 1;
        nowMsgIndex = 0;
        updateNotice(nowMsgIndex);
	}

    private void updateNotice(int index)
    {
        lab_title.text = notices[index].name;
        lab_content.text = notices[index].content;
    }

	
	void OnClose()
	{
        if (nowMsgIndex < lastMsgIndex)
        {
            nowMsgIndex++;
            updateNotice(nowMsgIndex);
        }
        else
        {
            MonoSingleton<MsgLoop>.Instance.FirstViewControll(MsgLoop.EFirstViewType.getDayAward, true);
            MonoSingleton<UIManager>.Instance.UnLoadUI("UI_NetNotice");
        }
	}
}
