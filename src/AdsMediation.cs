/*
 * Runs one set of ad configurations, one per ad type, and is the object AdsMediationBundle drives.
 * At Start it sorts each configuration's adapters by weight and initializes them, and Update
 * counts down each configuration's show interval. Request, show, hide and ready calls find the
 * configuration for the ad type and act only on adapters whose AdsLocation matches. Show and ready
 * checks walk the list once in a circle from LastShowIndex. IsShutDownAll turns requests, shows
 * and ready checks into no-ops, while hiding still runs.
 */
using System.Collections.Generic;
using UnityEngine;
using SubjectNerd.Utilities;


public class AdsMediation : MonoBehaviour, IAdsApater
{
    [Tooltip("Ads聚合")]
    [SerializeField]
    public bool IsShutDownAll;

    [Tooltip("权重")]
    [SerializeField]
    public int Weight;

    [SerializeField]
    [Reorderable]
    public List<AdsConfigure> ListAdsConfig = new List<AdsConfigure>() { };




    private static AdsMediation instance = null;
    /// <summary>
    /// This holds whichever AdsMediation ran Awake last.
    /// </summary>
    public static AdsMediation Instance
    {
        get { return AdsMediation.instance; }
    }
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (IsShutDownAll)
        {
            return;
        }
        Initialize();
    }

    /// <summary>
    /// Unity calls this when the mediation is destroyed; each adapter lets go of its ads.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0, j = ListAdsConfig.Count; i < j; i++)
        {
            AdsConfigure config_i = ListAdsConfig[i];
            config_i.CurShowInterval = config_i.ShowInterval;
            for (int v = 0, u = config_i.ListAds.Count; v < u; v++)
            {
                AdsBase ads_v = config_i.ListAds[v];
                ads_v.Destroy();
            }
        }
    }

    void Update()
    {
        for (int i = 0, j = ListAdsConfig.Count; i < j; i++)
        {
            AdsConfigure config_i = ListAdsConfig[i];
            // The cooldown drops by frame time and is clamped at zero: 0.3 left with a 0.5 s frame
            // goes to -0.2 and is set to 0.
            if (config_i.CurShowInterval > 0)
            {
                config_i.CurShowInterval -= Time.deltaTime;
                if (config_i.CurShowInterval < 0)
                {
                    config_i.CurShowInterval = 0;
                }
            }
        }
    }
    /// <summary>
    /// List.Find returns the first configuration of that type or null, so a second configuration of
    /// the same type is never used.
    /// </summary>
    AdsConfigure GetConfigByType(AdsType type)
    {
        return ListAdsConfig.Find(delegate (AdsConfigure config)
        {
            return config.AdType == type;
        });
    }

    void RequestAds(AdsConfigure adsConfigure, string location = "Default")
    {
        if (IsShutDownAll)
        {
            return;
        }

        if (adsConfigure != null)
        {
            for (int i = 0, j = adsConfigure.ListAds.Count; i < j; i++)
            {
                AdsBase ads_i = adsConfigure.ListAds[i];
                // Locations are compared as exact, case-sensitive strings.
                if (ads_i.AdsLocation != location)
                { 
                    continue;
                }
                ads_i.RequestAd();
            }
        }
    }
    /// <summary>
    /// 可变数量 + 1
    /// </summary>
    void VariableAddSelf(ref int index, int count)
    {
        // The index wraps to zero at the end: with count 3, index 2 becomes 0. With count 0 it
        // also ends at 0.
        index += 1;
        if (index >= count)
        {
            index = 0;
        }
    }
    bool ShowAds(AdsConfigure adsConfigure, string location = "Default", RewardedVideoCallback callback = null)
    {
        if (IsShutDownAll)
        {
            return false;
        }
        if (adsConfigure != null)
        { 
            // With no adapters the loop never runs and the method returns false.
            int max = adsConfigure.ListAds.Count;

            int counter = 0;
            int index = adsConfigure.LastShowIndex;
            // Each slot is visited once in a circle starting at LastShowIndex; with 4 adapters and
            // LastShowIndex 2 the order is 2, 3, 0, 1. The index moves before the checks, so
            // skipped entries still advance the walk.
            while (counter++ < max)
            {
                AdsBase ads_i = adsConfigure.ListAds[index];
                VariableAddSelf(ref index, max);
                if (ads_i.AdsLocation != location)
                {
                    continue;
                }
                if (ads_i.IsAdReady())
                {
                    if (AdsType.RewardedVideo == adsConfigure.AdType)
                    {
                        // Only rewarded video adapters get the callback, and it is set before
                        // ShowAd so it is in place when the close event fires.
                        ads_i.videoCallBack = callback;
                    }
                    // This restarts the cooldown that IsAdsReady checks; ShowAds itself does not
                    // read CurShowInterval.
                    adsConfigure.CurShowInterval = adsConfigure.ShowInterval;
                    AdsLog.Log("adsBase AdsLocation:" + ads_i.AdsLocation);
                    AdsLog.Log("adsBase type:" + ads_i.AdapterName);
                    ads_i.ShowAd();
                    if (AdsShowType.Turn == adsConfigure.ShowType)
                    {
                        // Turn mode moves the next start one slot on from where this search began,
                        // not past the adapter just shown.
                        VariableAddSelf(ref adsConfigure.LastShowIndex, max);
                    }
                    return true;
                }
            }
        }
        return false;
    }
    bool IsAdsReady(AdsConfigure adsConfigure, string location = "Default")
    {
        if (IsShutDownAll)
        {
            return false;
        }
        if (adsConfigure != null)
        {
            // This returns false while the interval from the last show or from Initialize is still
            // running, even if an adapter has an ad.
            if(adsConfigure.CurShowInterval > 0)
            {
                return false;
            }
            int max = adsConfigure.ListAds.Count;

            int counter = 0;
            int index = adsConfigure.LastShowIndex;
            while (counter ++ < max)
            {
                AdsBase ads_i = adsConfigure.ListAds[index];
                VariableAddSelf(ref index, max);
                if (ads_i.AdsLocation != location)
                {
                    continue;
                }
                if (ads_i.IsAdReady())
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Takes the largest width and the largest height separately over all banner adapters, whatever
    /// their location, so (320, 100) and (728, 50) give (728, 100).
    /// </summary>
    public Vector2 GetBannerAdsSize()
    {
        Vector2 size = Vector2.zero;
        if (IsShutDownAll)
        {
            return size;
        }
        AdsConfigure adsConfigure = GetConfigByType(AdsType.Banner);
        if (adsConfigure != null)
        {
            for (int i = 0, j = adsConfigure.ListAds.Count; i < j; i++)
            {
                AdsBase ads_i = adsConfigure.ListAds[i];
                Vector2 ads_i_size = ads_i.GetBannerSize();
                if (ads_i_size.x > size.x)
                {
                    size.x = ads_i_size.x;
                }
                if (ads_i_size.y > size.y)
                {
                    size.y = ads_i_size.y;
                }
            }
        }
        return size;
    }

    public bool IsInitialize()
    {
        if (IsShutDownAll)
        {
            return false;
        }
        // Only the shutdown switch is reported, not whether any adapter finished initializing.
        return true;
    }

    public void Initialize()
    {
        for (int i = 0, j = ListAdsConfig.Count; i < j ; i++)
        {
            AdsConfigure config_i = ListAdsConfig[i];
            config_i.SortByWeight();
            // Starting the interval here keeps IsAdsReady false for ShowInterval seconds after
            // Initialize.
            config_i.CurShowInterval = config_i.ShowInterval;
            for ( int v = 0, u = config_i.ListAds.Count; v < u; v++)
            {
                AdsBase ads_v = config_i.ListAds[v];
                ads_v.Initialize();
            }
        }
    }

    public void RequestBanner(string location = "Default")
    {
        AdsConfigure adsConfigure = GetConfigByType(AdsType.Banner);
        RequestAds(adsConfigure, location);
    }

    public void RequestInterstital(string location = "Default")
    {
        AdsConfigure adsConfigure = GetConfigByType(AdsType.Interstitial);
        RequestAds(adsConfigure, location);
    }

    public void RequestRewardedVideo(string location = "Default")
    {
        AdsConfigure adsConfigure = GetConfigByType(AdsType.RewardedVideo);
        RequestAds(adsConfigure, location);
    }

    /// <summary>
    /// IsShutDownAll is not checked here, so banners can still be hidden after a shutdown.
    /// </summary>
    public void HideBanner(string location = "Default")
    {
        AdsConfigure adsConfigure = GetConfigByType(AdsType.Banner);
        if (adsConfigure != null)
        {
            for (int i = 0, j = adsConfigure.ListAds.Count; i < j; i++)
            {
                AdsBase ads_i = adsConfigure.ListAds[i];
                if (ads_i.AdsLocation != location)
                {
                    continue;
                }
                ads_i.HideAd();
            }
        }
    }

    public bool ShowBanner(string location = "Default")
    {
        bool isSucesses = false;
        AdsConfigure adsConfigure = GetConfigByType(AdsType.Banner);
        isSucesses = ShowAds(adsConfigure, location);
        return isSucesses;
    }

    public bool ShowInterstitial(string location = "Default")
    {
        bool isSucesses = false;

        AdsConfigure adsConfigure = GetConfigByType(AdsType.Interstitial);
        isSucesses = ShowAds(adsConfigure, location);
        return isSucesses;
    }

    /// <summary>
    /// The callback reaches an adapter only when one is shown; when this returns false, it is never
    /// called.
    /// </summary>
    public bool ShowRewardedVideo(string location = "Default", RewardedVideoCallback rewardCallback = null)
    {
        bool isSucesses = false;
        AdsConfigure adsConfigure = GetConfigByType(AdsType.RewardedVideo);
        isSucesses = ShowAds(adsConfigure, location, rewardCallback);

        return isSucesses;
    }

    public bool IsBannerReady(string location = "Default")
    {
        AdsConfigure adsConfigure = GetConfigByType(AdsType.Banner);
        return IsAdsReady(adsConfigure, location);
    }

    public bool IsInterstitialReady(string location = "Default")
    {
        AdsConfigure adsConfigure = GetConfigByType(AdsType.Interstitial);
        return IsAdsReady(adsConfigure, location);
    }
    public bool IsRewardedVideoReady(string location = "Default")
    {
        AdsConfigure adsConfigure = GetConfigByType(AdsType.RewardedVideo);
        return IsAdsReady(adsConfigure, location);
    }
}
