// Stand-in for the AppsFlyer SDK (global AppsFlyer class), written for this project from the game's calls, not the vendor's code.
using System.Collections.Generic;

/// <summary>Takes the settings and tracked events; nothing leaves the machine.</summary>
public static class AppsFlyer
{
    public static string getAppsFlyerId()
    {
        return "0000000000000-0000000000000000000";
    }

    public static void setAndroidIdData(string id) { }

    public static void setAppID(string appId) { }

    public static void init(string devKey, string callbackObject) { }

    public static void setCustomerUserID(string id) { }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }
}
