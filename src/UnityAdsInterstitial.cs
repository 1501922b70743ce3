using System;
using UnityEngine;
using UnityEngine.Advertisements;
[System.Serializable]
public class UnityAdsInterstitial : AdsBase
{
    [Header( "Android" )]
    public string AndroidAdsID;
    [Header( "IOS" )]
    public string IOSAdsID;

    string UnityAdsId = "unexpected_platform";

    public override void Initialize()
    {
#if UNITY_ANDROID
        UnityAdsId = AndroidAdsID;
#elif UNITY_IOS
        UnityAdsId = IOSAdsID;
#endif
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(UnityAdsId);

        }
        base.Initialize();
        this.AdapterName = "UnityAdsIntertitial";

    }

	public override void Destroy()
	{
	}

	public override void RequestAd()
	{
	}

	public override void ShowAd()
	{
        if (!IsAdReady())
            return;

        Advertisement.Show("video");

    }

    public override bool IsAdReady()
    {
        return Advertisement.IsReady("video");
    }
}
