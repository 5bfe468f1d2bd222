/*
 * Mail list screen that fills a UITable with item_mail rows from either the system or the friend
 * list held by MessageManager. The active tab registers its refresh method as MessageManager's
 * update delegate and clears the other, so outside changes redraw only the visible list. Leaving
 * the screen clears both delegates. Each refresh destroys the existing rows, creates one row per
 * message and flags the table to reposition.
 */
using UnityEngine;
using DevelopEngine;
public class UIMail : UIBase {
    public enum EmailTabType { system, friend};
    Object ob;
	string itemPath = "Prefab/UI/UIItem/item_mail";
	EmailTabType currentTabType;
	public UITable table_item;
	public void InitUIMail()
	{
		// The row prefab is loaded once here and reused by InstantiateItem, so InitUIMail must run
		// before any refresh.
		ob=Resources.Load(itemPath);
		currentTabType=EmailTabType.system;
        MonoSingleton<MessageManager>.Instance.updateEmailSysView = UpdateSystemEmail;
		UpdateSystemEmail ();
	}
	
	void OnBackClick(){
		MonoSingleton<UIManager>.Instance.GetUI<UIHall> ("UI_Hall").InitHall ();
		MonoSingleton<UIManager>.Instance.ShowUI<UIHall> ("UI_Hall");
		MonoSingleton<UIManager>.Instance.UnLoadUI ("UI_Mail");
        MonoSingleton<MessageManager>.Instance.updateEmailSysView = null;
        MonoSingleton<MessageManager>.Instance.updateEmailFriView = null;
	}
	
	public void UpdateSystemEmail(){
        deleteViewEmail();
		foreach(EmailMSG se in MonoSingleton<MessageManager>.Instance.EmailSysList)
		{
			InstantiateItem(se);
		}
		table_item.repositionNow=true;
	}

    public void UpdateFriendEmail()
    {
        deleteViewEmail();
        foreach (EmailMSG se in MonoSingleton<MessageManager>.Instance.EmailFriList)
        {
            InstantiateItem(se);
        }
        table_item.repositionNow = true;
    }

    private void deleteViewEmail(){
        // Passing true includes inactive rows, so hidden rows are removed as well.
        ItemMail[] itemMails = table_item.GetComponentsInChildren<ItemMail>(true);
        foreach (ItemMail itemMail in itemMails)
        {
            Destroy(itemMail.gameObject);
        }
    }

	void InstantiateItem(EmailMSG msg)
	{
		GameObject go=(GameObject)Instantiate (ob);
		go.transform.parent = table_item.transform;
		// Position is reset to zero and scale to one after reparenting; the table's reposition
		// then sets each row's final place.
		go.transform.localPosition=new Vector3(0f,0f,0f);
		go.transform.localScale=new Vector3(1f,1f,1f);
		ItemMail item = go.GetComponent<ItemMail> ();
		item.InitItemMail (msg);
	}
    private void SystemCheck(bool isSelected)
	{
        // Deselect events and reselecting the current tab are ignored, so the list rebuilds only
        // on an actual tab change.
        if (isSelected && currentTabType!=EmailTabType.system)
		{
			currentTabType=EmailTabType.system;
            MonoSingleton<MessageManager>.Instance.updateEmailSysView = UpdateSystemEmail;
            MonoSingleton<MessageManager>.Instance.updateEmailFriView = null;
            UpdateSystemEmail();
		}
	}

    private void FriendCheck(bool isSelected)
    {
        if (isSelected && currentTabType!=EmailTabType.friend)
        {
            currentTabType = EmailTabType.friend;
            MonoSingleton<MessageManager>.Instance.updateEmailSysView = null;
            MonoSingleton<MessageManager>.Instance.updateEmailFriView = UpdateFriendEmail;
            UpdateFriendEmail();
        }
    }
}
