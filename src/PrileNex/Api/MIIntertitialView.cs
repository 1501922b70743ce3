using System;
using UnityEngine;
using UnityEngine.UI;

using PrileNex.Common;
namespace PrileNex.Api{
	/// <summary>
	/// Gives game code an interstitial object backed by a client from PrileNexClientFactory. The
	/// constructor builds the client and wires relays so that each of its five events is re-raised
	/// here with this view as the sender. Init, request, show and readiness checks are forwarded as
	/// they are, with no state kept here.
	/// </summary>
	public class MIIntertitialView{

		public IMiInterstitialClient client;

		public event EventHandler<EventArgs> OnAdPresent;
		public event EventHandler<EventArgs> OnAdClick;
		public event EventHandler<EventArgs> OnAdDismissed;
		public event EventHandler<EventArgs> OnAdFailed;
		public event EventHandler<EventArgs> OnAdLoaded;

		public MIIntertitialView ()
		{
			Debug.Log("####MIBannerView ");
			client = PrileNexClientFactory.BuildInterstitialClient ();
			ConfigureInterstitialEvents();
		}

		/// <summary>
		/// Init takes no ad id; the id is given later to RequestInterstitial.
		/// </summary>
		public void InitInterstitial()
		{
			client.InitInterstitial ();
		}

		public void RequestInterstitial(string AdsID)
		{
			client.RequestInterstitial (AdsID);
		}

		public void ShowInterstitial()
		{
			client.ShowInterstitial ();
		}

		/// <summary>
		/// Returns the client's answer directly, so ShowInterstitial can be held back until the
		/// client reports it is ready.
		/// </summary>
		public bool IsReady()
		{
			return client.IsReady ();
		}
		private void ConfigureInterstitialEvents()
		{
			// With no handler attached, the event from the client is dropped.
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
