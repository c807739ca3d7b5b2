/*
 * Declares one native ad type, CustomTemplate, explicitly numbered 0.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0
    }
}
