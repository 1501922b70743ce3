/*
 * An interstitial contract with an init step, a request by ad id, a readiness check and a show
 * call. The ad id is given only at request time. Presentation, click, dismissal, failure and load
 * outcomes come back as five EventArgs events.
 */
using System;
using UnityEngine;

namespace PrileNex.Common
{
    public interface IMiInterstitialClient
    {
        event EventHandler<EventArgs> OnAdPresent;
        event EventHandler<EventArgs> OnAdClick;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<EventArgs> OnAdFailed;
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// 創建插页
        /// </summary>
        void InitInterstitial();
        /// <summary>
        /// 請求插页
        /// </summary>
        void RequestInterstitial(string AdsID);
        /// <summary>
        /// 展示插页
        /// </summary>
        void ShowInterstitial();
        /// <summary>
        /// 確認是否Load完Ads
        /// </summary>
        bool IsReady();
    }
}
