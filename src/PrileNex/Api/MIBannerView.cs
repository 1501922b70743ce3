/*
 * Gives game code a banner object whose calls go to a client from PrileNexClientFactory. The
 * constructor builds the client and then wires relays for the client's five ad events. Each relay
 * re-raises its event with this view as the sender, so handlers see the wrapper rather than the
 * client, and events with no subscriber are dropped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using PrileNex.Common;
namespace PrileNex.Api{
	public class MIBannerView{

		/// <summary>
		/// The client is public, so code that subscribes to it directly gets the client as the
		/// sender instead of this view.
		/// </summary>
		public IMiBannerClient client;

		public event EventHandler<EventArgs> OnAdPresent;
		public event EventHandler<EventArgs> OnAdClick;
		public event EventHandler<EventArgs> OnAdDismissed;
		public event EventHandler<EventArgs> OnAdFailed;
		public event EventHandler<EventArgs> OnAdLoaded;

		public MIBannerView ()
		{
			Debug.Log("####MIBannerView ");
			client = PrileNexClientFactory.BuildBannerClient ();
			ConfigureBannerEvents();
		}



		/// <summary>
		/// The position is an integer passed on unchanged.
		/// </summary>
		public void RequestBanner(int adsPosition)
		{
			Debug.Log("####RequestBanner");
			client.RequestBanner (adsPosition);
		}

		/// <summary>
		/// Showing takes the ad id, while requesting takes only the position.
		/// </summary>
		public void ShowBanner(string AdsID)
		{
			Debug.Log("####ShowBanner");
			client.ShowBanner (AdsID);
		}

		public void HideBanner()
		{
			client.HideBanner ();
		}
		private void ConfigureBannerEvents()
		{
			// The args from the client are passed through unchanged; only the sender is replaced.
			client.OnAdPresent += (object sender, EventArgs args) =>
			{
				if (OnAdPresent != null)
				{
					OnAdPresent.Invoke(this, args);
				}
			};

			client.OnAdClick += (object sender, EventArgs args) =>
			{
				if (OnAdClick != null)
				{
					OnAdClick.Invoke(this, args);
				}
			};

			client.OnAdDismissed += (object sender, EventArgs args) =>
			{
				if (OnAdDismissed != null)
				{
					OnAdDismissed.Invoke(this, args);
				}
			};


			client.OnAdFailed += (object sender, EventArgs args) =>
			{
				if (OnAdFailed != null)
				{
					OnAdFailed.Invoke(this, args);
				}
			};


			client.OnAdLoaded += (object sender, EventArgs args) =>
			{
				if (OnAdLoaded != null)
				{
					OnAdLoaded.Invoke(this, args);
				}
			};   
		}
	}
}
