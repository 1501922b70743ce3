/*
 * Bridges a Java interstitial to C# on Android. The constructor takes the current Activity from
 * UnityPlayer and builds the Java Interstitial with this proxy as its listener. Create, load, show
 * and the loaded check forward by name to Java. Java calls the lowercase on* methods back, and
 * they raise the C# events.
 */
using System;
using UnityEngine;
using YoMobileAds.Common;
using YoMobileAds.Api;
namespace YoMobileAds.Android
{
    public class YoInterstitialClient : AndroidJavaProxy, IYoInterstitialClient
    {
        /// <summary>
        /// The Java interstitial created in the constructor and used by every forwarding method.
        /// </summary>
        private AndroidJavaObject interstitial;

        /** Create an instance and initializes the YoMobileAdsPlugin for Android. */
        public YoInterstitialClient() : base("com.YoAds.unity.ads.YoUnityAdListener")
        {
            // 获取当前装载运行Unity引擎的播放器：com.unity3d.player.UnityPlayer（存有Unity信息的类）
            var playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AdsLog.Log("YoInterstitialClient playerClass:" + playerClass);
            // 调用Unity3D Android平台的UnityPlayer类的currentActivity静态属性，获得当前正在运行的Activity实例
            var activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            AdsLog.Log("YoInterstitialClient activity:" + activity);
            // Handing this over as the listener is what lets Java reach the on* callbacks, so
            // their names and signatures must match the Java listener.
            interstitial = new AndroidJavaObject("com.YoAds.unity.ads.Interstitial", activity, this);
        }



        public event EventHandler<EventArgs> OnAdLoadSuccess;
        public event EventHandler<EventArgs> OnAdLoadFailed;
        public event EventHandler<EventArgs> OnAdOpened;
        public event EventHandler<EventArgs> OnAdClick;
        public event EventHandler<EventArgs> OnAdClose;
        public void CreateInterstitialAd(int location)
        {
            interstitial.Call("create", location);
        }

        /// <summary>
        /// Asks Java directly each time and returns its bool; nothing is cached on the C# side.
        /// </summary>
        public bool IsLoaded()
        {
            return interstitial.Call<bool>("isLoaded");
        }

        public void LoadAd()
        {
            interstitial.Call("loadAd");
        }

        public void ShowInterstitial()
        {
            interstitial.Call("show");
        }

        public void onAdLoadSuccess(int adType)
        {
            if (OnAdLoadSuccess != null)
            {
                OnAdLoadSuccess(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The error number is passed on as text, e.g. 2 becomes Message "2". It arrives inside
        /// YoAdFailedToLoadEventArgs through an EventArgs-typed event, so a handler must cast to
        /// read it.
        /// </summary>
        public void onAdLoadFailed(int adType, int error)
        {
            if (OnAdLoadFailed != null)
            {
                YoAdFailedToLoadEventArgs args = new YoAdFailedToLoadEventArgs()
                {
                    Message = error.ToString()
                };
                OnAdLoadFailed(this, args);
            }
        }
        public void onAdOpened(int adType)
        {
            if (OnAdOpened != null)
            {
                OnAdOpened(this, EventArgs.Empty);
            }
        }
        public void onAdClose(int adType)
        {
            if (OnAdClose != null)
            {
                OnAdClose(this, EventArgs.Empty);
            }
        }
        public void onAdClick(int adType)
        {
            if (OnAdClick != null)
            {
                OnAdClick(this, EventArgs.Empty);
            }
        }
    }
}
