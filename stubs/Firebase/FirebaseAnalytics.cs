// Stand-in for Firebase Analytics (Firebase.Analytics), written for this project from the game's calls, not the vendor's code.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    /// <summary>Records each logged event name; nothing leaves the machine.</summary>
    public static class FirebaseAnalytics
    {
        public const string EventLogin = "login";

        public static readonly List<string> LoggedEvents = new List<string>();

        public static void LogEvent(string name)
        {
            LoggedEvents.Add(name);
        }
    }
}
