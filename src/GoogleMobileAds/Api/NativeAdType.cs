/*
 * Kinds of native ad; CustomTemplate, with value zero, is the only member.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}
