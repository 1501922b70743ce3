/*
 * Wraps a Java splash-ad object. The constructor creates it with the current Unity activity and
 * with this proxy as its listener, and InitSplashAd, RequestSplashAd and ShowSplashAd forward to
 * it by name. The Java side reports ad events through the lowercase on* methods, which raise the
 * C# events. IsReady does not consult Java and returns false.
 */
using UnityEngine;
using System;

using PrileNex.Common;

namespace PrileNex.Android
{
    public class MISplashClient : AndroidJavaProxy, IMiSplashAdClient
    {
        #region IMiSplashAdClient implementation

        public event EventHandler<EventArgs> OnAdPresent;

        public event EventHandler<EventArgs> OnAdClick;

        public event EventHandler<EventArgs> OnAdDismissed;

        public event EventHandler<EventArgs> OnAdFailed;

        public event EventHandler<EventArgs> OnAdLoaded;

        #endregion

        private AndroidJavaObject AdsView;

        public MISplashClient() : base(MiUtils.UnityAdListenerClassName)
        {
            AndroidJavaClass playerClass = new AndroidJavaClass(MiUtils.UnityActivityClassName);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // The Java object is created once in the constructor, so every later call goes to this
            // single instance.
            AdsView = new AndroidJavaObject (MiUtils.SplashAdClassName, activity, this);
        }

        public void InitSplashAd(string AdsID)
        {
            AdsView.Call ("InitSplashAd", AdsID);
        }

        public bool IsReady()
        {
            return false;
        }

        public void RequestSplashAd(string AdsID)
        {
            AdsView.Call ("RequestSplashAd");
        }

        public void ShowSplashAd()
        {
            AdsView.Call ("ShowSplashAd");
        }

        /// <summary>
        /// The event is raised only when there are subscribers; with none attached, the Java
        /// callback has no effect.
        /// </summary>
        public void onAdPresent() {
            if (OnAdPresent != null) {
                OnAdPresent (this, System.EventArgs.Empty);
            }
        }

        public void onAdClick(){
            if (OnAdClick != null) {
                OnAdClick (this, System.EventArgs.Empty);
            }
        }

        public void onAdDismissed() {
            if (OnAdDismissed != null) {
                OnAdDismissed (this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only this callback carries data; the message reaches handlers inside
        /// AdFailedToLoadEventArgs.
        /// </summary>
        public void onAdFailed(string message) {
            if (OnAdFailed != null) {
                var args = new AdFailedToLoadEventArgs () { 
                    Message = message
                };

                OnAdFailed (this, args);
            }
        }

        public void onAdLoaded() {
            if (OnAdLoaded != null) {
                OnAdLoaded (this, System.EventArgs.Empty);
            }
        }
    }
}
