/*
 * Banner adapter on AdsBase for the Yo ads SDK. A single banner view is created lazily on the
 * first RequestAd and reused afterwards, with load handlers attached once. Load success sets
 * isLoadedAd, which IsAdReady reports, and failure only clears isLoadingAd. Destroy unsubscribes,
 * destroys the view and resets the state, so the next RequestAd builds a fresh view.
 */
using System;
using UnityEngine;
using YoMobileAds.Api;

[System.Serializable]
public class YoAdsBanner : AdsBase
{
    [Header("Android"), SerializeField]
    public string AndroidBannerID;
    public string AndroidBannerTestID;
    [Header("IOS"), SerializeField]
    public string IOSBannerID;
    public string IOSBannerTestID;
    [Header("Common"), SerializeField]
    public bool IsTestMode;

    private string BannerID = "unexpected_platform";
    private YoBannerView bannerView;

    /// <summary>
    /// IsTestMode chooses between the Android real id and test id. Initialize sets BannerID to the
    /// Android id on its own, without consulting this flag.
    /// </summary>
    public void Init(){
        isLoadedAd = false;
        if (!IsTestMode)
        {
            BannerID = AndroidBannerID;
        }
        else
        {
            BannerID = AndroidBannerTestID;
        }
    }

    #region Common Base API

    public override Vector2 GetBannerSize()
    {
        // The size is the full screen width in pixels by a fixed 50, e.g. 1080 x 50 on a
        // 1080-pixel-wide screen.
        return new Vector2(Screen.width, 50);
    }

    public override void Initialize()
    {
        BannerID = AndroidBannerID;
        base.Initialize();
        AdapterName = "YoBanner";
    }

    public override void Destroy()
    {
        if (bannerView != null)
        {
            // Handlers are removed before the reference is dropped, so the destroyed view can no
            // longer call back into this component.
            bannerView.OnAdLoadSuccess -= OnAdLoadSuccess;
            bannerView.OnAdLoadFailed -= OnAdLoadFailed;
            bannerView.OnDestoryBannerView();
            bannerView = null;
            isLoadedAd = false;
        }
    }

    public override bool IsAdReady()
    {
        return isLoadedAd;
    }

    public override void RequestAd()
    {

        // Creating the view and subscribing only when it is null keeps repeated RequestAd calls
        // from attaching duplicate handlers.
        if (bannerView == null)
        {
            bannerView = new YoBannerView(1);
            bannerView.OnAdLoadSuccess += OnAdLoadSuccess;
            bannerView.OnAdLoadFailed += OnAdLoadFailed;
        }
        bannerView.LoadAd();
    }
    public override void HideAd()
    {
		
        if (bannerView != null)
        {
            bannerView.HideBannerView();
        }
    }

    public override void ShowAd()
    {
        if (bannerView != null)
        {
            bannerView.ShowBannerView();
        }
    }

    /// <summary>
    /// CancelInvoke first means at most one delayed RequestAd is pending. The 15 s delay then
    /// starts over.
    /// </summary>
    void RetryQuest()
    {
        isLoadingAd = false;
        CancelInvoke("RequestAd");
        Invoke("RequestAd", 15f);
    }

    public void OnAdLoadSuccess(object sender, EventArgs args)
    {
        isLoadedAd = true;
        isLoadingAd = false;
        AdsLog.Log("YOBanner OnAdLoaded:" + args);
    }

    public void OnAdLoadFailed(object sender, EventArgs args)
    {
        // isLoadedAd is left as it was, so an earlier success still counts as ready after a later
        // failure.
        isLoadingAd = false;
        AdsLog.Log("YOBanner OnAdFailedToLoad:" + args);
    }

    #endregion
}
