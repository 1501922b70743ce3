/*
 * Controls a Java video-ad object. The constructor creates it with the current Unity activity and
 * with this proxy as its listener. InitVideo, RequestVideo and ShowVideo forward to it by name,
 * and IsVideoReady returns the Java side's bool. Java callbacks arrive on the lowercase on*
 * methods, including onVideoComplete, and raise the matching C# events.
 */
using UnityEngine;
using System;

using PrileNex.Common;

namespace PrileNex.Android
{
    public class MIVideoClient : AndroidJavaProxy, IMiVideoClient
    {
        #region IMiVideoClient implementation

        public event EventHandler<EventArgs> OnVideoComplete;

        #endregion

        #region IMiBannerClient implementation

        public event EventHandler<EventArgs> OnAdPresent;

        public event EventHandler<EventArgs> OnAdClick;

        public event EventHandler<EventArgs> OnAdDismissed;

        public event EventHandler<EventArgs> OnAdFailed;

        public event EventHandler<EventArgs> OnAdLoaded;

        #endregion

        private AndroidJavaObject JavaObject;

        public MIVideoClient() : base(MiUtils.UnityAdListenerClassName)
        {
            AndroidJavaClass playerClass = new AndroidJavaClass(MiUtils.UnityActivityClassName);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // If the named Java class or a matching constructor cannot be found, Unity throws
            // here, so the client cannot be built.
            JavaObject = new AndroidJavaObject (MiUtils.VideoViewClassName, activity, this);
        }

        /// <summary>
        /// InitVideo passes the video ID; RequestVideo and ShowVideo then act on the same Java
        /// object without arguments.
        /// </summary>
        public void InitVideo(string VideoID)
        {
            JavaObject.Call ("InitVideo", VideoID);
        }

        public void RequestVideo()
        {
            JavaObject.Call ("RequestVideo");
        }

        public void ShowVideo()
        {
            JavaObject.Call ("ShowVideo");
        }

        public bool IsVideoReady()
        {
            return JavaObject.Call<bool> ("IsVideoReady");
        }

        /// <summary>
        /// This callback is separate from onAdDismissed, and each raises its own event.
        /// </summary>
        public void onVideoComplete() {
            if (OnVideoComplete != null)
            {
                OnVideoComplete (this, System.EventArgs.Empty);
            }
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
        /// Unlike the other ad clients, this failure callback takes no message, so OnAdFailed
        /// handlers get EventArgs.Empty.
        /// </summary>
        public void onAdFailed() {
            if (OnAdFailed != null)
            {
                OnAdFailed (this, System.EventArgs.Empty);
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
