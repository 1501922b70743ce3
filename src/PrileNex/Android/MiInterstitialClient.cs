/*
 * Controls a Java interstitial object from C#. The constructor creates it with the current Unity
 * activity and with this proxy as its listener. InitInterstitial, RequestInterstitial and
 * ShowInterstitial forward by name, and IsReady returns the Java side's bool. Java ad callbacks
 * arrive on the lowercase on* methods and are re-raised as C# events.
 */
using UnityEngine;
using System;

using PrileNex.Common;

namespace PrileNex.Android
{
    public class MIInterstitialClient : AndroidJavaProxy, IMiInterstitialClient
    {
        #region IMiBannerClient implementation

        public event EventHandler<EventArgs> OnAdPresent;

        public event EventHandler<EventArgs> OnAdDismissed;

        public event EventHandler<EventArgs> OnAdFailed;

        public event EventHandler<EventArgs> OnAdLoaded;

        #endregion

        public event EventHandler<EventArgs> OnAdClick;

        private AndroidJavaObject AdsView;

        public MIInterstitialClient() : base(MiUtils.UnityAdListenerClassName)
        {
            AndroidJavaClass playerClass = new AndroidJavaClass(MiUtils.UnityActivityClassName);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // Passing this hands the Java object its listener; the base constructor call set up
            // the proxy for the shared listener interface.
            AdsView = new AndroidJavaObject (MiUtils.InterstitialClassName, activity, this);
        }

        public void InitInterstitial()
        {
            AdsView.Call ("InitInterstitial");
        }

        public void RequestInterstitial(string AdsID)
        {
            AdsView.Call ("RequestInterstitial", AdsID);
        }

        public void ShowInterstitial()
        {
            AdsView.Call ("ShowInterstitial");
        }

        /// <summary>
        /// Call&lt;bool&gt; returns the Java method's boolean result directly, so the value
        /// reflects the Java state at the moment of the call.
        /// </summary>
        public bool IsReady()
        {
            return AdsView.Call<bool> ("IsReady");
        }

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
        /// Subscribers read Message by casting the args to AdFailedToLoadEventArgs, since the event
        /// type itself is plain EventArgs.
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
