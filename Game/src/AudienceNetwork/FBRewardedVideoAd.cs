/*
 * Declares rewarded-video callback delegates; the internal variants take an integer uniqueId, and
 * the error forms add a string.
 */
namespace AudienceNetwork
{
    public delegate void FBRewardedVideoAdBridgeCallback();

    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);

    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
}
