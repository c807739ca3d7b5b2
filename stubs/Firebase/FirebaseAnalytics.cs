// Stand-in for Firebase Analytics (Firebase.Analytics), written for this project from the game's calls, not the vendor's code.
namespace Firebase.Analytics
{
    /// <summary>Takes each logged event; nothing leaves the machine.</summary>
    public static class FirebaseAnalytics
    {
        public const string EventLogin = "login";

        public static void LogEvent(string name) { }
    }
}
