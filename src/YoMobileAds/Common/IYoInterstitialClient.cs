/*
 * An interstitial contract: create with an int location, load, check IsLoaded, then show. Outcomes
 * arrive as the same five events the banner client raises.
 */
using System;

namespace YoMobileAds.Common
{
    public interface IYoInterstitialClient
    {
        event EventHandler<EventArgs> OnAdLoadSuccess;
        event EventHandler<EventArgs> OnAdLoadFailed;
        event EventHandler<EventArgs> OnAdOpened;
        event EventHandler<EventArgs> OnAdClick;
        event EventHandler<EventArgs> OnAdClose;

        void CreateInterstitialAd(int location);
        void LoadAd();
        bool IsLoaded();
        void ShowInterstitial();
    }
}
