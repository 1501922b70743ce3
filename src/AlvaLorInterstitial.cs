using System;
using UnityEngine;
using CyteRex.Api;
[System.Serializable]
public class AlvaLorInterstitial : AdsBase
{
    [Header("Android")]
    public string AndroidAdsID;
    [Header("IOS")]
    public string IOSAdsID;

    private MzInterstitial interstitial;

    private string InterstitialAdsId = "unexpected_platform";

    public override void Initialize()
    {
#if UNITY_ANDROID
        InterstitialAdsId = AndroidAdsID;
#elif UNITY_IOS
        InterstitialAdsId = IOSAdsID;
#endif
        interstitial = new MzInterstitial(InterstitialAdsId);
        interstitial.OnAdClose += (object sender, EventArgs args) =>
        {
            interstitial.LoadAd();
        };
        interstitial.OnAdError += (object sender, MzAdFailedToLoadEventArgs args) =>
        {
            Invoke("requestInterstitial", 10f);
        };

        
        
        base.Initialize();
        this.AdapterName = "AlvaLorAdsIntertitial";
    }

    void requestInterstitial()
    {
        interstitial.LoadAd();
    }

    public override void ShowAd()
    {
        if (!IsAdReady())
            return;

        interstitial.ShowInterstitial();
    }

    public override bool IsAdReady()
    {
        return interstitial.IsLoaded();
    }
}
