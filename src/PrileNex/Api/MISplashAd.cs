/*
 * Gives game code a splash ad backed by a client from PrileNexClientFactory. The constructor
 * builds the client and wires relays, so each of its five events is re-raised with this object as
 * the sender. Unlike the other views here, the client field is private, so all access goes through
 * these methods.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using PrileNex.Common;
namespace PrileNex.Api{
	public class MISplashAd{

		IMiSplashAdClient client;

		public event EventHandler<EventArgs> OnAdPresent;
		public event EventHandler<EventArgs> OnAdClick;
		public event EventHandler<EventArgs> OnAdDismissed;
		public event EventHandler<EventArgs> OnAdFailed;
		public event EventHandler<EventArgs> OnAdLoaded;
		public MISplashAd ()
		{
			client = PrileNexClientFactory.BuildSplashClient ();
			ConfigureEvents();
		}
		/// <summary>
		/// The ad id is taken both here and again by RequestSplashAd, and each call passes it on
		/// unchanged.
		/// </summary>
		public void InitSplashAd(string AdsID)
		{
			client.InitSplashAd (AdsID);
		}
		/// <summary>
		/// Returns the client's readiness answer without caching it.
		/// </summary>
		public bool IsReady()
		{
			return client.IsReady ();
		}

		public void RequestSplashAd(string AdsID)
		{
			client.RequestSplashAd (AdsID);
		}
		public void ShowSplashAd()
		{
			client.ShowSplashAd ();
		}

		private void ConfigureEvents()
		{
			// The client's args are passed on unchanged, with this object as the sender.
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
