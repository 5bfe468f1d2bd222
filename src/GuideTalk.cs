/*
 * Fills the guide's speech bubble: it picks the speaker's name and portrait, places the portrait
 * left or right, and stretches the background to fit the text. UIGuide.SetTalkGuide calls InitTalk
 * and passes the guide element, which is kept so the next-click can move the guide on.
 */
using UnityEngine;
using DevelopEngine;

public class GuideTalk : MonoBehaviour {
    public UILabel lab_content;
    public UISprite sp_leftTalker;
    public UISprite sp_rightTalker;
    public UISprite sp_bg;
    private GuidElement element;
    /// <summary>
    /// Speaker 0 is the player, named by nickname, and the portrait sprites are left unchanged.
    /// Speakers 1 and 2 set both portraits to one fixed sprite and use a fixed name. Any other
    /// value leaves the name empty.
    /// </summary>
    public void InitTalk(string content, int talkerType, int talkerPos, GuidElement element) {
        this.element = element;
        string talker=string.Empty;
        switch(talkerType) {
            case 0:
                talker = Singleton<GameInfo>.Instance.PlayerRole.NickName+":";
                break;
            case 1:
                sp_leftTalker.spriteName = "xinshou_zhiyinnv";
                sp_rightTalker.spriteName = "xinshou_zhiyinnv";
                talker = "艾蕾娜:";
                break;
            case 2:
                sp_leftTalker.spriteName = "gou2";
                sp_rightTalker.spriteName = "gou2";
                talker = "小狼沃飞:";
                break;
        }
        // The speaker name is on its own line, and the content starts on the next line indented by
        // four spaces.
        lab_content.text = talker + "\n    "+content;
        // Position 0 hides both portraits, 1 shows only the left one and 2 only the right. Any
        // other value leaves visibility as it was.
        switch(talkerPos) {
            case 0:
                sp_rightTalker.gameObject.SetActive(false);
                sp_leftTalker.gameObject.SetActive(false);
                break;
            case 1:
                sp_rightTalker.gameObject.SetActive(false);
                sp_leftTalker.gameObject.SetActive(true);
                break;
            case 2:
                sp_rightTalker.gameObject.SetActive(true);
                sp_leftTalker.gameObject.SetActive(false);
                break;
        }
        // Height is the label's height plus 90, with 261 as the minimum. A label 120 high gives
        // 210, which is raised to 261; a label 250 high gives 340.
        float bgHeight = ToolsBasic.GetLabelHeight(lab_content)+90;//背景是261
        if(bgHeight<261) {
            bgHeight = 261;
        }
        // The background is sized through localScale, with a fixed width of 809 and depth 1.
        sp_bg.gameObject.transform.localScale = new Vector3(809, bgHeight, 1);
    }
    /// <summary>
    /// Moves the guide on through the element stored in InitTalk; this needs InitTalk to have run
    /// first.
    /// </summary>
    void OnNextClick() {
        element.OnNext();
    }
}
