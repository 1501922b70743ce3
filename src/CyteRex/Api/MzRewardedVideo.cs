/*
 * Wraps a native rewarded-video client from the reflected factory's BuildRewardedVideoClient. The
 * constructor creates the video for the unit id and relays six client events. Load failures and
 * playback failures are kept as separate events, though both carry MzAdFailedToLoadEventArgs, and
 * progress updates carry MzRewardProgress. Every relay re-raises the event with this wrapper as
 * sender. Load, loaded check, show and destroy forward directly to the client.
 */
using System;
using System.Reflection;
using CyteRex.Common;

namespace CyteRex.Api
{
    public class MzRewardedVideo
    {
        private IMzRewardedVideoAdsClient client;
        private bool isInit;
        public MzRewardedVideo(string adUnitId)
        {
            if (isInit)
            {
                return;
            }
            Type clientType = Type.GetType("CyteRex.AlvaLorAdsClientFactory,Assembly-CSharp");
            // Only a public static BuildRewardedVideoClient is matched. If it is not found,
            // methodInfo is null and the Invoke call throws.
            var methodInfo = clientType.GetMethod("BuildRewardedVideoClient", BindingFlags.Public | BindingFlags.Static);
            client = (IMzRewardedVideoAdsClient)methodInfo.Invoke(null, null);
            client.CreateRewardedVideo(adUnitId);
            client.OnAdReady += (sender, args) =>
            {
                if (this.OnAdReady != null)
                {
                    this.OnAdReady(this, args);
                }
            };
            // Failures to load and failures during playback arrive on different events, so a
            // subscriber can tell a failed fetch from a failed play.
            client.OnAdLoadFailed += (sender, args) =>
            {
                if (this.OnAdLoadFailed != null)
                {
                    this.OnAdLoadFailed(this, args);
                }
            };
            // The progress args object is passed along as received, so Current and Max are
            // whatever values the client set.
            client.OnAdPlayProgress += (sender, args) =>
            {
                if (this.OnAdPlayProgress != null)
                {
                    this.OnAdPlayProgress(this, args);
                }
            };
            // Completion is its own event, apart from OnAdClose, so callers can tell a finished
            // video from one that was only closed.
            client.OnAdPlayComplete += (sender, args) =>
            {
                if (this.OnAdPlayComplete != null)
                {
                    this.OnAdPlayComplete(this, args);
                }
            };
            client.OnAdPlayFailed += (sender, args) =>
            {
                if (this.OnAdPlayFailed != null)
                {
                    this.OnAdPlayFailed(this, args);
                }
            };
            client.OnAdClose += (sender, args) =>
            {
                if (this.OnAdClose != null)
                {
                    this.OnAdClose(this, args);
                }
            };
            // Set only once every relay is in place.
            isInit = true;
        }

        public event EventHandler<EventArgs> OnAdReady;

        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdLoadFailed;

        public event EventHandler<MzRewardProgress> OnAdPlayProgress;

        public event EventHandler<EventArgs> OnAdPlayComplete;

        public event EventHandler<MzAdFailedToLoadEventArgs> OnAdPlayFailed;

        public event EventHandler<EventArgs> OnAdClose;

        public void LoadAd()
        {
            client.LoadAd();
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void ShowRewardedVideo()
        {
            client.ShowRewardedVideo();
        }

        public void DestroyRewardedVideo()
        {
            client.DestroyRewardedVideo();
        }
    }
}
