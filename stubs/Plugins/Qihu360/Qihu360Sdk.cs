// Stand-in for the 360 (qihu360) Android SDK as the game reaches it: the Unity player's current activity
// (com.unity3d.player.UnityPlayer.currentActivity) with login_360, doSdkSwitchAccount_360, doSdkPay_360 and doSdkQuit.
// Only the sign-in service: the signed-in platform user id is the QIHU360_USER_ID environment variable; without it
// the sign-in is cancelled ("none"). The pay screen (doSdkPay_360) takes no money: it submits the order to the
// payment service at QIHU360_PAY_URL, which answers "paid" or "unpaid" (with no URL: unpaid); paid tells the game
// UpdateDiamond, unpaid closes the screen, hiding the busy view. Answers go back the way the SDK's
// UnitySendMessage does, to the "MainGame" object.
using System;
using System.Net.Http;
using UnityEngine;

public static class Qihu360Sdk
{
	const string Activity = "com.unity3d.player.UnityPlayerActivity";

	/// <summary>Plays the Java side of the current activity (the host calls this at boot).</summary>
	public static void Install()
	{
		AndroidJavaObject.bridges["com.unity3d.player.UnityPlayer"] = (member, args) => member == "currentActivity" ? new AndroidJavaObject(Activity) : null;
		AndroidJavaObject.bridges[Activity] = Call;
	}

	static bool Pay(string url, string orderId)
	{
		using (HttpClient client = new HttpClient())
			return client.PostAsync(url, new StringContent(orderId)).Result.Content.ReadAsStringAsync().Result == "paid";
	}

	static object Call(string method, object[] args)
	{
		if (method == "login_360" || method == "doSdkSwitchAccount_360")
			GameObject.Find("MainGame").SendMessage("OnPlatformLogin", Environment.GetEnvironmentVariable("QIHU360_USER_ID") ?? "none");
		else if (method == "doSdkPay_360")
		{
			string url = Environment.GetEnvironmentVariable("QIHU360_PAY_URL");
			if (url != null && Pay(url, (string)args[3]))
				GameObject.Find("MainGame").SendMessage("UpdateDiamond");
			else
				GameObject.Find("MainGame").SendMessage("SetUIBusyVisible", "false");
		}
		else if (method == "doSdkQuit")
			GameObject.Find("MainGame").SendMessage("QuitBy360SDK", "");
		return null;
	}
}
