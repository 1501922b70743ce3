using System;
using UnityEngine;
using CyteRex.Api;

namespace CyteRex.Common
{
    /// <summary>
    /// Interface for adapting to Banner API.
    /// 横幅广告接口
    /// </summary>
    public interface IMzBannerAdsClient
    {
        /// <summary>
        /// Banners have no ready event and no IsLoaded. Only show, click, error and close are
        /// reported.
        /// </summary>
        event EventHandler<EventArgs> OnAdShow;
        event EventHandler<EventArgs> OnAdClick;
        /// <summary>
        /// Errors carry MzAdFailedToLoadEventArgs. The other banner events pass plain EventArgs.
        /// </summary>
        event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;
        event EventHandler<EventArgs> OnAdClose;

        /// <summary>
        /// 创建广告
        /// </summary>
        void CreateBannerView(string adUnitId, MzBannerPosition position = MzBannerPosition.ALIGN_PARENT_BOTTOM);
        /// <summary>
        /// 加载广告
        /// </summary>
        void LoadAd();
        /// <summary>
        /// 显示广告
        /// </summary>
        void ShowBannerView();
        /// <summary>
        /// 隐藏广告
        /// </summary>
        void HideBannerView();
        /// <summary>
        /// 改变横幅广告位置
        /// </summary>
        void SetBannerPosition (int position);
        /// <summary>
        /// 横幅广告被暂停
        /// </summary>
        void OnPauseBannerView();
        /// <summary>
        /// 横幅广告被唤醒
        /// </summary>
        void OnResumeBannerView();
        /// <summary>
        /// 【IMPORTANT】Destory when not use
        /// 摧毀場景中的廣告(重要)
        /// </summary>
        void OnDestoryBannerView();
    }

    /// <summary>
    /// Interface for adapting to InterstitialAd API.
    /// 插页广告接口
    /// </summary>
    public interface IMzInterstitialAdsClient
    {
        /// <summary>
        /// A finished interstitial load is signalled here, and IsLoaded also exposes it for
        /// polling.
        /// </summary>
        event EventHandler<EventArgs> OnAdReady;
        /// <summary>
        /// The failure args type is shared with the other Alvalor clients, so one handler shape
        /// serves all of them.
        /// </summary>
        event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;
        event EventHandler<EventArgs> OnAdShow;
        event EventHandler<EventArgs> OnAdClose;
        event EventHandler<EventArgs> OnAdClick;

        /// <summary>
        /// 創建插頁
        /// </summary>
        void CreateInterstitialAd(string adUnitId);
        /// <summary>
        /// 加載廣告
        /// </summary>
        void LoadAd();
        /// <summary>
        /// 確認廣告是否加載好了
        /// </summary>
        bool IsLoaded();
        /// <summary>
        /// 顯示插頁
        /// </summary>
        void ShowInterstitial();
        /// <summary>
        /// 【IMPORTANT】Destory when not use
        /// 摧毀場景中的插頁(重要)
        /// </summary>
        void DestroyInterstitial();
    }

    /// <summary>
    /// Interface for adapting to FullScreenAd API.(Web)
    /// 全屏广告接口(网页)
    /// </summary>
    public interface IMzFullScreenAdsClient
    {
        /// <summary>
        /// Full-screen ads report closing as OnAdDismiss, not OnAdClose, and have no click or ready
        /// event. Readiness is only available through IsLoaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdShow;
        event EventHandler<EventArgs> OnAdDismiss;
        event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;

        /// <summary>
        /// 創建視頻
        /// </summary>
        void CreateFullScreenAd(string adUnitId);
        /// <summary>
        /// 加載廣告
        /// </summary>
        void LoadAd();
        /// <summary>
        /// 確認廣告是否加載好了
        /// </summary>
        bool IsLoaded();
        /// <summary>
        /// 顯示視頻
        /// </summary>
        void ShowFullScreenAd();
        /// <summary>
        /// 【IMPORTANT】Destory when not use
        /// 摧毀場景中的視頻(重要)
        /// </summary>
        void DestroyFullScreenAd();
    }

    /// <summary>
    /// Interface for adapting to RewardedVideoAd API.
    /// 视频广告接口
    /// </summary>
    public interface IMzRewardedVideoAdsClient
    {
        /// <summary>
        /// Readiness is pushed here and can also be polled with IsLoaded before ShowRewardedVideo.
        /// </summary>
        event EventHandler<EventArgs> OnAdReady;
        /// <summary>
        /// Load and play failures are separate events with the same args type, so a handler can
        /// tell a failed load from a failed show.
        /// </summary>
        event EventHandler<MzAdFailedToLoadEventArgs> OnAdLoadFailed;
        /// <summary>
        /// Progress arrives as MzRewardProgress. OnAdPlayComplete is the separate end signal, and
        /// OnAdClose follows independently.
        /// </summary>
        event EventHandler<MzRewardProgress> OnAdPlayProgress;
        event EventHandler<EventArgs> OnAdPlayComplete;
        event EventHandler<MzAdFailedToLoadEventArgs> OnAdPlayFailed;
        event EventHandler<EventArgs> OnAdClose;

        /// <summary>
        /// 創建視頻
        /// </summary>
        void CreateRewardedVideo(string adUnitId);
        /// <summary>
        /// 加載廣告
        /// </summary>
        void LoadAd();
        /// <summary>
        /// 確認廣告是否加載好了
        /// </summary>
        bool IsLoaded();
        /// <summary>
        /// 顯示視頻
        /// </summary>
        void ShowRewardedVideo();
        /// <summary>
        /// 【IMPORTANT】Destory when not use
        /// 摧毀場景中的視頻(重要)
        /// </summary>
        void DestroyRewardedVideo();
    }
}
