/*
 * Native ad types; CustomTemplate is the only member, so it has the value 0.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
