/*
 * Adapts Chartboost rewarded video to AdsBase and reports each view's outcome through
 * videoCallBack. Handlers are bound to the SDK's static events while the component is enabled.
 * RequestAd starts caching at the location named by AdsLocation, and a load failure retries after
 * half a second. When a video finishes, didCompleteRewardedVideo reports success and sets
 * IsRewarded, so the close that follows does not also report failure.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostRewardedVideo : AdsBase
{
    /// <summary>
    /// Set only when the SDK reports the video was completed. It is cleared on each new request and
    /// on each close, so one view never rewards a later one.
    /// </summary>
    bool IsRewarded = false;
    /// <summary>
    /// Returned from shouldDisplayRewardedVideo; nothing in this class changes it, so display is
    /// always allowed.
    /// </summary>
    bool showRewardedVideo = true;
    bool activeAgeGate = true;

    void Start()
    {
    }

    /// <summary>
    /// The handlers sit on static SDK events, so they are added on each enable and removed again in
    /// OnDisable.
    /// </summary>
    void OnEnable()
    {
        SetupDelegates();
    }

    /// <summary>
    /// This must remove the same handlers SetupDelegates adds.
    /// </summary>
    void OnDisable()
    {
        Chartboost.didInitialize -= didInitialize;
        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
        Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
        Chartboost.willDisplayVideo -= willDisplayVideo;
    }

    void SetupDelegates()
    {
        Chartboost.didInitialize += didInitialize;
        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo += didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
        Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
        Chartboost.willDisplayVideo += willDisplayVideo;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Auto-caching lets the SDK keep a video cached by itself; nothing in this class requests
        // again after a close.
        Chartboost.setAutoCacheAds(true);
        this.AdapterName = "ChartboostRewardedVideo";
    }

    public override void Destroy()
    {
    }

    public override void RequestAd()
    {
        // Returns early while a cache is outstanding; the flag clears only in
        // didCacheRewardedVideo or RetryQuest.
        if (this.isLoadingAd)
            return;

         this.isLoadingAd = true;
        IsRewarded = false;
         this.isLoadedAd = false;
        Chartboost.cacheRewardedVideo(CBLocation.locationFromName(AdsLocation));
    }

    public override void ShowAd()
    {
        if (IsAdReady())
        {
            AdsLog.Log("Show Chartboost Rewarded");
            Chartboost.showRewardedVideo(CBLocation.locationFromName(AdsLocation));
        }
    }

    /// <summary>
    /// Queries the SDK for the location instead of using isLoadedAd, which is never cleared after a
    /// show.
    /// </summary>
    public override bool IsAdReady()
    {
        return Chartboost.hasRewardedVideo(CBLocation.locationFromName(AdsLocation));
    }

    /// <summary>
    /// Clearing isLoadingAd lets the rescheduled RequestAd pass its guard, and CancelInvoke keeps
    /// only one retry pending. Invoke finds the method by name, so renaming RequestAd silently
    /// stops retries.
    /// </summary>
    private void RetryQuest()
    {
        isLoadingAd = false;
         CancelInvoke("RequestAd");
        Invoke("RequestAd", 0.5f);
    }


    void didInitialize( bool status )
    {
        Debug.Log( string.Format( "didInitialize: {0}", status ) );
    }

    void didFailToLoadRewardedVideo( CBLocation location, CBImpressionError error )
    {
        Debug.Log( string.Format( "didFailToLoadRewardedVideo: {0} at location {1}", error, location ) );
        RetryQuest();
    }

    void didDismissRewardedVideo( CBLocation location )
    {
        Debug.Log( "didDismissRewardedVideo: " + location );
    }

    /// <summary>
    /// Fires whether or not the video was completed. A finished view was reported on completion;
    /// a skipped one is reported here as not watched, with reward 1.
    /// </summary>
    void didCloseRewardedVideo( CBLocation location )
    {
        if (videoCallBack != null && !IsRewarded)
            videoCallBack(false, location.ToString(), 1);
        IsRewarded = false;
        Debug.Log("didCloseRewardedVideo: " + location);
    }

    void didClickRewardedVideo( CBLocation location )
    {
        Debug.Log( "didClickRewardedVideo: " + location );
    }

    /// <summary>
    /// Marking the ad loaded clears the request guard, so later RequestAd calls are accepted.
    /// </summary>
    void didCacheRewardedVideo( CBLocation location )
    {
        Debug.Log( "didCacheRewardedVideo: " + location );
        isLoadingAd = false;
        isLoadedAd = true;
    }

    bool shouldDisplayRewardedVideo( CBLocation location )
    {
        Debug.Log( "shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo );
        return showRewardedVideo;
    }

    /// <summary>
    /// Passes the SDK's reward amount through. For example, reward 10 gives videoCallBack(true,
    /// location, 10). The close that follows then sees IsRewarded and sends nothing more.
    /// </summary>
    void didCompleteRewardedVideo( CBLocation location, int reward )
    {
        Debug.Log( string.Format( "didCompleteRewardedVideo: reward {0} at location {1}", reward, location ) );
        IsRewarded = true;
        if (videoCallBack != null)
            videoCallBack(true, location.ToString(), reward);
    }

    void didDisplayRewardedVideo( CBLocation location )
    {
        Debug.Log( "didDisplayRewardedVideo: " + location );
    }

    void didPauseClickForConfirmation()
    {
    }

    void willDisplayVideo( CBLocation location )
    {
        Debug.Log( "willDisplayVideo: " + location );
    }
}
