/*
 * Builds the ads-manager client through PrileNexClientFactory and forwards InitAds to it with the
 * app id, key, token and a debug flag that defaults to false.
 */
using UnityEngine;

using PrileNex.Common;
namespace PrileNex.Api{
	public  class MiAdsManager{
		
		public IMiAdsManager client;

		public MiAdsManager()
		{
			Debug.Log("####MIBannerView ");
			client = PrileNexClientFactory.BuildAdsManager ();
		}

		public void InitAds(string APP_ID, string APP_KEY, string APP_TOKEN, bool debug = false)
		{
			client.InitAds (APP_ID, APP_KEY, APP_TOKEN, debug);
		}


	}
}
