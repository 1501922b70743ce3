/*
 * Interstitial adapter on AdsBase for the Yo ads SDK. RequestAd is guarded by isLoadingAd. It
 * discards an interstitial that is already loaded, creates a new one if none exists, and loads it.
 * A load failure or a close calls RetryQuest, which schedules RequestAd 10 s later, so a fresh ad
 * is fetched after each show. Readiness is read from the SDK object, not from isLoadedAd.
 */
using System;
using UnityEngine;
using YoMobileAds.Api;

public class YoAdsInterstitial : AdsBase {

    [Header("Android")]
    public string AndroidInterstitialID;
    [Header("IOS")]
    public string IOSInterstitialID;

    private string InterstitialID = "unexpected_platform";
    private YoInterstitial interstitial;

    #region Common Base API

    public override void Initialize()
    {
        InterstitialID = AndroidInterstitialID;
        base.Initialize();
        AdapterName = "YoInterstitial";
    }

    public override void Destroy()
    {
        if (interstitial != null)
        {
            interstitial.OnAdLoadSuccess -= OnAdLoadSuccess;
            interstitial.OnAdLoadFailed -= OnAdLoadFailed;
            interstitial.OnAdClose -= OnAdClose;
            interstitial.OnAdClick -= OnAdClick;
            interstitial = null;
        }
    }

    public override void RequestAd()
    {
        // Stops overlapping loads. The flag is cleared by a load success or by RetryQuest.
        if (isLoadingAd )
        {
            return;
        }
        isLoadingAd = true;
        isLoadedAd = false;
        // An already loaded ad is dropped through Destroy, which unsubscribes and nulls the field,
        // so the block below builds a new instance.
        if (interstitial != null && interstitial.IsLoaded())
        {
            Destroy();
        }
		if (interstitial == null)
		{
			interstitial = new YoInterstitial(1);
			interstitial.OnAdLoadSuccess += OnAdLoadSuccess;
			interstitial.OnAdLoadFailed += OnAdLoadFailed;
			interstitial.OnAdClose += OnAdClose;
            interstitial.OnAdClick += OnAdClick;
		}
        interstitial.LoadAd();
    }

    public override void ShowAd()
    {
        // Show is called only when the SDK reports a loaded ad; otherwise nothing happens.
        if (IsAdReady())
        {
            interstitial.Show();
            AdsLog.Log("Show Yo interstitial");
        }
    }

    public override bool IsAdReady()
    {
        AdsLog.Log("IsAdReady:" + (interstitial != null && interstitial.IsLoaded()));
        return interstitial != null && interstitial.IsLoaded();
    }

    /// <summary>
    /// isLoadingAd is cleared so that the delayed RequestAd passes its guard. CancelInvoke keeps
    /// only one retry pending, e.g. a close that follows a failure resets the timer to 10 s.
    /// </summary>
    void RetryQuest()
    {
        isLoadingAd = false;
        CancelInvoke("RequestAd");
        Invoke("RequestAd", 10f);
    }

    public void OnAdLoadSuccess(object sender, EventArgs args)
    {
        isLoadedAd = true;
        isLoadingAd = false;
        AdsLog.Log("YoAdsInterstitial OnAdLoaded:" + args);
    }

    public void OnAdLoadFailed(object sender, EventArgs args)
    {
        RetryQuest();
        AdsLog.Log("YoAdsInterstitial OnAdFailedToLoad:" + args);
    }

    public void OnAdClick(object sender, EventArgs args)
    {
        AdsLog.Log("YoAdsInterstitial OnAdOpened:" + args);
    }

    public void OnAdClose(object sender, EventArgs args)
    {
        // Closing triggers a reload 10 s later, so the next interstitial is preloaded.
        RetryQuest();
        AdsLog.Log("YoAdsInterstitial OnAdClosed:" + args);
    }

    #endregion

}
