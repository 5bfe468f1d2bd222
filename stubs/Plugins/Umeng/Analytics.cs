// Stand-in for the Umeng analytics SDK for Unity (Umeng.Analytics and Umeng.GA): only the members the
// game calls. There is no analytics service here; every call is written to standard error.
// The SDK's own enums Umeng.Gender and Umeng.PaySource are in the game's code (src/Umeng), which this
// assembly cannot see, so the parameters of that type are taken as System.Enum.
using System;

namespace Umeng
{
    public class Analytics
    {
        public static string AppKey { get; private set; }
        public static string ChannelId { get; private set; }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            AppKey = appKey;
            ChannelId = channelId;
            Log("Start", appKey, channelId);
        }
        public static void onResume(string appKey, string channelId) { Log("onResume", appKey, channelId); }
        public static void onPause() { Log("onPause"); }
        public static void onKillProcess() { Log("onKillProcess"); }
        public static void Event(string eventId) { Log("Event", eventId); }

        protected static void Log(string call, params object[] args)
        {
            Console.Error.WriteLine("[Umeng] " + call + "(" + string.Join(", ", args) + ")");
        }
    }

    public class GA : Analytics
    {
        public static void SetUserInfo(string userId, Enum gender, int age, string platform) { Log("SetUserInfo", userId, gender, age, platform); }
        public static void SetUserLevel(string level) { Log("SetUserLevel", level); }
        public static void StartLevel(string level) { Log("StartLevel", level); }
        public static void FinishLevel(string level) { Log("FinishLevel", level); }
        public static void FailLevel(string level) { Log("FailLevel", level); }
        public static void Pay(double cash, Enum source, string item, int amount, double price) { Log("Pay", cash, source, item, amount, price); }
        public static void Buy(string item, int amount, double price) { Log("Buy", item, amount, price); }
        public static void Use(string item, int amount, double price) { Log("Use", item, amount, price); }
    }
}

