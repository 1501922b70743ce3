/*
 * Gives game code a video ad backed by a client from PrileNexClientFactory. The constructor builds
 * the client and then wires six relays, one more than the other views, for video completion. Each
 * client event is re-raised with this view as the sender. The video id is given once at InitVideo,
 * and later request and show calls take no id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using PrileNex.Common;
namespace PrileNex.Api{
	public class MiVideoView{

		/// <summary>
		/// The client is public, so direct subscribers to it see the client as the sender, not this
		/// view.
		/// </summary>
		public IMiVideoClient client;

		public event EventHandler<EventArgs> OnVideoComplete;
		public event EventHandler<EventArgs> OnAdPresent;
		public event EventHandler<EventArgs> OnAdClick;
		public event EventHandler<EventArgs> OnAdDismissed;
		public event EventHandler<EventArgs> OnAdFailed;
		public event EventHandler<EventArgs> OnAdLoaded;

		public MiVideoView ()
		{
			Debug.Log("####MiVideoView ");
			client = PrileNexClientFactory.BuildVideoClent ();
			ConfigureVideoEvents();
		}

		public void InitVideo(string VideoID)
		{
			client.InitVideo (VideoID);
		}

		public void RequestVideo()
		{
			client.RequestVideo ();
		}

		public void ShowVideo()
		{
			client.ShowVideo ();
		}

		/// <summary>
		/// Returns the client's readiness answer directly, letting callers check it before
		/// ShowVideo.
		/// </summary>
		public bool IsVideoReady()
		{
			return client.IsVideoReady ();
		}
		private void ConfigureVideoEvents()
		{
			// OnVideoComplete is separate from OnAdDismissed, so watching to the end can be told
			// apart from closing the ad.
			client.OnVideoComplete += (object sender, EventArgs args) =>
			{
				if (OnVideoComplete != null)
				{
					OnVideoComplete.Invoke(this, args);
				}
			};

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
