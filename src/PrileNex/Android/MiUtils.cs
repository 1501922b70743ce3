/*
 * Collects the Java class names that the ad clients pass to Unity's Java bridge, and defines the
 * event payload that carries an ad failure message from Java to C# handlers.
 */
using System;
using UnityEngine;

namespace PrileNex.Android
{
    class MiUtils
    {
        public const string MiAdsManagerClassName = "com.mi.adssdk.AdsManager";
        public const string BannerViewClassName = "com.mi.adssdk.BannerActivity";
        public const string InterstitialClassName = "com.mi.adssdk.InterstitialActivity";
        public const string VideoViewClassName = "com.mi.adssdk.VideoAcvitity";
        public const string SplashAdClassName = "com.mi.adssdk.SplashAd";
        /// <summary>
        /// One listener interface serves the banner, interstitial, splash and video proxies.
        /// </summary>
        public const string UnityAdListenerClassName = "com.mi.adssdk.MiUnityAdListener";
        public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
        public const string BundleClassName = "android.os.Bundle";
        public const string DateClassName = "java.util.Date";
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
