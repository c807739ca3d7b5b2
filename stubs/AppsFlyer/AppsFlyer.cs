// Stand-in for the AppsFlyer SDK (global AppsFlyer class), written for this project from the game's calls, not the vendor's code.
using System.Collections.Generic;

/// <summary>Records the settings and tracked events; nothing leaves the machine.</summary>
public static class AppsFlyer
{
    public static string DevKey { get; private set; }
    public static string AppId { get; private set; }
    public static string AndroidIdData { get; private set; }
    public static string CustomerUserId { get; private set; }

    /// <summary>Tracked events in order: name and values.</summary>
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> TrackedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static string getAppsFlyerId()
    {
        return "0000000000000-0000000000000000000";
    }

    public static void setAndroidIdData(string id) { AndroidIdData = id; }

    public static void setAppID(string appId) { AppId = appId; }

    public static void init(string devKey, string callbackObject) { DevKey = devKey; }

    public static void setCustomerUserID(string id) { CustomerUserId = id; }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        TrackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, new Dictionary<string, string>(eventValues)));
    }
}
