/*
 * Stands in for every ad client interface at once, with no Java bridge. Each method writes "Dummy"
 * and its own name, sometimes with an argument, to the Unity log, and the readiness checks return
 * false. Nothing in this class raises any of the declared events, so subscribers never hear back
 * from it.
 */
using System.Reflection;
using UnityEngine;

namespace PrileNex.Common
{
    /// <summary>
    /// A single public event such as OnAdPresent satisfies every implemented interface that
    /// declares an event of that name and type.
    /// </summary>
    public class MiDummyClient : IMiBannerClient, IMiInterstitialClient, IMiAdsManager, IMiVideoClient, IMiSplashAdClient
    {
        #region IMiBannerClient implementation

        public event System.EventHandler<System.EventArgs> OnAdPresent;

        public event System.EventHandler<System.EventArgs> OnAdClick;

        public event System.EventHandler<System.EventArgs> OnAdDismissed;

        public event System.EventHandler<System.EventArgs> OnAdFailed;

        public event System.EventHandler<System.EventArgs> OnAdLoaded;

        #endregion

        public event System.EventHandler<System.EventArgs> OnVideoComplete;

        public MiDummyClient()
        {
            // The reflected name of a constructor is ".ctor", so this logs "Dummy .ctor".
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Only the method name is logged; the credentials and the debug flag are left out of the
        /// log.
        /// </summary>
        public void InitAds(string APP_ID, string APP_KEY, string APP_TOKEN, bool debug)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Matches no interface method; the interface overload takes an int position instead.
        /// </summary>
        public void RequestBanner(bool Top)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name + " " + Top);
        }

        /// <summary>
        /// Logs the ID it was given and keeps no banner state between ShowBanner and HideBanner.
        /// </summary>
        public void ShowBanner(string AdsID)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name + " " + AdsID);
        }

        public void InitInterstitial()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }
		
        public void RequestInterstitial(string AdsID)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name + " " + AdsID);
        }

        public void ShowInterstitial()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Reports not ready on every call, after logging.
        /// </summary>
        public bool IsReady()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
            return false;
        }

        /// <summary>
        /// The video ID is not logged, unlike the IDs in the banner, interstitial and splash
        /// methods.
        /// </summary>
        public void InitVideo(string VideoID){
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }
        public void RequestVideo(){
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }
        public void ShowVideo(){
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Returns false on every call, so a readiness check on this client never passes.
        /// </summary>
        public bool IsVideoReady(){
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
            return false;
        }

        #region IMiSplashAdClient implementation

        public void InitSplashAd(string AdsID)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name + " " + AdsID);
        }

        public void RequestSplashAd(string AdsID)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name + " " + AdsID);
        }

        public void ShowSplashAd()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region IMiAdsManager implementation

        /// <summary>
        /// The int-position overload declared by IMiBannerClient; unlike the bool overload, it leaves
        /// the position out of the log.
        /// </summary>
        public void RequestBanner(int adsPosition)
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        public void HideBanner()
        {
            Debug.Log("Dummy " + MethodBase.GetCurrentMethod().Name);
        }

        #endregion
    }
}
