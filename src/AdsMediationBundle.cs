/*
 * Sits above several AdsMediation objects and spreads each call across them. Start passes the log
 * switch to AdsLog, copies the shutdown flag to every mediation, sorts them by weight and hides
 * the Default banner. Request, hide and initialize calls go to every mediation from the last index
 * down to the first. Show and ready calls try mediations one at a time in a circle from
 * LastShowIndex and stop at the first success.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdsMediationBundle : MonoBehaviour {
    private static AdsMediationBundle instance = null;
    public static AdsMediationBundle Instance
    {
        get { return AdsMediationBundle.instance; }
    }

    [SerializeField]
    public bool IsLogOff;
    [SerializeField]
    public AdsShowType ShowType;

    /// <summary>
    /// This is the start of the next show or ready search; SortByWeight resets it, and Turn mode
    /// moves it one slot after each successful show.
    /// </summary>
    [HideInInspector]
    public int LastShowIndex = 0;

    /// <summary>
    /// Never set anywhere, so GetBannerAdsSize, IsInitialize and UdateAdsSwtich behave as if it were
    /// always false.
    /// </summary>
    bool IsShutDownAll = false;

    float _bannerUpdateTime;
    [SerializeField]
    public float AdsBannerUpdateTime = 30;

    /// <summary>
    /// After SortByWeight runs in Start, the order here sets the search order.
    /// </summary>
    public List<AdsMediation> ListAdsMediation = new List<AdsMediation>() { };

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The log flag goes to AdsLog; it turns off the logs only, not the ads.
    /// </summary>
    void Start()
    {
        AdsLog.IsLogOff = IsLogOff;

        UdateAdsSwtich();
        SortByWeight();
        _bannerUpdateTime = 5;
        HideBanner("Default");
    }

    /// <summary>
    /// Sets each mediation's shutdown switch from the bundle's own.
    /// </summary>
    void UdateAdsSwtich()
    {
        for (int i = ListAdsMediation.Count - 1; i >= 0; i--)
        {
            ListAdsMediation[i].IsShutDownAll = IsShutDownAll;
        }
    }
    /// <summary>
    /// 可变数量 + 1
    /// </summary>
    void VariableAddSelf(ref int index, int count)
    {
        // The index wraps to zero at the end: with count 2, index 1 becomes 0.
        index += 1;
        if (index >= count)
        {
            index = 0;
        }
    }

    /// <summary>
    /// Sorting is ascending by Weight, so the lowest-weight mediation is tried first; List.Sort is
    /// not stable, so mediations with equal weights may change places.
    /// </summary>
    private int CompareWeight(AdsMediation a, AdsMediation b)
    {
        return a.Weight.CompareTo(b.Weight);
    }

    public void SortByWeight()
    {
        ListAdsMediation.Sort(CompareWeight);
        LastShowIndex = 0;
    }

    /// <summary>
    /// Each mediation's switch is set directly while the bundle's own IsShutDownAll stays
    /// untouched, so a later UdateAdsSwtich copies the bundle's value back over it.
    /// </summary>
    public void ShutDownAd(bool shutdown)
    {
        for (int i = ListAdsMediation.Count - 1; i >= 0; i--)
        {
            ListAdsMediation[i].IsShutDownAll = shutdown;
        }
    }

    public Vector2 GetBannerAdsSize()
    {
        Vector2 size = Vector2.zero;
        if (IsShutDownAll)
        {
            return size;
        }
        // The mediations' sizes are combined per axis, keeping the largest width and the largest
        // height; with no mediations the result is (0, 0).
        for (int i = ListAdsMediation.Count - 1; i >= 0; i--)
        {
            Vector2 size_i = ListAdsMediation[i].GetBannerAdsSize();
            if(size_i.x > size.x)
            {
                size.x = size_i.x;
            }
            if(size_i.y > size.y)
            {
                size.y = size_i.y;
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
        return true;
    }

    public void Initialize()
    {
        // The walk runs backwards, so after sorting the highest-weight mediation is initialized
        // first.
        for (int i = ListAdsMediation.Count - 1; i >= 0; i--)
        {
            ListAdsMediation[i].Initialize();
        }
    }

    /// <summary>
    /// Every mediation gets the request, not just one, so each keeps its own ads loading.
    /// </summary>
    public void RequestBanner(string location = "Default")
    {
        for (int i = ListAdsMediation.Count - 1; i >= 0; i--)
        {
            ListAdsMediation[i].RequestBanner(location);
        }
    }

    public void RequestInterstital(string location = "Default")
    {
        for(int i = ListAdsMediation.Count - 1; i >=0 ; i--)
        {
            ListAdsMediation[i].RequestInterstital(location);
        }
    }

    public void RequestRewardedVideo(string location = "Default")
    {
        for(int i = ListAdsMediation.Count - 1; i >=0 ; i--)
        {
            ListAdsMediation[i].RequestRewardedVideo(location);
        }
    }

    public void HideBanner(string location = "Default")
    {
        for (int i = ListAdsMediation.Count - 1; i >= 0; i--)
        {
            ListAdsMediation[i].HideBanner(location);
        }
    }

    public void ShowBanner(string location = "Default")
    {
        // Each mediation is tried once from LastShowIndex: with 3 mediations and LastShowIndex 1
        // the order is 1, 2, 0. A mediation under shutdown returns false and the search moves on.
        int max = ListAdsMediation.Count;
        int index = LastShowIndex;
        int counter = 0;
        bool isSucesses = false;
        while (counter++ < max)
        {
            AdsMediation mediation_i = ListAdsMediation[index];
            isSucesses = mediation_i.ShowBanner(location);
            if (isSucesses)
            {
                if (AdsShowType.Turn == ShowType)
                {
                    // Turn mode advances the start by one from its old value, whichever mediation
                    // showed the banner.
                    VariableAddSelf(ref LastShowIndex, max);
                }
                break;
            }
            else
            {
                VariableAddSelf(ref index, max);
            }
        }
    }

    public bool ShowInterstitial(string location = "Default")
    {
        bool isSucesses = false;
        int max = ListAdsMediation.Count;
        int index = LastShowIndex;
        int counter = 0;
        while (counter++ < max)
        {
            AdsMediation mediation_i = ListAdsMediation[index];
            isSucesses = mediation_i.ShowInterstitial(location);
            if (isSucesses)
            {
                if (AdsShowType.Turn == ShowType)
                {
                    VariableAddSelf(ref LastShowIndex, max);
                }
                // The search stops at the first mediation that shows an ad; mediations after it
                // are not asked.
                break;
            }
            else
            {
                VariableAddSelf(ref index, max);
            }
        }
        return isSucesses;
    }

    public bool ShowRewardedVideo(string location = "Default", RewardedVideoCallback rewardCallback = null)
    {
        bool isSucesses = false;

        int max = ListAdsMediation.Count;
        int index = LastShowIndex;
        int counter = 0;
        while (counter++ < max)
        {
            AdsMediation mediation_i = ListAdsMediation[index];
            // The same callback goes to each mediation tried, and only the one that shows an ad
            // hands it to an adapter.
            isSucesses = mediation_i.ShowRewardedVideo(location, rewardCallback);
            if (isSucesses)
            {
                if (AdsShowType.Turn == ShowType)
                {
                    VariableAddSelf(ref LastShowIndex, max);
                }
                break;
            }
            else
            {
                VariableAddSelf(ref index, max);
            }
        }
        return isSucesses;
    }

    public bool IsBannerReady(string location = "Default")
    {
        int max = ListAdsMediation.Count;

        int counter = 0;
        int index = LastShowIndex;
        bool isReady = false;
        while (counter++ < max)
        {
            AdsMediation mediation_i = ListAdsMediation[index];
            // Each mediation's answer includes its own cooldown, so this is true when any
            // mediation has both an elapsed interval and a ready adapter at the location.
            isReady = mediation_i.IsBannerReady(location);

            if (isReady)
            {
                return isReady;
            }
            VariableAddSelf(ref index, max);
        }
        // With no mediations the loop never runs and false is returned.
        return false;
    }

    public bool IsInterstitialReady(string location = "Default")
    {
        int max = ListAdsMediation.Count;

        int counter = 0;
        int index = LastShowIndex;
        bool isReady = false;
        while (counter++ < max)
        {
            AdsMediation mediation_i = ListAdsMediation[index];
            isReady = mediation_i.IsInterstitialReady(location);

            if (isReady)
            {
                return isReady;
            }
            VariableAddSelf(ref index, max);
        }
        return false;
    }

    public bool IsRewardedVideoReady(string location = "Default")
    {
        int max = ListAdsMediation.Count;

        int counter = 0;
        int index = LastShowIndex;
        bool isReady = false;
        while (counter++ < max)
        {
            AdsMediation mediation_i = ListAdsMediation[index];
            isReady = mediation_i.IsRewardedVideoReady(location);

            if (isReady)
            {
                return isReady;
            }
            VariableAddSelf(ref index, max);
        }
        return false;
    }


}
