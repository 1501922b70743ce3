/*
 * Wraps a native full-screen ad client built through the same reflected factory, using
 * BuildFullScreenClient. After creating the ad for the given unit id, the constructor relays the
 * client's show, error and dismiss events, re-raised with this wrapper as sender. Load, loaded
 * check, show and destroy are plain pass-throughs to the client.
 */
using System;
using System.Reflection;
using CyteRex.Common;
using UnityEngine;

namespace CyteRex.Api
{
    public class MzFullScreenAd
    {
        private IMzFullScreenAdsClient client;

        public MzFullScreenAd(string adUnitId)
        {
            Type clientType = Type.GetType("CyteRex.AlvaLorAdsClientFactory,Assembly-CSharp");
            var methodInfo = clientType.GetMethod("BuildFullScreenClient", BindingFlags.Public | BindingFlags.Static);
            // This resolves the same factory type as the banner wrapper. A missing type or method
            // makes construction throw before any client exists.
            client = (IMzFullScreenAdsClient)methodInfo.Invoke(null, null);
            client.CreateFullScreenAd(adUnitId);
            // The relays are attached after CreateFullScreenAd, so events raised during creation
            // are not forwarded.
            client.OnAdShow += (sender, args) =>
            {
                if (OnAdShow != null)
                {
                    OnAdShow(this, args);
                }
            };
            client.OnAdError += (sender, args) =>
            {
                if (OnAdError != null)
                {
                    OnAdError(this, args);
                }
            };
            client.OnAdDismiss += (sender, args) =>
            {
                if (OnAdDismiss != null)
                {
                    OnAdDismiss(this, args);
                }
            };
        }

        public event EventHandler<EventArgs> OnAdShow;

        public event EventHandler<EventArgs> OnAdDismiss;

        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdError;

        public void LoadAd()
        {
            client.LoadAd();
        }

        public bool IsLoaded()
        {
            // The readiness answer comes entirely from the client, with no local caching.
            return client.IsLoaded();
        }

        public void ShowFullScreenAd()
        {
            client.ShowFullScreenAd();
        }

        public void DestroyFullScreenAd()
        {
            client.DestroyFullScreenAd();
        }
    }
}
