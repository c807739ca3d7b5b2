/*
 * Declares native-ad callback delegates, with internal variants led by an integer uniqueId, and an
 * internal enum numbering NativeAd 0 and NativeBannerAd 1.
 */
namespace AudienceNetwork
{
    public delegate void FBNativeAdBridgeCallback();

    public delegate void FBNativeAdBridgeErrorCallback(string error);

    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);

    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);

    internal enum NativeAdType
    {
        NativeAd = 0,
        NativeBannerAd = 1
    }
}
