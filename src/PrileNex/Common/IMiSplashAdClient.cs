/*
 * A splash ad contract in which both the init and request steps take the ad id, while showing
 * takes none. IsReady reports whether loading finished, and the same five presentation, click,
 * dismissal, failure and load events report outcomes.
 */
using System;
using UnityEngine;

namespace PrileNex.Common
{
    public interface IMiSplashAdClient
    {
        event EventHandler<EventArgs> OnAdPresent;
        event EventHandler<EventArgs> OnAdClick;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<EventArgs> OnAdFailed;
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// 初始化插页
        /// </summary>
        void InitSplashAd(string AdsID);
        /// <summary>
        /// 請求插页
        /// </summary>
        void RequestSplashAd(string AdsID);
        /// <summary>
        /// 顯示插頁
        /// </summary>
        void ShowSplashAd();
        /// <summary>
        /// 是否讀取完成
        /// </summary>
        /// <returns></returns>
        bool IsReady();
    }
}
