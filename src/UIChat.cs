using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;

/// <summary>
/// Hall chat screen: world chat, or a private chat with one player.
/// The world tab lists MessageManager.ChatWorldList (world and system lines), the private tab
/// ChatPrivateMsgList (every private line, sent and received: a stored line keeps no receiver).
/// Lines are rows of item_chat in table_message, oldest first, named line0, line1, ...
/// While the screen is visible it is MessageManager's UpdateChatContent listener. Nothing is shown
/// locally on sending: the server echoes the player's own line back through reciveChatMsg.
/// </summary>
public class UIChat : UIBase
{
	private const string itemChatPath = "Prefab/UI/UIItem/item_chat";

	public UICheckbox cb_world;
	public UICheckbox cb_private;
	public UILabel lab_partner;
	public UIInput input_message;
	public UITable table_message;

	/// <summary>The longest text, in characters, that may be sent (the in-match chat uses 20 too).</summary>
	public int ChatLength = 20;

	private EChatMsgType currType = EChatMsgType.EChatMsgType_World;
	private string partnerName;
	private uint partnerUserId;

	private UnityEngine.Object itemOb;
	private List<GameObject> rows = new List<GameObject>();
	private List<UILabel> rowLabels = new List<UILabel>();
	private List<ChatMSG> shownMsgs = new List<ChatMSG>();

	private string color_red = "[f81207]";
	private string color_blue = "[045590]";

	/// <summary>
	/// World opens the world tab; Private opens the private tab with the given partner. Opening
	/// world chat keeps the last private partner.
	/// </summary>
	public void InitUIChat(EChatMsgType type, string nickName = null, uint userId = 0)
	{
		if (type == EChatMsgType.EChatMsgType_Private)
		{
			currType = EChatMsgType.EChatMsgType_Private;
			partnerName = nickName;
			partnerUserId = userId;
		}
		else
		{
			currType = EChatMsgType.EChatMsgType_World;
		}
		input_message.text = string.Empty;

		// The radio group ignores unchecking once started, so the unchecked tab is set first and
		// the checked one last.
		bool isWorld = currType == EChatMsgType.EChatMsgType_World;
		(isWorld ? cb_private : cb_world).isChecked = false;
		(isWorld ? cb_world : cb_private).isChecked = true;

		Refresh();
	}

	public override void SetVisible(bool isVisible)
	{
		base.SetVisible(isVisible);
		if (isVisible)
		{
			MonoSingleton<MessageManager>.Instance.UpdateChatContent = new MessageManager.UpdateContent(OnChatContent);
		}
		else
		{
			MonoSingleton<MessageManager>.Instance.UpdateChatContent = null;
		}
	}

	private void OnWorldTab(bool selected)
	{
		if (selected)
		{
			currType = EChatMsgType.EChatMsgType_World;
			Refresh();
		}
	}

	private void OnPrivateTab(bool selected)
	{
		if (selected)
		{
			currType = EChatMsgType.EChatMsgType_Private;
			Refresh();
		}
	}

	/// <summary>System lines are kept in the world list, so they redraw the world tab.</summary>
	private void OnChatContent(EChatMsgType type)
	{
		bool isPrivate = type == EChatMsgType.EChatMsgType_Private;
		if (isPrivate == (currType == EChatMsgType.EChatMsgType_Private))
		{
			Refresh();
		}
	}

	private void Refresh()
	{
		bool isPrivate = currType == EChatMsgType.EChatMsgType_Private;
		if (isPrivate)
		{
			lab_partner.text = partnerUserId != 0 ? "私聊: " + partnerName : "点击一条消息选择私聊对象";
		}
		else
		{
			lab_partner.text = string.Empty;
		}

		List<ChatMSG> list = isPrivate ? MonoSingleton<MessageManager>.Instance.ChatPrivateMsgList
			: MonoSingleton<MessageManager>.Instance.ChatWorldList;
		shownMsgs.Clear();
		if (list != null)
		{
			shownMsgs.AddRange(list);
		}

		if (itemOb == null)
		{
			itemOb = Resources.Load(itemChatPath);
		}
		// Rows are reused: extra ones are only hidden, and the table skips hidden rows.
		for (int i = 0; i < shownMsgs.Count; i++)
		{
			if (i >= rows.Count)
			{
				GameObject row = NGUITools.AddChild(table_message.gameObject, (GameObject)itemOb);
				row.name = "line" + i;
				row.GetComponent<UIButtonMessage>().target = gameObject;
				rows.Add(row);
				// The screen may still be hidden here, so the label is found by name rather than by
				// GetComponentInChildren, which skips inactive objects.
				rowLabels.Add(row.transform.Find("lab").GetComponent<UILabel>());
			}
			rows[i].SetActive(true);
			rowLabels[i].text = LineText(shownMsgs[i]);
		}
		for (int i = shownMsgs.Count; i < rows.Count; i++)
		{
			rows[i].SetActive(false);
		}
		table_message.repositionNow = true;
	}

	private string LineText(ChatMSG msg)
	{
		if (msg.msgType == EChatMsgType.EChatMsgType_System)
		{
			return color_red + "系统消息: " + msg.messageContent;
		}
		return color_blue + msg.senderName + ": " + msg.messageContent;
	}

	/// <summary>
	/// Tapping a line from another player (a private line, or a world line: otherwise no screen
	/// could start a private chat) makes that player the private partner and opens the private tab.
	/// System lines and the player's own lines do nothing.
	/// </summary>
	private void OnLineClick(GameObject row)
	{
		int index = rows.IndexOf(row);
		if (index < 0 || index >= shownMsgs.Count)
		{
			return;
		}
		ChatMSG msg = shownMsgs[index];
		if (msg.msgType == EChatMsgType.EChatMsgType_System
			|| msg.senderUid == Singleton<GameInfo>.Instance.user.userId)
		{
			return;
		}
		partnerName = msg.senderName;
		partnerUserId = msg.senderUid;
		if (currType == EChatMsgType.EChatMsgType_Private)
		{
			lab_partner.text = "私聊: " + partnerName;
		}
		else
		{
			// Checking the private tab unchecks the world tab and calls OnPrivateTab, which redraws.
			cb_private.isChecked = true;
		}
	}

	private void OnSendClick()
	{
		string text = input_message.text.Trim();
		if (text.Length == 0)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("请输入聊天内容");
			return;
		}
		if (text.Length > ChatLength)
		{
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("聊天内容不能超过" + ChatLength + "个字");
			return;
		}
		uint recvUserId = 0;
		if (currType == EChatMsgType.EChatMsgType_Private)
		{
			if (partnerUserId == 0)
			{
				MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("请先选择私聊对象");
				return;
			}
			recvUserId = partnerUserId;
		}

		MonoSingleton<MsgLoop>.Instance.SendMessageChat(currType, ReplaceSensitive(text), recvUserId);
		input_message.text = string.Empty;
	}

	/// <summary>
	/// As in the in-match chat: every occurrence of each type-0 word becomes a single "*", words
	/// applied in table order. Empty entries (a trailing comma) are skipped.
	/// </summary>
	private string ReplaceSensitive(string words)
	{
		foreach (SensitiveWordsTemplate item in GameTables.sensitiveWordsTable.Datas)
		{
			if (item.wordType != 0)
			{
				continue;
			}
			foreach (string word in item.content.Split(','))
			{
				if (word.Length > 0 && words.IndexOf(word) != -1)
				{
					words = words.Replace(word, "*");
				}
			}
		}
		return words;
	}

	private void OnBackClick()
	{
		MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
		MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Chat");
	}
}
