/*
 * Declares the Gender and NativeAdType enums; NativeAdType has only CustomTemplate.
 */
namespace GoogleMobileAds.Api
{
    using System;

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    // Enum for NativeAdType.
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
