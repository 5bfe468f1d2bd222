/*
 * Keeps the client's mail, chat and visit records in memory and tells views about changes through
 * public delegate fields. InitMessageManager must run first, because every list starts null and
 * the receive methods add to them directly. initEmailMsg and initComeMsg clear and refill their
 * lists by calling the single-item receive methods. Chat lists are capped at 50 entries by
 * dropping the oldest one. Mail and visit lists keep growing until entries are deleted by uid.
 */
using UnityEngine;
using System.Collections.Generic;
using DevelopEngine;

public class MessageManager : MonoSingleton<MessageManager>  
{

	public delegate void UpdateMsgNum(int msgCount);
	public delegate void UpdateEmailSysView();
	public delegate void UpdateEmailFriView();
	public delegate void UpdateContent(EChatMsgType type);
	public delegate void ShowMsgInGame(ChatMSG chatMsg);
	public delegate void ShowPriMsgInHall(EChatMsgType type);
	public delegate void UpdateComeRecoredView();
	
	/// <summary>
	/// Mail is split by type into these two lists, and emailCount is rebuilt as their combined size
	/// after each add or delete.
	/// </summary>
	private List<EmailMSG> emailSysList;
	private List<EmailMSG> emailFriList;
	/// <summary>
	/// World and system chat share this list, so both count toward one 50-entry cap.
	/// </summary>
	private List<ChatMSG> chatWorldList;
	private List<ChatMSG> chatPrivateList;
	private List<ComeMsg> comeMsgList;
	
	/// <summary>
	/// Caps for the two chat lists; when a list is full, the entry at index 0 is removed before the
	/// new one is added.
	/// </summary>
	const int chatWolrdMaxCount = 50;
	const int chatPriMaxCount = 50;

	
	int emailCount;
	/// <summary>
	/// Only incremented here and not tied to the list size, so it keeps rising after the private
	/// list reaches its 50-entry cap.
	/// </summary>
	public int chatPrivateMsgCount;
	

	public UpdateMsgNum updateEmailNum;

	public UpdateEmailSysView updateEmailSysView;

	public UpdateEmailFriView updateEmailFriView;
	public ShowMsgInGame    showMsgInGame;
	
	
	/// <summary>
	/// Reached from outside through the UpdateChatContent and ShowPriMsgInHall1 properties.
	/// </summary>
	UpdateContent updateChatContent;
	ShowPriMsgInHall showPriMsgInHall;
	public UpdateComeRecoredView updateComeRecoredView;
	
	//自己当前最新公共聊天信息频道
	public EChatMsgType LatestChatMsgType = EChatMsgType.EChatMsgType_Max;
	
	/// <summary>
	/// Gets or sets the email count.
	/// </summary>
	/// <value>The email count.</value>
	public int EmailCount {
		get {
			return emailCount;
		}
		set {
			emailCount = value;
		}
	}	/// <summary>
		/// Gets or sets the come.
		/// </summary>
		/// <value>The come.</value>
	public List<ComeMsg> ComeMsgList {
		get {
			return comeMsgList;
		}
		set {
			comeMsgList = value;
		}
	}	
		/// <summary>
		/// Gets or sets the email system msg list.
		/// </summary>
		/// <value>The email system list.</value>
	public List<EmailMSG> EmailSysList {
		get {
			return emailSysList;
		}
		set {
			emailSysList = value;
		}
	}	/// <summary>
		/// Gets or sets the email fri list.
		/// </summary>
		/// <value>The email fri.</value>
	public List<EmailMSG> EmailFriList {
		get {
			return emailFriList;
		}
		set {
			emailFriList = value;
		}
	}	/// <summary>
		/// Gets or sets the chat world list.
		/// </summary>
		/// <value>The chat world list.</value>
	public List<ChatMSG> ChatWorldList {
		get {
			return chatWorldList;
		}
		set {
			chatWorldList = value;
		}
	}	/// <summary>
		/// Gets or sets the chat private list.
		/// </summary>
		/// <value>The chat private list.</value>
	public List<ChatMSG> ChatPrivateMsgList {
		get {
			return chatPrivateList;
		}
		set {
			chatPrivateList = value;
		}
	}

	#region delege function
	public ShowPriMsgInHall ShowPriMsgInHall1 {
		get {
			return showPriMsgInHall;
		}
		set {
			showPriMsgInHall = value;
		}
	}
	public UpdateContent UpdateChatContent {
		get {
			return updateChatContent;
		}
		set {
			updateChatContent = value;
		}
	}	
	#endregion
	//从登录添加已收邮件
	public void InitMessageManager(){
		emailSysList = new List<EmailMSG> ();
		emailFriList = new List<EmailMSG> ();
		chatWorldList = new List<ChatMSG> ();
		chatPrivateList = new List<ChatMSG>();
		comeMsgList = new List<ComeMsg > ();
	}
	
	/// <summary>
	/// Clears both mail lists and replays each entry through reciveEmail, so the view and count
	/// callbacks fire once per mail.
	/// </summary>
	public void initEmailMsg(List<MsgDefine.Struct_Email> emailsList){
		emailFriList.Clear ();
		emailSysList.Clear ();
		foreach (MsgDefine.Struct_Email email in emailsList) {
			reciveEmail (email);		
		}
	}
	//收到已收邮件，存入内存
	public void reciveEmail(MsgDefine.Struct_Email msg){
		EmailMSG email=new EmailMSG (msg.uid,msg.emailType,msg.IsRead,msg.content,msg.createTime, msg.canRead);
		switch (email.emailType) {
		case EMailMsgType.system:
			emailSysList.Add (email);
			if(updateEmailSysView!=null){
				updateEmailSysView ();
			}
			break;
		case EMailMsgType.friend:
			emailFriList.Add (email);
			if(updateEmailFriView!=null){
				updateEmailFriView();
			}
			break;
		}
		int count = emailSysList.Count + emailFriList.Count;
		emailCount=count;
		if(updateEmailNum!=null){
			updateEmailNum(emailCount);
		}
	}	//删除内存已读邮件
	/// <summary>
	/// Checks the system list first, then the friend list, and removes only the first match;
	/// returning right after Remove ends the foreach before the changed list is read again. An
	/// unknown uid changes nothing. Unlike reciveEmail, this method updates emailCount without
	/// calling updateEmailNum.
	/// </summary>
	public void DeleteEmail(long emailUid){
		foreach (EmailMSG email in emailSysList) {
			if(email.uid==emailUid){
				emailSysList.Remove (email);
				if(updateEmailSysView!=null){
					updateEmailSysView();
				}
				int count = emailSysList.Count + emailFriList.Count;
				emailCount=count;
				return;
			}
		}
		foreach (EmailMSG email in emailFriList) {
			
			if(email.uid==emailUid){
				emailFriList.Remove (email);
				if(updateEmailFriView!=null){
					updateEmailFriView();
				}
				int count = emailSysList.Count + emailFriList.Count;
				emailCount=count;
				return;
			}
		}
	}

	/// <summary>
	/// Empties world, system and private chat but leaves chatPrivateMsgCount and LatestChatMsgType
	/// as they are.
	/// </summary>
	public void ClearChatMsg(){
		chatWorldList.Clear();
		chatPrivateList.Clear();

	}
	//收到已收公共聊天
	public void reciveChatMsg(MsgDefine.Struct_Chat msg){
		ChatMSG chat = new ChatMSG((EChatMsgType)msg.MsgType,msg.SendUserId,msg.SendNickName,msg.Message,msg.Time);
		switch (chat.msgType) {
		case EChatMsgType.EChatMsgType_World:
			// With 50 entries held, the 51st message first removes index 0, so the list stays at
			// 50.
			if(chatWorldList.Count >= chatWolrdMaxCount)
			{
				chatWorldList.RemoveAt(0);
			}
			chatWorldList.Add(chat);
			if(updateChatContent!=null){
				updateChatContent(EChatMsgType.EChatMsgType_World);
			}


			if(showPriMsgInHall!=null){
				showPriMsgInHall(EChatMsgType.EChatMsgType_World);
			}
			LatestChatMsgType = EChatMsgType.EChatMsgType_World;
			break;
		case EChatMsgType.EChatMsgType_System:
			if(chatWorldList.Count >= chatWolrdMaxCount)
			{
				chatWorldList.RemoveAt(0);
			}
			chatWorldList.Add(chat);
			if(updateChatContent!=null){
				updateChatContent(EChatMsgType.EChatMsgType_System);
			}


			if(showPriMsgInHall!=null){
				showPriMsgInHall(EChatMsgType.EChatMsgType_System);
			}
			LatestChatMsgType = EChatMsgType.EChatMsgType_System;
			break;
		case EChatMsgType.EChatMsgType_Private:
			if(chatPrivateList.Count >= chatPriMaxCount)
			{
				chatPrivateList.RemoveAt(0);
			}
			chatPrivateList.Add(chat);
			chatPrivateMsgCount++;
			if(updateChatContent!=null){
				updateChatContent(EChatMsgType.EChatMsgType_Private);
			}


			if(showPriMsgInHall!=null){
				showPriMsgInHall(EChatMsgType.EChatMsgType_Private);
			}
			LatestChatMsgType = EChatMsgType.EChatMsgType_Private;
			break;
		case EChatMsgType.EChatMsgType_InGame:
			if(showMsgInGame!=null){
				showMsgInGame(chat);
			}
			break;
		}



	}

	#region 访问记录
	
	/// <summary>
	/// Clears the list through the property and rebuilds it through ReciveComeMsg, so the view
	/// callback fires once per record.
	/// </summary>
	public void initComeMsg(List<MsgDefine.Struct_VisitRecord> list)
	{
		ComeMsgList.Clear ();
		foreach (MsgDefine.Struct_VisitRecord recoder in list) {
			ReciveComeMsg (recoder);		
		}
	}

	public void ReciveComeMsg(MsgDefine.Struct_VisitRecord msg)
	{
		ComeMsg comeMsg = new ComeMsg(msg.uid,msg.time,msg.sourcUserid,msg.nickName,msg.petName,msg.gold,msg.exp,msg.items);
		ComeMsgList.Add (comeMsg);
		if(updateComeRecoredView!=null){
			updateComeRecoredView();
		}
	}

	/// <summary>
	/// For each uid, removes the first matching record and leaves the inner loop at once, which
	/// keeps the foreach from going on over the changed list. Uids with no match are skipped.
	/// </summary>
	public void DeleteComeMsg(List<long> msgUids)
	{
		foreach (long msgUid in msgUids) {
			foreach (ComeMsg comeMsg in ComeMsgList) {
			if(comeMsg.uid==msgUid){
					ComeMsgList.Remove (comeMsg);
					if(updateComeRecoredView!=null){
						updateComeRecoredView();
					}
					break;
				}
			}
		}
	}
	#endregion
}
/// <summary>
/// A mail entry built from a server struct. createTime must be parseable by DateTime.Parse or the
/// constructor throws, and only month and day are kept, in MM/dd form.
/// </summary>
public class EmailMSG {
	public long uid;
	public EMailMsgType emailType  = EMailMsgType.friend;
	public int IsRead = 0;
	public bool canRead = false;
	public string content = "none";
	public string createTime = "none";
	
	public EmailMSG (long uid,int emailType,int isRead, string content, string createTime, bool canRead)
	{
		this.uid=uid;
		this.emailType=(EMailMsgType)emailType;
		this.IsRead=isRead;
		this.content=content;
		System.DateTime dt=System.DateTime.Parse (createTime);
		this.createTime=dt.ToString("MM/dd");
		
		this.canRead=canRead;
	}
}
/// <summary>
/// A visit record. The items dictionary passed in replaces the default empty one, so a null
/// argument leaves items null.
/// </summary>
public class ComeMsg
{
	public long uid;
	public long time;
	public uint sourcUserid;
	public string nickName = "none";
	public string petName = "none";
	public int gold = 0;
	public int exp = 0;
	
	public Dictionary<int,int> items = new Dictionary<int, int>();
	
	public ComeMsg(long uid,long time,uint sourcUserid,string nickName,string petName,int gold,int exp,Dictionary<int,int> items){
		this.uid = uid;
		this.time = time;
		this.sourcUserid = sourcUserid;
		this.nickName = nickName;
		this.petName = petName;
		this.gold = gold;
		this.exp = exp;
		this.items = items;
	}
}
/// <summary>
/// A chat entry. Every argument except the type has a default, so ChatMSG(type) alone gives an
/// empty message with time 0.
/// </summary>
public class ChatMSG{
	public EChatMsgType msgType = EChatMsgType.EChatMsgType_World;
	public uint senderUid = 0;
	public string senderName = "";
	public string messageContent = "";
	public long time;
	public ChatMSG(
		EChatMsgType type, 
		uint sendUid=0,
		string sendName="", 
		string message="",
		long time=0){
		this.msgType = type;
		this.senderUid = sendUid;
		this.senderName = sendName;
		this.messageContent = message;
		this.time = time;
	}
}
