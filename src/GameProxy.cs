/*
 * Passes game account and payment requests to a Java helper class through Unity's Android bridge,
 * and logs listener callbacks. Each public GameProxy method calls the static Java method of the
 * matching lowercase name, passing its arguments in order through callSdkApi. GetManifestMeta
 * instead reads a string back for a key. XMUserListenerImpl only logs each login, failure and
 * logout callback.
 */
using UnityEngine;
using System;

public class XMUserListenerImpl : MonoBehaviour, XMUserListener {
    
    public void OnLoginSuccess(XMUser user, string customParams)
    {
        log("XMUserListenerImpl OnLoginSuccess user=" + user.ToString() + ", customParas=" + customParams);
    }
    
    public void OnLoginFailed(string reason, string customParams)
    {
        log("XMUserListenerImpl call OnLoginFailed reason=" + reason + ", customParams=" + customParams);
    }
    
    public void OnLogout(string customParams)
    {
        log("XMUserListenerImpl call OnLogout customParams=" + customParams);
    }
    
    private static void log(string msg)
    {
        print("ljSdk demo " + msg);
    }
}
public class GameProxy : MonoBehaviour {
    private const string SDK_JAVA_CLASS = "com.xinmei365.game.proxy.U3DHelper";
    
    /// <summary>
    /// The empty array makes the Java method run with no arguments.
    /// </summary>
    public void SetUserListener() {
        callSdkApi("setUserListener", new object[]{});
    }
    
    public void Login(string customParams) {
        callSdkApi("login", new object[]{customParams});
    }
    
    public void Logout(string customParams) {
        callSdkApi("logout", new object[]{customParams});
    }
    
    /// <summary>
    /// Arguments reach the Java method in exactly this order and with these types, so reordering
    /// them changes what the Java side receives.
    /// </summary>
    public void Charge(string itemName, int unitPrice, int defaultNum, string callbackInfo, string callbackUrl) {
        callSdkApi("charge", new object[]{itemName, unitPrice, defaultNum, callbackInfo, callbackUrl});
    }
    
    public void Pay(int amount, string unitName, int count, string callbackInfo, string callbackUrl) {
        callSdkApi("pay", new object[]{amount, unitName, count, callbackInfo, callbackUrl});
    }
    
    public void Exit() {
        callSdkApi("exit", new object[]{});
    }
    
    public void SetRoleData(String roleId, String roleName, String roleLevel, String zoneId, String zoneName) {
        callSdkApi("setRoleData", new object[]{roleId, roleName, roleLevel, zoneId, zoneName});
    }
    
    /// <summary>
    /// Returns whatever the static getManifestMeta gives for the key, after logging both key and
    /// value.
    /// </summary>
    public string GetManifestMeta(string key) {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject activity  = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
                AndroidJavaClass javaClass = new AndroidJavaClass(SDK_JAVA_CLASS);
                string value = javaClass.CallStatic<string>("getManifestMeta", key);
                
                log("LjSDK GetManifestMeta key=" + key + ",retun value=" + value);
                
                return value;
            }
        }
    }
    
    /// <summary>
    /// The array that callers pass becomes args itself, so its elements are the Java arguments. The
    /// class handle is disposed once the call returns.
    /// </summary>
    private static void callSdkApi(string apiName, params object[] args) {
        log("LjSDK " + apiName + " calling...");
        using (AndroidJavaClass javaClass = new AndroidJavaClass(SDK_JAVA_CLASS)) {
            javaClass.CallStatic(apiName, args);
        }
    }
    
    private static void log(string msg) {
        print(msg);
    }
}
