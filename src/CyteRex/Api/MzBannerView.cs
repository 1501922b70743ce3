/*
 * Wraps a native banner ad client that is found at runtime rather than referenced directly. The
 * constructor resolves a factory type by its assembly-qualified name through reflection, calls its
 * static BuildBannerClient method, asks the returned client to create the banner, and then hooks
 * the client's events. Each public method forwards straight to that client with no state of its
 * own. Client events are raised again from this wrapper, with the wrapper as sender, so callers
 * only ever subscribe here.
 */
using System;
using System.Reflection;
using UnityEngine;
using CyteRex.Common;

namespace CyteRex.Api
{
    public class MzBannerView
    {
        private IMzBannerAdsClient client;

        public MzBannerView(string adUnitId, MzBannerPosition position = MzBannerPosition.ALIGN_PARENT_BOTTOM)
        {
            // The "Type,Assembly" form looks only in Assembly-CSharp; Type.GetType returns null
            // when the type is absent there, and the next line then throws NullReferenceException.
            Type clientType = Type.GetType("CyteRex.AlvaLorAdsClientFactory,Assembly-CSharp");
            var methodInfo = clientType.GetMethod("BuildBannerClient", BindingFlags.Public | BindingFlags.Static);
            // Invoke(null, null) fits a static method with no parameters; the cast throws
            // InvalidCastException if the factory returns an object that does not implement the
            // banner interface.
            client = (IMzBannerAdsClient)methodInfo.Invoke(null, null);
            client.CreateBannerView(adUnitId, position);
            // Events are hooked only after CreateBannerView returns, so anything the client raises
            // while creating the banner does not reach this wrapper's subscribers.
            ConfigureBannerEvents();
        }

        public event EventHandler<EventArgs> OnAdShow;
        public event EventHandler<EventArgs> OnAdClick;
        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;
        public event EventHandler<EventArgs> OnAdClose;

        public void LoadAd()
        {
            client.LoadAd();
        }

        public void HideBannerView()
        {
            client.HideBannerView();
        }

        public void ShowBannerView()
        {
            client.ShowBannerView();
        }

        public void SetBannerPosition(MzBannerPosition position)
        {
            // The client takes the position as an int, so the enum's underlying value is what
            // crosses over.
            client.SetBannerPosition((int)position);
        }

        public void OnDestoryBannerView()
        {
            client.OnDestoryBannerView();
        }

        public void OnPauseBannerView()
        {
            client.OnPauseBannerView();
        }

        public void OnResumeBannerView()
        {
            client.OnResumeBannerView();
        }

        /// <summary>
        /// Each relay checks its own event for null at the moment the client fires, so subscribers
        /// may attach after construction and still be reached. The args are passed through
        /// unchanged.
        /// </summary>
        private void ConfigureBannerEvents()
        {
            client.OnAdShow += (sender, args) =>
            {
                if (this.OnAdShow != null)
                {
                    this.OnAdShow(this, args);
                }
            };

            client.OnAdClick += (sender, args) => 
            {
                if (this.OnAdClick != null)
                {
                    this.OnAdClick(this, args);
                }
            };

            client.OnAdError += (sender, args) =>
            {
                if (this.OnAdError != null)
                {
                    this.OnAdError(this, args);
                }
            };

            client.OnAdClose += (sender, args) =>
            {
                if (this.OnAdClose != null)
                {
                    this.OnAdClose(this, args);
                }
            };
        }

    }
}
