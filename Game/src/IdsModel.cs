/*
 * Compile-time constants shared across the client: server and page locations, version strings, ad
 * and analytics identifiers, and app naming. NetConfigSettingManager builds its download path from
 * ServerUrl and ConfigTag, so changing either one changes where ConfigSetting.xml is fetched from.
 * Nothing here derives VersionNumber from Version, so editing one leaves the other unchanged.
 */
using System.Xml.Serialization;

public class IdsModel
{
    //Server Url
    public const string ServerUrl = "https://cdn.luckyreels.example/";

    //Version
    public const string Version = "1.2.0";
    public const int VersionNumber = 120;

    /// <summary>
    /// Inserted after the literal "tag" in the config path, which gives a folder segment such as
    /// tag1.1.
    /// </summary>
    public const string ConfigTag = "1.1";
    public const string MachineTag = "1.1";
    //Facebook Page URL
    public const string FacebookPage = "https://www.facebook.com/luckyreelsgame/";

    //Release SupportUrl
    public const string SupportUrl = "support@luckyreels.example";

    public const string PrivacyUrl = "http://privacy.luckyreels.example/";

    // AppsFlyer Key
    public const string AppsFlyerKey = "YOUR_APPSFLYER_KEY";

    // PUSH title
    public const string PUSH_TITLE = "LUCKY REELS";

    // Ad
    public const string NativeAdId_0 = "YOUR_FACEBOOK_NATIVE_AD_ID";
    public const string NativeAdId_1 = "";
    public const string FacebookInterstitialAdId = "";
    public const string AdmobInterstitialId = "";
    public const string HeyzapPublisherId = "YOUR_HEYZAP_PUBLISHER_ID";

    public const string PrivacyPolicyUrl = "http://www.luckyreels.example/privacy_policy.html";

    #region Magic Var
    public const string GameName = "Lucky Reels";
    public const string AppShortName = "luckyreels";
    public const string PackageName = "com.example.luckyreels";
    public const string AppId = "com.example.luckyreels";
    public const string FacebookAppId = "YOUR_FACEBOOK_APP_ID";
    #endregion
}
