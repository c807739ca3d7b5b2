// Stand-in for the Facebook Unity SDK (Facebook.Unity), written for this project from the game's calls, not the vendor's code.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IGraphResult : IResult { }

    public class AccessToken
    {
        internal AccessToken(string userId)
        {
            UserId = userId;
        }

        /// <summary>The signed-in user's token; null when signed out.</summary>
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; private set; }
    }

    /// <summary>An app event as FB.LogAppEvent was given it.</summary>
    public class LoggedAppEvent
    {
        public string Name { get; internal set; }
    }

    internal class Result : ILoginResult, IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
    }

    /// <summary>
    /// Signs in the user id named by StandInUserId (default: environment variable FB_USER_ID);
    /// with none, a login reports Cancelled. App events are recorded. Nothing goes on the network.
    /// </summary>
    public static class FB
    {
        public static string StandInUserId { get; set; } = Environment.GetEnvironmentVariable("FB_USER_ID");

        /// <summary>The app events logged so far, in order.</summary>
        public static readonly List<LoggedAppEvent> LoggedAppEvents = new List<LoggedAppEvent>();

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Result result = new Result();
            if (string.IsNullOrEmpty(StandInUserId))
            {
                result.Cancelled = true;
            }
            else
            {
                AccessToken.CurrentAccessToken = new AccessToken(StandInUserId);
                result.ResultDictionary = new Dictionary<string, object> { { "user_id", StandInUserId } };
            }
            if (callback != null)
                callback(result);
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            LoggedAppEvents.Add(new LoggedAppEvent { Name = logEvent });
        }

        /// <summary>Answers "/me..." from the signed-in user's id: id and a name made from it.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            Result result = new Result();
            AccessToken token = AccessToken.CurrentAccessToken;
            if (token == null)
            {
                result.Error = "not logged in";
            }
            else if (!query.StartsWith("/me"))
            {
                result.Error = "unknown query: " + query;
            }
            else
            {
                string name = "User " + token.UserId;
                result.ResultDictionary = new Dictionary<string, object> { { "id", token.UserId }, { "name", name } };
            }
            if (callback != null)
                callback(result);
        }
    }
}
