using UnityEngine;
using DevelopEngine;

/// <summary>
/// One message row of the in-match chat: the sender's name and the text (emotion codes such as
/// "&01" stay in the text; the font draws them).
/// </summary>
public class ItemMsgInGame : MonoBehaviour
{
	public UILabel lab_msg;

	private string color_mine = "[1eeb12]";
	private string color_other = "[fff91a]";
	private string color_text = "[ffffff]";

	public int MsgIndex { get; set; }

	public void InitItem(ChatMSG msg)
	{
		string nameColor = msg.senderUid == Singleton<GameInfo>.Instance.user.userId ? color_mine : color_other;
		lab_msg.text = nameColor + msg.senderName + ": " + color_text + msg.messageContent;
	}
}
