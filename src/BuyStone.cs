/*
 * Runs an in-game currency purchase over HTTP. Onbuy posts the item id and a server-role-user
 * identity to the order URL. When the response arrives, buyFrom360_ONLINE reads its status and
 * either shows an error or passes the returned order id and price to
 * ExternalFunction.buyStone_360. onClickPayFinish later asks MsgLoop to report the payment to the
 * server, and VerifyIos sends receipt data to a verify URL by GET. The isNet flag, stored by each
 * public entry point, gates both the order handoff and the finish call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DevelopEngine;
using DevelopEngine.Network;

public class BuyStone : MonoSingleton<BuyStone> {
	
	public bool              isNet;
	List<NativeOrder>  nativeOrders;
	bool isConnecting = false;
	public int orderCount = 0;
	public int nowOrderIndex = 0;
	public int ShopId = 0;
	
	/// <summary>
	/// When true, shows the busy overlay without a notice; when false, hides it by name.
	/// </summary>
	void netBusy(bool isbusy)
	{
		if(isbusy)
		{
			UIManager.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();
		}
		else
		{
			UIManager.Instance.HideUI("UI_Busy");
		}
	}
	
	/// <summary>
	/// Stores isNet and shopID first because the response handler reads them later, and only the
	/// isNet path sends anything. Example: server 3, role 1001 and user 77 give identityid
	/// "3-1001-77".
	/// </summary>
	public void Onbuy(bool isNet, int shopID)
	{
		this.isNet = isNet;
		ShopId = shopID;
		if(isNet)
		{
			string ItemID = ShopId.ToString();
			
			string roleId = Singleton<GameInfo>.Instance.PlayerRole.RoleUid.ToString();
			string serverid = Singleton<GameInfo>.Instance.user.regionMsg.id.ToString();
			string userid = Singleton<GameInfo>.Instance.user.userId.ToString();
			Dictionary<string, string> dic = new Dictionary<string, string>();
			dic.Add("itemId" , ItemID);
			Debug.Log("itemId"+ ItemID);
			dic.Add("identityid" , serverid+"-"+roleId+"-"+userid);    
			
			netBusy(true);
			StartCoroutine(POSTRequest(MonoSingleton<GameConfig>.Instance.url_getOrderCp, dic));
		}
	}

	/// <summary>
	/// Stores isNet and reruns the finish step, so the server is asked again about the payment.
	/// </summary>
	public void onCheckOrdersRemain(bool isNet)
	{
		this.isNet = isNet;
		
		onClickPayFinish();
		
	}
	
	/// <summary>
	/// Adds every dictionary entry to a form and posts it. isConnecting is true only while the
	/// request is in flight. A transport error shows the retry box; otherwise the body goes to
	/// buyFrom360_ONLINE, but only when isNet is set.
	/// </summary>
	IEnumerator POSTRequest(string url, Dictionary<string,string> dic)
	{
		WWWForm form = new WWWForm();
		foreach(KeyValuePair<string,string> post_arg in dic)
		{
			form.AddField(post_arg.Key, post_arg.Value);
		}
		
		isConnecting = true;
		WWW www = new WWW(url, form);
		yield return www;
		isConnecting = false;
		
		netBusy(true);
		
		if (www.error != null)
		{
			showErrorBox();

		}
		else
		{
			if(isNet)
			{
				buyFrom360_ONLINE(www.text);
			}
			

		}
		string res=www.text;
		Debug.Log("------"+ res);
	}
	
	/// <summary>
	/// Builds a query string from the entries, so {a:1, b:2} becomes ?a=1&amp;b=2, with no &amp;
	/// before the first pair; an empty dictionary leaves the bare url.
	/// </summary>
	IEnumerator GETRequest(string url, Dictionary<string,string> dic)
	{
		string Parameters = "";
		if(dic.Count > 0)
		{
			bool first = true;
			Parameters = "?";
			foreach(KeyValuePair<string,string> post_arg in dic)
			{
				if(first)
					first = false;
				else
					Parameters += "&";
				
				Parameters = Parameters + post_arg.Key + "=" + post_arg.Value;
			}
		}
		else
		{
			Parameters = string.Empty;
		}
		string testC="getURL :"+ Parameters;
		isConnecting = true;
		WWW www = new WWW(url + Parameters);
		yield return www;
		isConnecting = false;
		
		netBusy(true);
		
		if (www.error != null)
		{
			showErrorBox();
		}
		
	}
	
	/// <summary>
	/// Status "1" shows a message box. Status "0" reads orderid and price from the JSON and passes
	/// them, with the role name, role id and ShopId, to the external purchase call while the busy
	/// overlay stays up. Any other status does nothing.
	/// </summary>
	void buyFrom360_ONLINE(string res)
	{
		string status = JsonForNet.GetJsonContent(res,"status");
		
		if(status == "1")   //1
		{
			UIManager.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("支付错误", "支付遇到问题请升级游戏至最新版本后再次尝试购买", "确定", null);
		}
		else  if(status == "0")   //0
		{
			string orderid = JsonForNet.GetJsonContent(res,"orderid");
			string price = JsonForNet.GetJsonContent(res,"price");
			string rolename =  Singleton<GameInfo>.Instance.PlayerRole.NickName;
			string roleId = Singleton<GameInfo>.Instance.PlayerRole.RoleUid.ToString();
			
			Debug.Log(rolename + " + " + orderid +" + " + ShopId);  

			UIManager.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();

			ExternalFunction.buyStone_360(false, rolename,orderid,roleId, price,ShopId);
		}
		
	}
	
	/// <summary>
	/// Does nothing unless isNet is set; otherwise it shows the busy overlay and asks MsgLoop to
	/// report payment success to the server.
	/// </summary>
	public void onClickPayFinish()
	{
		if(isNet)
		{   
			netBusy(true);
			MsgLoop.Instance.ReServerPaySuccess();
		}
	}
	
	void showErrorBox()
	{
		UIManager.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("支付", "链接服务器失败请重试", "确定", null);
	}
	
	/// <summary>
	/// Joins the items with '-', so ["3","1001","77"] gives "3-1001-77"; an empty list gives an
	/// empty string.
	/// </summary>
	string setString(List<string> paramArr)
	{
		string result = string.Empty;
		bool first = true;
		foreach(string param in paramArr)
		{
			if(first)
			{
				result += param;
				first = false;
			}
			else
			{
				result += "-" + param;
			}
		}
		return result;
	}
	
	/// <summary>
	/// Sends the receipt data, the same server-role-user identity as Onbuy, and a double MD5 of the
	/// game version plus a fixed suffix as query parameters to the iOS verify URL.
	/// </summary>
	public void VerifyIos(string data)
	{
		string dataVerfiy = data;
		string roleId = Singleton<GameInfo>.Instance.PlayerRole.RoleUid.ToString();
		string serverid = Singleton<GameInfo>.Instance.user.regionMsg.id.ToString();
		string userid = Singleton<GameInfo>.Instance.user.userId.ToString();
		Dictionary<string, string> dic = new Dictionary<string, string>();
		dic.Add("data" , dataVerfiy); 
		dic.Add("identityid" , serverid+"-"+roleId+"-"+userid);
		dic.Add("other" , MD5Common.GetMd5Hash(MD5Common.GetMd5Hash(MonoSingleton<GameConfig>.Instance.version + "SALT_PLACEHOLDER")));
		StartCoroutine(GETRequest(MonoSingleton<GameConfig>.Instance.ios_verify_Url, dic));
	}
	
}

/// <summary>
/// Holds an order's number, state and item id, all strings with read-write properties.
/// </summary>
public class NativeOrder
{
    private string m_orderNum;
    private string m_orderState;
    private string m_orderItemID;

    public NativeOrder(string orderNum, string orderState, string orderItemId)
    {
        m_orderNum = orderNum;
        m_orderState = orderState;
        m_orderItemID = orderItemId;
    }

    public string orderNum { 
        get { return this.m_orderNum; }
        set { this.m_orderNum = value; } 
    }

    public string orderItemID
    {
        get { return this.m_orderItemID; }
        set { this.m_orderItemID = value; }
    }

    public string orderState
    {
        get { return this.m_orderState; }
        set { this.m_orderState = value; }
    }
}
