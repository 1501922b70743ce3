using GoogleMobileAds.Api;
using UnityEngine;


namespace GoogleMobileAds.Api
{
    /// Public Enums

    /// The type of native ad.
    public enum NativeAdType
    {
        /// A custom native template ad. See
        /// https://developers.google.com/admob/android/native/custom-templates for details.
        CustomTemplate
    }

}
