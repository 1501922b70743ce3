/*
 * Wraps an Android rewarded video. The constructor looks up Unity's current activity and builds
 * the Java video object with this proxy as its listener. Create, load, isLoaded, show and destroy
 * map directly onto Java methods. Java reports readiness, load failure, playback progress,
 * completion, playback failure and close through the lowercase callbacks. Load failures and
 * playback failures arrive as separate events.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using CyteRex.Api;
using CyteRex.Common;

namespace CyteRex.Android
{
	public class MzRewardedVideoClient : AndroidJavaProxy, IMzRewardedVideoAdsClient
	{
		private AndroidJavaObject rewardedVideo;

		public event EventHandler<EventArgs> OnAdReady;
		/// <summary>
		/// A load failure and a play failure use the same args type but separate events, so a
		/// handler knows which stage failed.
		/// </summary>
		public event EventHandler<MzAdFailedToLoadEventArgs> OnAdLoadFailed;

		public event EventHandler<MzRewardProgress> OnAdPlayProgress;
		public event EventHandler<EventArgs> OnAdPlayComplete;
		public event EventHandler<MzAdFailedToLoadEventArgs> OnAdPlayFailed;
		public event EventHandler<EventArgs> OnAdClose;

		public MzRewardedVideoClient () : 
			base(MzUtils.AlvalorRewardedVideoAdListenerClassName)
		{
            AndroidJavaClass playerClass = new AndroidJavaClass(MzUtils.UnityActivityClassName);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			rewardedVideo = new AndroidJavaObject (MzUtils.RewardedVideoClassName, activity, this);
		}

		public void CreateRewardedVideo(string adUnitId)
		{
			rewardedVideo.Call ("create", adUnitId);
		}

		public void LoadAd ()
		{
			rewardedVideo.Call ("loadAd");
		}

		public bool IsLoaded ()
		{
			// Returns the boolean from the Java isLoaded call unchanged.
			return rewardedVideo.Call<bool> ("isLoaded");
		}
			
		public void ShowRewardedVideo ()
		{
			rewardedVideo.Call ("show");
		}

		public void DestroyRewardedVideo ()
		{
			rewardedVideo.Call ("destory");
		}

		public void onVideoAdReady ()
		{
			if (OnAdReady != null) {
				OnAdReady (this, EventArgs.Empty);
			}
		}

		public void onVideoAdFailed (string msg)
		{
			if (OnAdLoadFailed != null) {
				MzAdFailedToLoadEventArgs args = new MzAdFailedToLoadEventArgs ();
				args.Message = msg;
				OnAdLoadFailed (this, args);
			}
		}

		/// <summary>
		/// Both values are passed through raw, with no ratio computed. For example, current 5 and
		/// max 30 produce args with Current 5 and Max 30, and the handler must divide them itself
		/// to get a fraction.
		/// </summary>
		public void onVideoAdPlayProgress (int current, int max)
		{
			if (OnAdPlayProgress != null) {
				MzRewardProgress progress = new MzRewardProgress ();
				progress.Current = current;
				progress.Max = max;
				OnAdPlayProgress (this, progress);
			}
		}

		/// <summary>
		/// Completion has its own event, separate from OnAdClose, so playing to the end can be told
		/// apart from closing the ad.
		/// </summary>
		public void onVideoAdPlayComplete() {
			if (OnAdPlayComplete != null) {
				OnAdPlayComplete (this, EventArgs.Empty);
			}
		}

		public void onVideoAdPlayFailed (string msg)
		{
			if (OnAdPlayFailed != null) {
				MzAdFailedToLoadEventArgs args = new MzAdFailedToLoadEventArgs ();
				args.Message = msg;
				OnAdPlayFailed (this, args);
			}
		}

		public void onVideoAdClose ()
		{
			if (OnAdClose != null) {
				OnAdClose (this, EventArgs.Empty);
			}
		}
	}
}
