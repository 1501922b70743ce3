/*
 * Builds the Android client for each ad format (banner, interstitial, full-screen and rewarded
 * video) and returns it behind its interface type. Each call constructs a new client, and with it
 * a new Java ad object bound to the current activity.
 */
using UnityEngine;
using UnityEngine.UI;

using CyteRex.Api;
using CyteRex.Common;
using CyteRex.Android;

namespace CyteRex
{
	public class AlvaLorAdsClientFactory
	{
		public AlvaLorAdsClientFactory ()
		{
		}
        
		public static IMzBannerAdsClient BuildBannerClient()
		{
			return new MzBannerClient();
		}

        public static IMzInterstitialAdsClient BuildInterstitialClient()
        {
            return new MzInterstitialClient();
        }

        public static IMzFullScreenAdsClient BuildFullScreenClient()
        {
            return new MzFullScreenClient();
        }

		public static IMzRewardedVideoAdsClient BuildRewardedVideoClient()
		{
			return new MzRewardedVideoClient();
		}
	}
}
