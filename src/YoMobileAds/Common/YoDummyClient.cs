/*
 * Stands in for both the banner client and the interstitial client without any platform code. The
 * constructor and every method only log "Dummy" with the method name, IsLoaded also returns false,
 * and none of the five declared events is ever raised.
 */
using System.Reflection;
using UnityEngine;

namespace YoMobileAds.Common
{
    /// <summary>
    /// One LoadAd serves both interfaces, so a banner load and an interstitial load write the same
    /// log line.
    /// </summary>
    public class YoDummyClient : IYoBannerClient, IYoInterstitialClient
    {
        #region IYoBannerClient implementation

        public event System.EventHandler<System.EventArgs> OnAdLoadSuccess;

        public event System.EventHandler<System.EventArgs> OnAdLoadFailed;

        public event System.EventHandler<System.EventArgs> OnAdOpened;

        public event System.EventHandler<System.EventArgs> OnAdClick;

        public event System.EventHandler<System.EventArgs> OnAdClose;

        #endregion

        #region IYoInterstitialClient implementation


        /// <summary>
        /// Logs "Dummy .ctor", which is the reflected name of a constructor.
        /// </summary>
        public YoDummyClient()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// The location is not logged, so the log output cannot tell which placement was requested.
        /// </summary>
        public void CreateBannerView (int location)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        public void HideBannerView ()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Returns false on every call, so YoInterstitial.IsLoaded reports not loaded whenever this
        /// client is in use.
        /// </summary>
        public bool IsLoaded ()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
            return false;
        }

        public void LoadAd ()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        public void OnDestoryBannerView ()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        public void OnPauseBannerView ()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        public void OnResumeBannerView ()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        public void ShowBannerView ()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        public void ShowInterstitial ()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        public void CreateInterstitialAd (int location)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        #endregion
    }
}
