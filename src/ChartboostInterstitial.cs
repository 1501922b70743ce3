/*
 * Wraps Chartboost's static interstitial API as an AdsBase adapter for the location named by
 * AdsLocation. Handlers are bound to Chartboost's static events while the component is enabled and
 * unbound when it is disabled. RequestAd starts a cache, the cache callback marks the ad loaded,
 * and a load failure schedules RequestAd again after half a second. Readiness and showing both
 * query the SDK for the location.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostInterstitial : AdsBase
{
    /// <summary>
    /// Returned from shouldDisplayInterstitial; nothing in this class changes it, so the SDK is
    /// always allowed to display.
    /// </summary>
    bool showInterstitial = true;

    public ChartboostInterstitial()
    {

    }

    void Start()
    {
    }

    /// <summary>
    /// Subscribes on every enable, so OnDisable must remove exactly these handlers or a re-enabled
    /// component would get each event twice.
    /// </summary>
    void OnEnable()
    {
        SetupDelegates();
    }

    void OnDisable()
    {
        Chartboost.didInitialize -= didInitialize;
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial -= didDismissInterstitial;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;
        Chartboost.didClickInterstitial -= didClickInterstitial;
        Chartboost.didCacheInterstitial -= didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
        Chartboost.didFailToRecordClick -= didFailToRecordClick;
    }

    void SetupDelegates()
    {
        Chartboost.didInitialize += didInitialize;
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didClickInterstitial += didClickInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;
        Chartboost.didFailToRecordClick += didFailToRecordClick;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Auto-caching lets the SDK refetch ads itself; nothing in this class requests again after
        // a close.
        Chartboost.setAutoCacheAds(true);
        this.AdapterName = "ChartboostInterstitial";
    }

    public override void Destroy()
    {
    }

    public override void RequestAd()
    {
        // Stops overlapping cache requests. The flag is cleared only by didCacheInterstitial or
        // RetryQuest, so a request whose callback never arrives leaves later calls ignored.
        if (this.isLoadingAd)
            return;
        this.isLoadingAd = true;
        this.isLoadedAd = false;
        Chartboost.cacheInterstitial(CBLocation.locationFromName(AdsLocation));
    }

    public override void ShowAd()
    {

        if (IsAdReady())
        {
            AdsLog.Log("Show Chartboost Interstitial");
            Chartboost.showInterstitial(CBLocation.locationFromName(AdsLocation));
        }
    }

    /// <summary>
    /// Asks the SDK instead of returning isLoadedAd, which is not cleared after an ad is shown.
    /// </summary>
    public override bool IsAdReady()
    {
        return Chartboost.hasInterstitial(CBLocation.locationFromName(AdsLocation));
    }

    /// <summary>
    /// Clears the loading flag so the rescheduled RequestAd passes its guard, and CancelInvoke
    /// keeps repeated failures from stacking timers. Invoke finds the method by name, so renaming
    /// RequestAd silently stops retries. A location that keeps failing is retried every 0.5
    /// seconds.
    /// </summary>
    private void RetryQuest()
    {
        isLoadingAd = false;
        CancelInvoke("RequestAd");
        Invoke("RequestAd", 0.5f);
    }

    void didInitialize( bool status )
    {
        AdsLog.Log( string.Format( "didInitialize: {0}", status ) );
    }

    void didFailToLoadInterstitial( CBLocation location, CBImpressionError error )
    {
        AdsLog.Log( string.Format( "didFailToLoadInterstitial: {0} at location {1}", error, location ) );
        RetryQuest();
    }

    void didDismissInterstitial( CBLocation location )
    {
        AdsLog.Log( "didDismissInterstitial: " + location );
    }

    void didCloseInterstitial( CBLocation location )
    {
        AdsLog.Log( "didCloseInterstitial: " + location );
    }

    void didClickInterstitial( CBLocation location )
    {
        AdsLog.Log( "didClickInterstitial: " + location );
    }

    /// <summary>
    /// Clearing isLoadingAd here lets the next RequestAd through.
    /// </summary>
    void didCacheInterstitial( CBLocation location )
    {
        AdsLog.Log( "didCacheInterstitial: " + location );
        isLoadingAd = false;
        isLoadedAd = true;
    }

    bool shouldDisplayInterstitial( CBLocation location )
    {
        AdsLog.Log( "shouldDisplayInterstitial @" + location + " : " + showInterstitial );
        return showInterstitial;
    }

    void didDisplayInterstitial( CBLocation location )
    {
        AdsLog.Log( "didDisplayInterstitial: " + location );
    }

    void didFailToRecordClick( CBLocation location, CBClickError error )
    {
        AdsLog.Log( string.Format( "didFailToRecordClick: {0} at location: {1}", error, location ) );
    }
}
