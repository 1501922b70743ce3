/*
 * Wraps a native interstitial client obtained from the reflected factory through
 * BuildInterstitialClient. The constructor creates the ad for the unit id, then attaches relays
 * for ready, error, show, close and click. Each relay re-raises the event with this wrapper as
 * sender, and only when someone has subscribed. The public methods forward to the client
 * unchanged.
 */
using System;
using System.Reflection;
using CyteRex.Common;

namespace CyteRex.Api
{
    public class MzInterstitial
    {
        private IMzInterstitialAdsClient client;
        /// <summary>
        /// This flag is set only after the client is built and all five relays are attached.
        /// </summary>
        private bool isInit;

        public MzInterstitial(string adUnitId)
        {
            if (isInit)
            {
                return;
            }
            Type clientType = Type.GetType("CyteRex.AlvaLorAdsClientFactory,Assembly-CSharp");
            // The lookup asks only for public static methods, so a non-public or instance
            // BuildInterstitialClient would return null here.
            var methodInfo = clientType.GetMethod("BuildInterstitialClient", BindingFlags.Public | BindingFlags.Static);
            client = (IMzInterstitialAdsClient)methodInfo.Invoke(null, null);
            client.CreateInterstitialAd(adUnitId);
            // OnAdReady is forwarded separately from IsLoaded, so callers can either wait for this
            // event or poll IsLoaded.
            client.OnAdReady += (sender, args) =>
            {
                if (this.OnAdReady != null)
                {
                    this.OnAdReady(this, args);
                }
            };
            // Errors carry MzAdFailedToLoadEventArgs, so subscribers receive the message text set
            // by the client.
            client.OnAdError += (sender, args) =>
            {
                if (this.OnAdError != null)
                {
                    this.OnAdError(this, args);
                }
            };
            client.OnAdShow += (sender, args) =>
            {
                if (this.OnAdShow != null)
                {
                    this.OnAdShow(this, args);
                }
            };
            client.OnAdClose += (sender, args) =>
            {
                if (this.OnAdClose != null)
                {
                    this.OnAdClose(this, args);
                }
            };
            client.OnAdClick += (sender, args) =>
            {
                if (this.OnAdClick != null)
                {
                    this.OnAdClick(this, args);
                }
            };
            // Reached only if reflection, the cast and creation all succeeded. Any exception
            // before this point leaves the flag false.
            isInit = true;
        }

        public event EventHandler<EventArgs> OnAdReady;

        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;

        public event EventHandler<EventArgs> OnAdShow;

        public event EventHandler<EventArgs> OnAdClose;

        public event EventHandler<EventArgs> OnAdClick;

        public void LoadAd()
        {
            client.LoadAd();
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void ShowInterstitial()
        {
            client.ShowInterstitial();
        }

        public void DestroyInterstitial()
        {
            client.DestroyInterstitial();
        }
    }
}
