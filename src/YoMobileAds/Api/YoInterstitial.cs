/*
 * Wraps a platform interstitial client found at runtime. The constructor finds the client factory
 * type by name through reflection, calls its static BuildInterstitialClient, creates the ad at the
 * given location, and hooks the client's events so they are re-raised with this object as sender.
 * LoadAd, IsLoaded and Show pass straight through.
 */
using System;
using UnityEngine;
using System.Reflection;

using YoMobileAds.Common;

namespace YoMobileAds.Api
{
    public class YoInterstitial
    {
        private YoMobileAds.Common.IYoInterstitialClient client;

        public YoInterstitial (int location)
        {
            // The type name includes the Unity default script assembly; if the factory lives
            // elsewhere, GetType returns null and the constructor throws on the next line.
            Type type = Type.GetType("YoMobileAds.YoMobileAdsClientFactory,Assembly-CSharp");
            MethodInfo method = type.GetMethod("BuildInterstitialClient",
                                               BindingFlags.Static | BindingFlags.Public);
            client = (YoMobileAds.Common.IYoInterstitialClient)method.Invoke (null, null);

            // The location is passed only once, here; LoadAd and Show take no arguments and act on
            // the ad created here.
            client.CreateInterstitialAd (location);
            ConfigureInterstitialEvents ();
        }

        public event EventHandler<System.EventArgs> OnAdLoadSuccess;
        public event EventHandler<System.EventArgs> OnAdLoadFailed;
        public event EventHandler<System.EventArgs> OnAdOpened;
        public event EventHandler<System.EventArgs> OnAdClick;
        public event EventHandler<System.EventArgs> OnAdClose;

        public void LoadAd() {
            client.LoadAd ();
        }

        /// <summary>
        /// Returns the client's answer unchanged; for YoDummyClient that answer is always false.
        /// </summary>
        public bool IsLoaded ()
        {
            return client.IsLoaded ();
        }

        public void Show()
        {
            client.ShowInterstitial ();
        }

        /// <summary>
        /// Wires the interstitial events, resending them with this object as sender.
        /// </summary>
        private void ConfigureInterstitialEvents(){

            client.OnAdLoadSuccess += (object sender, EventArgs args) => {
                if (OnAdLoadSuccess != null) {
                    OnAdLoadSuccess (this, args);
                }
            };

            client.OnAdLoadFailed += (object sender, EventArgs args) => {
                if (OnAdLoadFailed != null) {
                    OnAdLoadFailed (this, args);
                }
            };

            client.OnAdOpened += (object sender, EventArgs args) => {
                if (OnAdOpened != null) {
                    OnAdOpened (this, args);
                }
            };

            client.OnAdClose += (object sender, EventArgs args) => {
                if (OnAdClose != null) {
                    OnAdClose (this, args);
                }
            };

            client.OnAdClick += (object sender, EventArgs args) => {
                if (OnAdClick != null) {
                    OnAdClick (this, args);
                }
            };
        }
    }
}
