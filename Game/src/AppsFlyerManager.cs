/*
 * A singleton component that starts the AppsFlyer plugin when the scene starts and forwards game
 * actions to it as tracked events. Awake publishes the instance, and Start then calls Intial,
 * which sets the device and app identifiers before calling init. Each Track method builds a string
 * dictionary and sends it with trackRichEvent under a fixed event name. TrackIAP is the only one
 * that sends a currency and a caller-supplied revenue; the others send revenue "0".
 */
using System.Collections.Generic;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;

public class AppsFlyerManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is null until this component has woken, and a later instance in the
    /// scene overwrites it.
    /// </summary>
    public static AppsFlyerManager Instance;

    public delegate void TrackIAPdel(string price, string count);
    public event TrackIAPdel OnTrackIAP;

    public delegate void SetUserIDdel(string id);
    public event SetUserIDdel OnSetUserID;

    public delegate void SetAppsFlyerUIDdel();
    public event SetAppsFlyerUIDdel OnSetAppsFlyerUID;

    public delegate void SetCountryDel();
    public event SetCountryDel OnSetCountry;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Intial();
    }

    public void Intial()
    {
        // Both calls run before init, so they use whatever ID the plugin reports before it is
        // initialised.
        var uid = AppsFlyer.getAppsFlyerId();
        AppsFlyer.setAndroidIdData(uid);

        AppsFlyer.setAppID("com.example.slots.app");
        // The second argument names the object that receives the plugin's callbacks.
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
    }

    void OnApplicationPause(bool isPaused)
    {
    }

    /// <summary>
    /// Revenue and quantity pass through as given, and the currency is fixed to USD;
    /// TrackIAP("4.99", "1") sends af_purchase with af_revenue 4.99 and af_quantity 1. The keys are
    /// fixed, so Dictionary.Add never meets a duplicate here.
    /// </summary>
    public void TrackIAP(string price, string count)
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_currency", "USD");
        eventValues.Add("af_revenue", price);
        eventValues.Add("af_quantity", count);
        AppsFlyer.trackRichEvent("af_purchase", eventValues);
    }

    /// <summary>
    /// Sends af_revenue "0" with no currency, so only the count is recorded; count defaults to "1".
    /// </summary>
    public void TrackRewardedVideo(string count = "1")
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_quantity", count);
        AppsFlyer.trackRichEvent("watch_a_video", eventValues);
    }

    public void TrackFBLogin(string count = "1")
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_quantity", count);
        AppsFlyer.trackRichEvent("facebook_login", eventValues);
    }

    public void TrackFirstSpin(string content, string count = "1")
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_content", content);
        eventValues.Add("af_quantity", count);
        AppsFlyer.trackRichEvent("first_spin", eventValues);
    }

    /// <summary>
    /// The ad-flow methods differ only in event name, from af_param_3 here through af_param_7 in
    /// TrackForceToPlayRewardedAd, and each passes content through as af_content.
    /// </summary>
    public void TrackShowRewardAdView(string content, string count = "1")
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_content", content);
        eventValues.Add("af_quantity", count);
        AppsFlyer.trackRichEvent("af_param_3", eventValues);
    }

    public void TrackPlayRewardedAd(string content, string count = "1")
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_content", content);
        eventValues.Add("af_quantity", count);
        AppsFlyer.trackRichEvent("af_param_4", eventValues);
    }

    public void TrackCompleteAd(string content, string count = "1")
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_content", content);
        eventValues.Add("af_quantity", count);
        AppsFlyer.trackRichEvent("af_param_5", eventValues);
    }

    public void TrackPlayInterstitialAd(string content, string count = "1")
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_content", content);
        eventValues.Add("af_quantity", count);
        AppsFlyer.trackRichEvent("af_param_6", eventValues);
    }

    public void TrackForceToPlayRewardedAd(string content, string count = "1")
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_content", content);
        eventValues.Add("af_quantity", count);
        AppsFlyer.trackRichEvent("af_param_7", eventValues);
    }

    /// <summary>
    /// Passes the ID to the plugin's customer user ID setting.
    /// </summary>
    public void SetUserID(string id)
    {
        AppsFlyer.setCustomerUserID(id);
    }

    public void SetAppsFlyerUID()
    {
    }

    public void SetCountry()
    {
    }
}
