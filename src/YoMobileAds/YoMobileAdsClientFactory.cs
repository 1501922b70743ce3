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
        /// Each call builds a new client; on an Android device it has its own Java object, and in the
        /// editor or on another platform it is the dummy client.
        /// </summary>
        public static IYoBannerClient BuildBannerClient()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            return new YoBannerClient();
#else
            return new YoDummyClient();
#endif
        }

        public static IYoInterstitialClient BuildInterstitialClient()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            return new YoInterstitialClient();
#else
            return new YoDummyClient();
#endif
        }
    }
}
