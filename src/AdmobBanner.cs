/*
 * Wraps one Google Mobile Ads banner view for the mediation layer. Awake turns the inspector size
 * choice into an AdSize. Initialize sets the Android ad unit ID and then lets the base class make
 * the first request. RequestAd builds the BannerView once and reuses it for every later load.
 * IsAdReady reports a flag that only the SDK's load callback sets.
 */
using UnityEngine;
using System.Collections.Generic;
using GoogleMobileAds.Api;


[System.Serializable]
public class AdmobBanner : AdsBase
{
    [Header("Android")]
    [SerializeField]
    public string AndroidBannerID;
    public string AndroidBannerTestID;

    [Header("IOS")]
    [SerializeField]
    public string IOSBannerID;
    public string IOSBannerTestID;

    public enum AdSizeType { Banner, MediumRectangle, IABBanner, Leaderboard, SmartBanner };

    [SerializeField]
    public AdSizeType adSizeType;

    [SerializeField]
    public bool IsTestMode = false;

    public List<string> AndroidDeviceId = new List<string>() { };
    public List<string> IOSDeviceId = new List<string>() { };

    [Header("Common")]
    [SerializeField]
    public AdPosition adPosition = AdPosition.Bottom;

    public AdSize adSize = AdSize.Banner;

    private BannerView bannerView;

    /// <summary>
    /// RequestAd reads this when it first builds the view, so Initialize or Init has to set it
    /// before then.
    /// </summary>
    private string BannerID = "unexpected_platform";

    public void Awake()
    {
        SetupAdSize();
    }

    private void SetupAdSize()
    {
        switch (adSizeType)
        {
            case AdSizeType.Banner:
                adSize = AdSize.Banner;
                break;
            case AdSizeType.IABBanner:
                adSize = AdSize.IABBanner;
                break;
            case AdSizeType.Leaderboard:
                adSize = AdSize.Leaderboard;
                break;
            case AdSizeType.MediumRectangle:
                adSize = AdSize.MediumRectangle;
                break;
            case AdSizeType.SmartBanner:
            // Any value without its own case ends up as SmartBanner.
            default:
                adSize = AdSize.SmartBanner;
                break;
        }
    }
    public void Init()
    {
        this.isLoadedAd = false;

        if (false == this.IsTestMode)
        {
            this.BannerID = this.AndroidBannerID;
        }
        else
        {
            this.BannerID = this.AndroidBannerTestID;
        }
    }

    public override Vector2 GetBannerSize()
    {
        // A smart banner spans the screen, so its width is the screen width and its height comes
        // from the screen height, not from the AdSize.
        if (adSize == AdSize.SmartBanner)
        {
            return new Vector2(Screen.width, CalculateSmartBannerHeight());
        }
        return new Vector2(adSize.Width, adSize.Height);
    }

    private int CalculateSmartBannerHeight()
    {
        float dimScale = 1;
        
        // There are three bands of screen height, with dimScale 1: a height of 1080 gives 90, 600
        // gives 50, and 400 gives 32 because 400 is not above 400.
        if (Screen.height <= 720 * dimScale)
        {
            if (Screen.height > 400 * dimScale)
            {
                return Mathf.RoundToInt(50 * dimScale);
            }
            return Mathf.RoundToInt(32 * dimScale);
        }
        return Mathf.RoundToInt(90 * dimScale);
    }

    public override void Initialize()
    {
        // This is set before base.Initialize because the base calls RequestAd, which builds the
        // BannerView from BannerID.
        this.BannerID = this.AndroidBannerID;
        base.Initialize();
        AdapterName = "AdmobBanner";
    }

    public override void Destroy()
    {
        if (bannerView != null)
        {
            // The handlers come off before the view is destroyed so that no later callback reaches
            // this component, and clearing the field lets the next RequestAd build a new view.
            bannerView.OnAdLoaded -= this.OnAdLoaded;
            bannerView.OnAdFailedToLoad -= this.OnAdFailedToLoad;
            bannerView.Destroy();
            bannerView = null;
        }
    }
    public override bool IsAdReady()
    {
        return this.isLoadedAd;
    }

    public override void RequestAd()
    {
        // The view and its handlers are made once; later calls only load a new request into the
        // same view, so handlers are never added twice.
        if (bannerView == null)
        {
            bannerView = new BannerView(BannerID, adSize, adPosition);
            // Register for ad events.
            bannerView.OnAdLoaded += this.OnAdLoaded;
            bannerView.OnAdFailedToLoad += this.OnAdFailedToLoad;
        }


        AdRequest request;
        if (IsTestMode)
        {
            AdRequest.Builder builder = new AdRequest.Builder();
            for (int i = 0; i < AndroidDeviceId.Count; i++)
            {
                builder.AddTestDevice(AndroidDeviceId[i]);
            }
            request = builder.Build();
        }
        else
        {
            request = new AdRequest.Builder().Build();
        }

        // Load a banner ad.
        bannerView.LoadAd(request);
    }

    public override void HideAd()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    public override void ShowAd()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }

    /// <summary>
    /// Cancelling first keeps a single delayed RequestAd pending, which Unity's Invoke runs by
    /// method name 15 seconds later.
    /// </summary>
    private void RetryQuest()
    {
        isLoadingAd = false;
        CancelInvoke("RequestAd");
        Invoke("RequestAd", 15f);
    }
    public void OnAdLoaded(object sender, System.EventArgs args)
    {
        this.isLoadedAd = true;
        this.isLoadingAd = false;
        AdsLog.Log("AdmobBanner OnAdLoaded:" + args.ToString());
    }

    public void OnAdFailedToLoad(object sender, System.EventArgs args)
    {
        // isLoadedAd is left as it was, so a banner that loaded before still reports ready.
        this.isLoadingAd = false;
        AdsLog.Log("AdmobBanner OnAdFailedToLoad:" + args.ToString());
    }

}
