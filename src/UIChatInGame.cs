/*
 * Runs the in-battle chat overlay. Typed text, with emotion codes appended by the emotion buttons,
 * is filtered, shown locally as a received item and sent to the current opponent. Received
 * messages become prefab items in a table capped at a fixed count. The receive panel hides itself
 * after msgShowTime seconds while the send panel is closed. ReciveMsg loads the prefab on first
 * use, so messages can arrive before InitUIChatInGame has been called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;

public class UIChatInGame : UIBase
{
	private const string itemMsgPath = "Prefab/UI/UIItem/item_messageInGame";
	public GameObject obj_SendMsg;
	public GameObject obj_reciveMsg;
	public GameObject obj_Emontions;
	public UIInput input_message;
	public UITable table_message;

	private EmotionInGame[] emotions;
	private UnityEngine.Object itemOb;
	private int msgIndex;

	private List<ItemMsgInGame> msgList = new List<ItemMsgInGame>();
	
	public float msgShowTime;
	private float msgShowTimeCount;

	public int ChatLength = 20;


	public void InitUIChatInGame()
	{
		itemOb = Resources.Load(itemMsgPath);
		emotions = obj_Emontions.GetComponentsInChildren<EmotionInGame>(true);
		for (int i = 0; i < emotions.Length; i++)
		{
			emotions[i].InitEmotion(emotionsClickCallBack);
		}
		
		msgIndex = 0;
		msgList.Clear();
	}

	private void emotionsClickCallBack(string emotionCode)
	{
		input_message.text += emotionCode;
	}

	private void sendMessage()
	{
		string finalContent = ReplaceSensivie(input_message.text);

		ChatMSG msg = new ChatMSG(EChatMsgType.EChatMsgType_InGame, Singleton<GameInfo>.Instance.user.userId,
            Singleton<GameInfo>.Instance.PlayerRole.NickName, finalContent, DateTime.Now.Ticks);
        ReciveMsg(msg);
        MonoSingleton<MsgLoop>.Instance.SendMessageChat(EChatMsgType.EChatMsgType_InGame,
            finalContent, ((GameFighter)FighterManager.CurrFighter).OpponentUserID);
		input_message.text = string.Empty;
        OnMsgSendClose();

	}


	/// <summary>
	/// Only word type 0 entries are used. Each comma-separated word found anywhere in the text
	/// becomes a single asterisk, so a two-character word turns into one star.
	/// </summary>
	private string ReplaceSensivie(string words)
	{
		string finalContent=string.Empty;
		List<string> sensiveWords = new List<string>();
		foreach (SensitiveWordsTemplate item in GameTables.sensitiveWordsTable.Datas)
		{
			if (item.wordType == 0)
			{
				string[] all = item.content.Split(',');
				for (int i = 0; i < all.Length;i++)
				{
					sensiveWords.Add(all[i]);
				}
			}
		}
		
		for (int i = 0; i < sensiveWords.Count; i++)
			 {
				 if (words.IndexOf(sensiveWords[i]) != -1)
				{
					words = words.Replace(sensiveWords[i], "*");
				 }
			}

		finalContent = words;
		return finalContent;
	}

	public void OnMsgSendClick()
	{
		SetVisible(true);
		input_message.text = string.Empty;
		obj_SendMsg.SetActive(true);
		obj_reciveMsg.SetActive(true);
	}

	public void OnMsgSendClose()
	{
		obj_SendMsg.SetActive(false);
	}

	public void ReciveMsg(ChatMSG msg)
	{
		SetVisible(true);
		obj_reciveMsg.SetActive(true);
		if (itemOb == null)
		{
			InitUIChatInGame();
		}

		InstantiateItem(msg);
		table_message.repositionNow = true;
	}

	private void InstantiateItem(ChatMSG msg)
	{
		GameObject itemGo = (GameObject)Instantiate(itemOb);
		itemGo.transform.parent = this.table_message.transform;
		itemGo.transform.localPosition = new Vector3(0, 0, 0);
		itemGo.transform.localScale = new Vector3(1, 1, 1);
		itemGo.transform.localRotation = new Quaternion(0, 0, 180, 0);
		ItemMsgInGame item = itemGo.GetComponent<ItemMsgInGame>();
		item.InitItem(msg);
		// Names count down from 99999 as msgIndex grows (99999, 99998, …), so a table sorted by
		// name lists the newest message first.
		item.name = (99999 - msgIndex).ToString();
		item.MsgIndex = msgIndex;
		msgIndex++;
		UpdateMsgCount();
	}

	private void UpdateMsgCount()
	{
		ItemMsgInGame[] items = this.table_message.GetComponentsInChildren<ItemMsgInGame>(true);
		// After the eighth message, each new one destroys the item with the lowest MsgIndex, which
		// is the oldest. With <=, the last item among equal indices is the one chosen.
		if (msgIndex > 8)
		{
			ItemMsgInGame minMsg = items[0];
			for (int i = 0; i < items.Length;i++)
			{
				if (items[i].MsgIndex <= minMsg.MsgIndex)
				{
					minMsg = items[i];
				}
			}

			Destroy(minMsg.gameObject);
		}
	}

	
	void Update()
	{

		// The counter only advances while the receive panel is visible and the send panel is
		// closed, and it resets only when it fires.
		if (obj_reciveMsg.activeSelf && !obj_SendMsg.activeSelf)
		{
			msgShowTimeCount += Time.deltaTime;
			if (msgShowTimeCount > msgShowTime)
			{
				msgShowTimeCount = 0;
				obj_reciveMsg.SetActive(false);
			}
		}
	}
}
