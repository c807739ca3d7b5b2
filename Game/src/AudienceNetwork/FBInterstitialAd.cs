/*
 * Declares interstitial callback delegates; the internal variants put an integer uniqueId before
 * any error string.
 */
namespace AudienceNetwork
{
    public delegate void FBInterstitialAdBridgeCallback();

    public delegate void FBInterstitialAdBridgeErrorCallback(string error);

    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
}
