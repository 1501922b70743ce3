/*
 * Wraps a platform banner client found at runtime. The constructor looks up the client factory by
 * type name through reflection, invokes its static BuildBannerClient, creates the banner at the
 * given location, and forwards each of the client's five events with this view as sender. The
 * public methods pass straight to the client.
 */
using System;
using UnityEngine;
using System.Reflection;
using YoMobileAds.Common;

namespace YoMobileAds.Api
{
    public class YoAdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class YoBannerView
    {
        private YoMobileAds.Common.IYoBannerClient client;

        public YoBannerView (int location)
        {
            // Type.GetType returns null when the type is not in the named assembly, and then the
            // GetMethod call on the next line throws NullReferenceException.
            Type type = Type.GetType("YoMobileAds.YoMobileAdsClientFactory,Assembly-CSharp");
            MethodInfo method = type.GetMethod("BuildBannerClient",
                                               BindingFlags.Static | BindingFlags.Public);
            // Invoke with a null target works because the method is static; the cast throws
            // InvalidCastException if the factory returns something other than an IYoBannerClient.
            client = (YoMobileAds.Common.IYoBannerClient)method.Invoke (null, null);

            client.CreateBannerView (location);
            // Events are wired once per view. Handlers can only subscribe after the constructor
            // returns, so they do not see anything raised during CreateBannerView.
            ConfigureBannerEvents ();
        }

        public event EventHandler<System.EventArgs> OnAdLoadSuccess;
        public event EventHandler<System.EventArgs> OnAdLoadFailed;
        public event EventHandler<System.EventArgs> OnAdOpened;
        public event EventHandler<System.EventArgs> OnAdClick;
        public event EventHandler<System.EventArgs> OnAdClose;

        public void LoadAd() {
            client.LoadAd ();
        }

        public void HideBannerView(){
            client.HideBannerView ();
        }

        public void ShowBannerView(){
            client.ShowBannerView ();
        }

        public void OnDestoryBannerView ()
        {
            client.OnDestoryBannerView ();
        }

        public void OnPauseBannerView()
        {
            client.OnPauseBannerView ();
        }

        public void OnResumeBannerView()
        {
            client.OnResumeBannerView ();
        }

        private void ConfigureBannerEvents(){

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
