/*
 * Bridges a Java banner to C# on Android. The constructor fetches the current Activity from
 * UnityPlayer and builds the Java Banner, passing itself as its YoUnityAdListener. Public C#
 * methods forward to Java methods by name. Java calls back the lowercase on* methods, which raise
 * the matching C# events. AndroidJavaProxy runs those callbacks on whichever Java thread makes the
 * call.
 */
using System;
using UnityEngine;
using YoMobileAds.Common;
using YoMobileAds.Api;
namespace YoMobileAds.Android
{
    public class YoBannerClient : AndroidJavaProxy, IYoBannerClient
    {
        /// <summary>
        /// The Java banner built in the constructor; every public method calls through it.
        /// </summary>
        private AndroidJavaObject bannerView;

        /** Create an instance and initializes the YoMobileAdsPlugin for Android. */
        public YoBannerClient() : base("com.YoAds.unity.ads.YoUnityAdListener")
        {
            // 获取当前装载运行Unity引擎的播放器：com.unity3d.player.UnityPlayer（存有Unity信息的类）
            var playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AdsLog.Log("YoBannerClient playerClass:" + playerClass);
            // 调用Unity3D Android平台的UnityPlayer类的currentActivity静态属性，获得当前正在运行的Activity实例
            var activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            AdsLog.Log("YoBannerClient activity:" + activity);
            // Passing this as the listener lets Java invoke the on* methods below by name, so
            // their names and parameter lists must stay matched to the Java interface.
            bannerView = new AndroidJavaObject("com.YoAds.unity.ads.Banner", activity, this);
        }



        public event EventHandler<EventArgs> OnAdLoadSuccess;
        public event EventHandler<EventArgs> OnAdLoadFailed;
        public event EventHandler<EventArgs> OnAdOpened;
        public event EventHandler<EventArgs> OnAdClick;
        public event EventHandler<EventArgs> OnAdClose;
        /// <summary>
        /// The int location is forwarded unchanged as the argument of the Java create method.
        /// </summary>
        public void CreateBannerView(int location)
        {
            bannerView.Call("create", location);
        }

        public void LoadAd()
        {
            bannerView.Call("loadAd");
        }

        public void HideBannerView()
        {
            bannerView.Call("hide");
        }

        public void ShowBannerView()
        {
            bannerView.Call("show");
        }

        /// <summary>
        /// The string must match the Java method name exactly as spelled, onDestory, or the call
        /// finds no method.
        /// </summary>
        public void OnDestoryBannerView()
        {
            bannerView.Call("onDestory");
        }

        /// <summary>
        /// Pause and resume simply forward to the Java banner's own lifecycle methods.
        /// </summary>
        public void OnPauseBannerView()
        {
            bannerView.Call("onPause");
        }

        public void OnResumeBannerView()
        {
            bannerView.Call("onResume");
        }

        /// <summary>
        /// Called from Java when a load succeeds; the null check skips raising the event when
        /// nobody subscribed.
        /// </summary>
        public void onAdLoadSuccess(int adType)
        {
            if (OnAdLoadSuccess != null)
            {
                OnAdLoadSuccess(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The numeric error becomes the Message text; error 3 gives Message "3". Handlers get
        /// YoAdFailedToLoadEventArgs through an EventArgs-typed event and must cast to read it.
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
