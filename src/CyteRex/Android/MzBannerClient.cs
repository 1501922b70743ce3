/*
 * Drives an Android banner ad from C#. The constructor looks up Unity's current activity and
 * creates the Java banner object with this proxy as its listener. Each public method calls one
 * Java method by name, with no state kept on the C# side. The Java side reports show, click, error
 * and close through the lowercase callbacks, which raise the matching C# events only when a
 * handler is attached.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using CyteRex.Api;
using CyteRex.Common;


namespace CyteRex.Android
{
	public class MzBannerClient : AndroidJavaProxy, IMzBannerAdsClient
	{
		private AndroidJavaObject bannerView;

		public event EventHandler<EventArgs> OnAdShow;
		public event EventHandler<EventArgs> OnAdClick;
		public event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;
		public event EventHandler<EventArgs> OnAdClose;

		public MzBannerClient() :
			base(MzUtils.AlvalorBannerAdListenerClassName)
		{
			AndroidJavaClass playerClass = new AndroidJavaClass(MzUtils.UnityActivityClassName);
            AdsLog.Log("YoBannerClient playerClass:" + playerClass);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            AdsLog.Log("YoBannerClient activity:" + activity);
			bannerView = new AndroidJavaObject(MzUtils.BannerViewClassName, activity, this);
		}

		/// <summary>
		/// The position enum is cast to its integer value for the Java call, so the enum's numbers
		/// must match what the Java side expects. When no position is given it defaults to
		/// ALIGN_PARENT_BOTTOM.
		/// </summary>
		public void CreateBannerView(string adUnitId, MzBannerPosition position = MzBannerPosition.ALIGN_PARENT_BOTTOM)
		{
			bannerView.Call("create", adUnitId, (int)(position));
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
        /// Unlike CreateBannerView, this takes a raw integer and passes it on unchanged, with no
        /// enum in between.
        /// </summary>
        public void SetBannerPosition(int position)
		{
			bannerView.Call("setPosition", position);
		}
        
		/// <summary>
		/// These three forward lifecycle signals to the Java banner by the Java method names used
		/// here.
		/// </summary>
		public void OnDestoryBannerView()
		{
			bannerView.Call("onDestory");
		}
        
		public void OnPauseBannerView()
		{
			bannerView.Call("onPause");
		}
        
		public void OnResumeBannerView()
		{
			bannerView.Call("onResume");
		}

		public void onAdShow()
		{
			if (OnAdShow != null) {
				OnAdShow (this, EventArgs.Empty);
			}
		}

		public void onAdClick ()
		{
			if (OnAdClick != null) {
				OnAdClick (this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Banner errors carry only a message string; no code is passed.
		/// </summary>
		public void onAdError (string errorMsg)
		{
			if (OnAdError != null) {
				MzAdFailedToLoadEventArgs args = new MzAdFailedToLoadEventArgs ();
				args.Message = errorMsg;
				OnAdError (this, args);
			}
		}

		public void onAdClose ()
		{
			if (OnAdClose != null) {
				OnAdClose (this, EventArgs.Empty);
			}
		}
	}
}
