namespace YoMobileAds
{
    using UnityEngine;
    using YoMobileAds.Android;
    using YoMobileAds.Common;

    public class YoMobileAdsClientFactory
    {
        public YoMobileAdsClientFactory()
        {
        }

        /// <summary>
        /// Each call builds a new client with its own Java object. The Android runtime is required.
        /// </summary>
        public static IYoBannerClient BuildBannerClient()
        {
            return new YoBannerClient();
        }

        public static IYoInterstitialClient BuildInterstitialClient()
        {
            return new YoInterstitialClient();
        }
    }
}
