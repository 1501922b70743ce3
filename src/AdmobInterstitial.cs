/*
 * Wraps a Google Mobile Ads interstitial for the mediation layer. RequestAd keeps loads from
 * overlapping with isLoadingAd, builds a fresh InterstitialAd when needed and subscribes to its
 * events. A failed load and a closed ad both schedule a new request ten seconds later through
 * RetryQuest. Readiness comes from the SDK object rather than from the base flags.
 */
using UnityEngine;

using GoogleMobileAds.Api;

[System.Serializable]
public class AdmobInterstitial : AdsBase {

    [Header("Android")]

    public string AndroidInterstitialID;

    [Header("IOS")]

    public string IOSInterstitialID;

    private InterstitialAd interstitial;

    private string InterstitialID = "unexpected_platform";

    public override void Initialize()
    {
        this.InterstitialID = this.AndroidInterstitialID;
        base.Initialize();
        AdapterName = "AdmobInterstitial";
    }

    public override void Destroy()
    {
        if (interstitial != null)
        {
            interstitial.OnAdLoaded -= this.OnAdLoaded;
            interstitial.OnAdFailedToLoad -= this.OnAdFailedToLoad;
            interstitial.OnAdClosed -= this.OnAdClosed;
            interstitial.OnAdOpening -= this.OnAdOpened;
            interstitial.Destroy();
            interstitial = null;
        }
    }
    public override void RequestAd()
    {
        // The call is skipped while a load is in flight. Only OnAdLoaded and RetryQuest clear the
        // flag, so both paths must keep doing so or no further request gets through.
        if (isLoadingAd)
        {
            return;
        }
        isLoadingAd = true;
        isLoadedAd = false;
        // A shown interstitial cannot load again, so one that holds no loaded ad is thrown away and a
        // fresh one is made; an ad loaded but unshown is kept.
        if (interstitial != null && false == interstitial.IsLoaded())
        {
            Destroy();
        }
        if (interstitial == null)
        {
            interstitial = new InterstitialAd(InterstitialID);

            interstitial.OnAdLoaded += this.OnAdLoaded;
            interstitial.OnAdFailedToLoad += this.OnAdFailedToLoad;
            interstitial.OnAdClosed += this.OnAdClosed;
            interstitial.OnAdOpening += this.OnAdOpened;
        }

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    public override void ShowAd()
    {
        if(IsAdReady())
        {
            interstitial.Show();

            AdsLog.Log("Show Admob rewarded");
        }
    }
    public override bool IsAdReady()
    {
        // This asks the SDK object instead of reading isLoadedAd, and it stays false until
        // RequestAd has created the interstitial.
        return interstitial != null && true == interstitial.IsLoaded();
    }


    /// <summary>
    /// Clearing the loading flag lets the delayed RequestAd pass its guard, and cancelling any
    /// earlier pending call keeps retries from piling up.
    /// </summary>
    private void RetryQuest()
    {
        isLoadingAd = false;
        CancelInvoke("RequestAd");
        Invoke("RequestAd", 10f);
    }
    public void OnAdLoaded(object sender, System.EventArgs args)
    {
        isLoadedAd = true;
        isLoadingAd = false;
        AdsLog.Log("AdmobInterstitial OnAdLoaded:" + args.ToString());
    }

    public void OnAdFailedToLoad(object sender, System.EventArgs args)
    {
        RetryQuest();
        AdsLog.Log("AdmobInterstitial OnAdFailedToLoad:" + args.ToString());
    }

    public void OnAdOpened(object sender, System.EventArgs args)
    {
        AdsLog.Log("AdmobInterstitial OnAdOpened:" + args.ToString());
    }


    /// <summary>
    /// Closing schedules a reload in ten seconds, so the next interstitial is fetched without the
    /// mediation asking for it.
    /// </summary>
    public void OnAdClosed(object sender, System.EventArgs args)
    {
        RetryQuest();
        AdsLog.Log("AdmobInterstitial OnAdClosed:" + args.ToString());
    }
}
