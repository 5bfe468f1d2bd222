// Stand-in for the 360 (qihu360) Android SDK as the game reaches it: the Unity player's current activity
// (com.unity3d.player.UnityPlayer.currentActivity) with login_360, doSdkSwitchAccount_360 and doSdkQuit.
// Only the sign-in service: the signed-in platform user id is the QIHU360_USER_ID environment variable; without it
// the sign-in is cancelled ("none"). Answers go back the way the SDK's UnitySendMessage does, to the "MainGame" object.
using System;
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

	static object Call(string method, object[] args)
	{
		if (method == "login_360" || method == "doSdkSwitchAccount_360")
			GameObject.Find("MainGame").SendMessage("OnPlatformLogin", Environment.GetEnvironmentVariable("QIHU360_USER_ID") ?? "none");
		else if (method == "doSdkQuit")
			GameObject.Find("MainGame").SendMessage("QuitBy360SDK", "");
		return null;
	}
}
