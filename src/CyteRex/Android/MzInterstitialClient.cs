/*
 * Wraps an Android interstitial ad. The constructor looks up Unity's current activity and creates
 * the Java interstitial object with this proxy as its listener. CreateInterstitialAd takes the ad
 * unit id, and LoadAd, IsLoaded, ShowInterstitial and DestroyInterstitial call the Java methods of
 * the matching names. Java then reports ready, show, failure, click and close through the
 * lowercase callbacks, and each raises its C# event.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using CyteRex.Api;
using CyteRex.Common;


namespace CyteRex.Android
{
    /// <summary>
    /// The callback methods below are found by Java through this proxy by name, so their names and
    /// parameters are part of the Java contract.
    /// </summary>
    public class MzInterstitialClient : AndroidJavaProxy, IMzInterstitialAdsClient
    {
        private AndroidJavaObject interstitial;

        public event EventHandler<EventArgs> OnAdReady;
        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;
        public event EventHandler<EventArgs> OnAdShow;
        public event EventHandler<EventArgs> OnAdClose;
        public event EventHandler<EventArgs> OnAdClick;

        public MzInterstitialClient () : 
            base(MzUtils.AlvalorInterstitialAdListenerClassName)
        {
            AndroidJavaClass playerClass = new AndroidJavaClass(MzUtils.UnityActivityClassName);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            interstitial = new AndroidJavaObject (MzUtils.InterstitialClassName, activity, this);
        }

        public void CreateInterstitialAd (string adUnitId)
        {
            interstitial.Call ("create", adUnitId);
        }

        public void LoadAd ()
        {
            interstitial.Call ("loadAd");
        }

        /// <summary>
        /// Makes a synchronous Java call and returns the boolean that isLoaded reports.
        /// </summary>
        public bool IsLoaded ()
        {
            return interstitial.Call<bool>("isLoaded");
        }

        public void ShowInterstitial ()
        {
            interstitial.Call ("show");
        }

        public void DestroyInterstitial ()
        {
            interstitial.Call ("destory");
        }

        /// <summary>
        /// Fires when Java signals that the ad is ready. Callers can use it instead of polling
        /// IsLoaded.
        /// </summary>
        public void onInterstitialAdReady ()
        {
            if (OnAdReady != null) {
                OnAdReady (this, EventArgs.Empty);
            }
        }

        public void onInterstitialAdShow ()
        {
            if (OnAdShow != null) {
                OnAdShow (this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Failures carry only a message string. The same args type is used by every ad client in
        /// this namespace.
        /// </summary>
        public void onInterstitialAdFailed (string errorMsg)
        {
            if (OnAdError != null) {
                MzAdFailedToLoadEventArgs args = new MzAdFailedToLoadEventArgs ();
                args.Message = errorMsg;
                OnAdError (this, args);
            }
        }

        public void onInterstitialAdClick ()
        {
            if (OnAdClick != null) {
                OnAdClick (this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// With no subscriber, a callback is simply ignored.
        /// </summary>
        public void onInterstitialAdClose ()
        {
            if (OnAdClose != null) {
                OnAdClose (this, EventArgs.Empty);
            }
        }
    }
}
