/*
 * Drives a Java banner object from C#. The constructor creates it with the current Unity activity
 * and with this proxy as its listener, and RequestBanner, ShowBanner and HideBanner forward to it
 * by name. The Java listener calls the lowercase on* methods, which raise the matching C# events
 * when anyone is subscribed.
 */
using UnityEngine;
using System;

using PrileNex.Common;

namespace PrileNex.Android
{
    public class MIBannerClient : AndroidJavaProxy, IMiBannerClient
    {
        #region IMiBannerClient implementation

        public event EventHandler<EventArgs> OnAdPresent;

        public event EventHandler<EventArgs> OnAdDismissed;

        public event EventHandler<EventArgs> OnAdFailed;

        public event EventHandler<EventArgs> OnAdLoaded;

        #endregion

        public event EventHandler<EventArgs> OnAdClick;

        private AndroidJavaObject bannerView;

        /// <summary>
        /// The proxy interface name is shared with the interstitial, splash and video clients, so
        /// each of these Java ad objects reports through the same callback names.
        /// </summary>
        public MIBannerClient() : base(MiUtils.UnityAdListenerClassName)
        {
            AndroidJavaClass playerClass = new AndroidJavaClass(MiUtils.UnityActivityClassName);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            bannerView = new AndroidJavaObject (MiUtils.BannerViewClassName, activity, this);
        }

        /// <summary>
        /// The int position is handed to Java unchanged.
        /// </summary>
        public void RequestBanner(int adsPosititon)
        {
            bannerView.Call ("RequestBanner", adsPosititon);
        }

        public void ShowBanner (string AdsID)
        {
            bannerView.Call ("ShowBanner", AdsID);
        }

        public void HideBanner()
        {
            bannerView.Call("HideBanner");
        }

        /// <summary>
        /// Each callback checks for subscribers first, because raising an event with none attached
        /// would throw NullReferenceException.
        /// </summary>
        public void onAdPresent() {
            if (OnAdPresent != null)
            {
                OnAdPresent (this, System.EventArgs.Empty);
            }
        }

        public void onAdClick(){
            if (OnAdClick != null)
            {
                OnAdClick (this, System.EventArgs.Empty);
            }
        }

        public void onAdDismissed() {
            if (OnAdDismissed != null)
            {
                OnAdDismissed (this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// The failure message travels in AdFailedToLoadEventArgs; handlers get it by casting the
        /// EventArgs they receive.
        /// </summary>
        public void onAdFailed(string message) {
            if (OnAdFailed != null)
            {
                var args = new AdFailedToLoadEventArgs () 
                { 
                    Message = message
                };

                OnAdFailed(this, args);
            }
        }

        public void onAdLoaded() {
            if (OnAdLoaded != null)
            {
                OnAdLoaded (this, System.EventArgs.Empty);
            }
        }
    }
}
