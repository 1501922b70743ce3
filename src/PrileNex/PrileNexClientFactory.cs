/*
 * Builds the Android ad clients, returning a new instance on each call; each build creates a fresh
 * Java object with the current Unity activity. No method here returns the dummy client.
 */
using UnityEngine;

using PrileNex.Common;
using PrileNex.Android;

namespace PrileNex
{
    public class PrileNexClientFactory
    {
        public PrileNexClientFactory()
        {

        }

        public static IMiBannerClient BuildBannerClient()
        {
            return new MIBannerClient();
        }

        public static IMiInterstitialClient BuildInterstitialClient()
        {
            return new MIInterstitialClient();
        }

        /// <summary>
        /// The ads manager is the only client built here without a listener proxy.
        /// </summary>
        public static IMiAdsManager BuildAdsManager()
        {
            return new MiAdsManagerClient();
        }

        public static Common.IMiVideoClient BuildVideoClent()
        {
            return new MIVideoClient();
        }

        public static Common.IMiSplashAdClient BuildSplashClient()
        {
            return new MISplashClient();
        }

    }
}
