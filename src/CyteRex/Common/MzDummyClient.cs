/*
 * Implements all four ad client interfaces with methods whose only effect is to log "MzDummyClient
 * " followed by the name of the running method. None of the declared events is raised in this
 * class, so relays attached by the wrappers never fire. IsLoaded always returns true, so code that
 * checks readiness before showing goes on to call Show, which again only logs.
 */
using System;
using CyteRex.Api;
using UnityEngine;

namespace CyteRex.Common
{
    public class MzDummyClient : IMzBannerAdsClient, IMzInterstitialAdsClient, IMzFullScreenAdsClient, IMzRewardedVideoAdsClient
    {
        public MzDummyClient()
        {
            // Inside a constructor GetCurrentMethod().Name is ".ctor", so this logs "MzDummyClient
            // .ctor".
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        #region IMzAdsClient implementation

        /// <summary>
        /// One event declaration serves every implemented interface that declares an event with
        /// this name and type, so the four interfaces share these ten events.
        /// </summary>
        public event EventHandler<EventArgs> OnAdShow;

        public event EventHandler<EventArgs> OnAdClick;

        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;

        public event EventHandler<EventArgs> OnAdClose;

        public event EventHandler<EventArgs> OnAdReady;

        public event EventHandler<EventArgs> OnAdDismiss;

        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdLoadFailed;

        public event EventHandler<MzRewardProgress> OnAdPlayProgress;

        public event EventHandler<EventArgs> OnAdPlayComplete;

        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdPlayFailed;

        /// <summary>
        /// The default matches the banner wrapper's own default. This method ignores both
        /// arguments.
        /// </summary>
        public void CreateBannerView(string adUnitId, MzBannerPosition position = MzBannerPosition.ALIGN_PARENT_BOTTOM)
        {
            Debug.Log("MzDummyClient "+System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void CreateFullScreenAd(string adUnitId)
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void CreateRewardedVideo(string adUnitId)
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void DestroyFullScreenAd()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void DestroyInterstitial()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);

        }

        public void DestroyRewardedVideo()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void HideBannerView()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Readiness is reported unconditionally, whether or not LoadAd was ever called.
        /// </summary>
        public bool IsLoaded()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
            return true;
        }

        public void LoadAd()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void OnDestoryBannerView()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void OnPauseBannerView()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void OnResumeBannerView()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// The position arrives as an int, as the banner wrapper sends it, and is ignored apart
        /// from the log line.
        /// </summary>
        public void SetBannerPosition(int position)
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void ShowBannerView()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void ShowFullScreenAd()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public void ShowInterstitial()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Only logs, so no reward, progress or close event follows a show.
        /// </summary>
        public void ShowRewardedVideo()
        {
            Debug.Log("MzDummyClient " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        #endregion
    }
}
