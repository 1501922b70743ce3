using System;
using UnityEngine;
using PrileNex.Api;
public class XiaoMiInterstitial : AdsBase
{
    [Header("Android")]
    public string AndroidAdsID;
    [Header("IOS")]
    public string IOSAdsID;

    private MIIntertitialView interstitial;

    private string InterstitialAdsId = "unexpected_platform";

    public override void Initialize()
    {
        XiaoMiSDKInit.Instance.InitSDK();
#if UNITY_ANDROID
        InterstitialAdsId = AndroidAdsID;
#elif UNITY_IOS
        InterstitialAdsId = IOSAdsID;
#endif
        interstitial = new MIIntertitialView();
        interstitial.InitInterstitial();
        interstitial.RequestInterstitial(InterstitialAdsId);
        interstitial.OnAdLoaded += (object sender, EventArgs args) =>
        {
            Debug.Log("interstitial.OnAdLoaded");
        };
        interstitial.OnAdDismissed += (object sender, EventArgs args) =>
        {
            Debug.Log("interstitial.OnAdDismissed");
            requestInterstitial();
        };
        interstitial.OnAdFailed += (object sender, EventArgs args) =>
         {
             Invoke("requestInterstitial", 10f);
         };

        
        
        base.Initialize();
        this.AdapterName = "AlvaLorAdsIntertitial";

    }

    void requestInterstitial()
    {
        if (!isInitialize)
            return;
        interstitial.RequestInterstitial(InterstitialAdsId);
    }

    public override void ShowAd()
    {
        if (!isInitialize)
            return;
        if (!IsAdReady())
            return;
        interstitial.ShowInterstitial();
    }

    public override bool IsAdReady()
    {
        if (!isInitialize)
            return false;
        return interstitial.IsReady();
    }
}
