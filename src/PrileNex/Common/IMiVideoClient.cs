/*
 * A rewarded-video contract: the video id is given once to InitVideo, then RequestVideo,
 * IsVideoReady and ShowVideo take no id. Besides the five shared ad events, OnVideoComplete is the
 * only event here that marks a video watched to the end.
 */
using System;
using UnityEngine;

namespace PrileNex.Common
{
    public interface IMiVideoClient
    {
        event EventHandler<EventArgs> OnVideoComplete;
        event EventHandler<EventArgs> OnAdPresent;
        event EventHandler<EventArgs> OnAdClick;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<EventArgs> OnAdFailed;
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// 初始化視頻
        /// </summary>
        void InitVideo(string VideoID);
        /// <summary>
        /// 請求視頻
        /// </summary>
        void RequestVideo();
        /// <summary>
        /// 顯示視頻
        /// </summary>
        void ShowVideo();
        /// <summary>
        /// 是否有適合的視頻
        /// </summary>
        /// <returns></returns>
        bool IsVideoReady();
    }
}
