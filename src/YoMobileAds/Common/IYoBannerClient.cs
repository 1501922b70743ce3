/*
 * A banner contract that YoBannerClient fills on Android devices and YoDummyClient fills elsewhere
 * through YoMobileAdsClientFactory. Location is an int, and load outcomes arrive as events.
 */
using System;

namespace YoMobileAds.Common
{
    public interface IYoBannerClient
    {
        event EventHandler<EventArgs> OnAdLoadSuccess;
        event EventHandler<EventArgs> OnAdLoadFailed;
        event EventHandler<EventArgs> OnAdOpened;
        event EventHandler<EventArgs> OnAdClick;
        event EventHandler<EventArgs> OnAdClose;

        void CreateBannerView(int location);
        void LoadAd();
        void ShowBannerView();
        void HideBannerView();
        void OnPauseBannerView();
        void OnResumeBannerView();
        void OnDestoryBannerView();
    }
}
