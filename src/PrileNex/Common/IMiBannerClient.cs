/*
 * A banner contract. RequestBanner takes a numeric position, ShowBanner takes the ad id and
 * HideBanner takes nothing. Presentation, click, dismissal, failure and load outcomes arrive as
 * EventArgs events.
 */
using System;
using UnityEngine;

namespace PrileNex.Common
{
    public interface IMiBannerClient
    {
        event EventHandler<EventArgs> OnAdPresent;
        event EventHandler<EventArgs> OnAdClick;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<EventArgs> OnAdFailed;
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// 創建橫幅
        /// </summary>
        void RequestBanner(int adsPosition);
        /// <summary>
        /// 显示广告
        /// </summary>
        void ShowBanner(string AdsID);
        /// <summary>
        /// 隐藏广告
        /// </summary>
        void HideBanner();
    }
}
