/*
 * Wraps an Android full-screen ad. The constructor looks up Unity's current activity and builds
 * the Java ad object with this proxy as its listener. Create, LoadAd, IsLoaded, Show and Destroy
 * each call a Java method by name. The Java side reports show, failure and dismissal through the
 * lowercase callbacks, which become C# events. This format has no ready or click event.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using CyteRex.Api;
using CyteRex.Common;


namespace CyteRex.Android
{
    public class MzFullScreenClient : AndroidJavaProxy, IMzFullScreenAdsClient
    {
        private AndroidJavaObject fullscreen;

        public event EventHandler<EventArgs> OnAdShow;
        public event EventHandler<EventArgs> OnAdDismiss;
        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;

        public MzFullScreenClient () : 
            base(MzUtils.AlvalorFullScreenAdListenerClassName)
        {
            AndroidJavaClass playerClass = new AndroidJavaClass(MzUtils.UnityActivityClassName);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            fullscreen = new AndroidJavaObject (MzUtils.FullScreenClassName, activity, this);
        }

        public void CreateFullScreenAd(string adUnitId)
        {
            fullscreen.Call ("create", adUnitId);
        }

        public void LoadAd ()
        {
            fullscreen.Call ("loadAd");
        }

        /// <summary>
        /// Makes a synchronous Java call and returns the boolean that isLoaded reports. Checking it
        /// before ShowFullScreenAd tells the caller whether the Java side considers an ad loaded.
        /// </summary>
        public bool IsLoaded ()
        {
            return fullscreen.Call<bool> ("isLoaded");
        }

        public void ShowFullScreenAd ()
        {
            fullscreen.Call ("show");
        }

        public void DestroyFullScreenAd ()
        {
            fullscreen.Call ("destory");
        }
        
        /// <summary>
        /// Callback method names must match the Java listener interface, or Java's calls never
        /// arrive.
        /// </summary>
        public void onFullScreenAdShow ()
        {
            if (OnAdShow != null) {
                OnAdShow (this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The failure detail arrives as a single message string placed into the event args.
        /// </summary>
        public void onFullScreenAdFailed (string errorMsg)
        {
            if (OnAdError != null) {
                MzAdFailedToLoadEventArgs args = new MzAdFailedToLoadEventArgs ();
                args.Message = errorMsg;
                OnAdError (this, args);
            }
        }

        public void onFullScreenAdDismiss ()
        {
            if (OnAdDismiss != null) {
                OnAdDismiss (this, EventArgs.Empty);
            }
        }

    }
}
