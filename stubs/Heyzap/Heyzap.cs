// Stand-in for the Heyzap ads SDK (namespace Heyzap), written for this project from the game's calls, not the vendor's code.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        /// <summary>Whether an ad is available to show: when the environment variable ADS_AVAILABLE is 1, or a test's own call sets it.</summary>
        public static bool StandInAvailable { get; set; } = Environment.GetEnvironmentVariable("ADS_AVAILABLE") == "1";

        public static void SetGdprConsent(bool consent) { }

        public static void Start(string publisherId, int options) { }
    }

    public class HZShowOptions
    {
        public string Tag { get; set; }
    }

    public class HZIncentivizedShowOptions : HZShowOptions { }

    /// <summary>Interstitials: when shown, "show" then "hide" go to the listener at once.</summary>
    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        private static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static void Fetch(string tag) { }

        public static bool IsAvailable(string tag) { return HeyzapAds.StandInAvailable; }

        public static void ShowWithOptions(HZShowOptions options)
        {
            string tag = options == null ? null : options.Tag;
            if (!HeyzapAds.StandInAvailable)
                return;
            Report("show", tag);
            Report("hide", tag);
        }

        private static void Report(string state, string tag)
        {
            if (listener != null)
                listener(state, tag);
        }
    }

    /// <summary>Rewarded videos: when shown, "show", "incentivized_result_complete" then "hide" go to the listener at once.</summary>
    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        private static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static void Fetch(string tag) { }

        public static bool IsAvailable(string tag) { return HeyzapAds.StandInAvailable; }

        public static void ShowWithOptions(HZIncentivizedShowOptions options)
        {
            string tag = options == null ? null : options.Tag;
            if (!HeyzapAds.StandInAvailable)
                return;
            Report("show", tag);
            Report("incentivized_result_complete", tag);
            Report("hide", tag);
        }

        private static void Report(string state, string tag)
        {
            if (listener != null)
                listener(state, tag);
        }
    }
}
