// Stand-in for the Chartboost Unity SDK (ChartboostSDK), so the Chartboost adapters run without it: ads are
// cached per location on a later frame through Device, and fail to load while Device.FailLoads is set.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public static CBLocation locationFromName(string name)
        {
            return new CBLocation(name);
        }

        public override string ToString()
        {
            return name;
        }
    }

    public enum CBImpressionError
    {
        /// <summary>
        /// Only NoAdFound is defined, and every failed cache here reports it; the Chartboost SDK's
        /// enum also names other errors, such as network failures.
        /// </summary>
        NoAdFound = 6,
    }

    /// <summary>
    /// A completed rewarded video pays Reward.
    /// </summary>
    public static class Chartboost
    {
        /// <summary>
        /// The amount is fixed here, while the SDK passes the reward set up for the location.
        /// </summary>
        public const int Reward = 1;

        static readonly HashSet<string> interstitials = new HashSet<string>();
        static readonly HashSet<string> videos = new HashSet<string>();
        static bool autoCache;

        public static event Action<bool> didInitialize;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        /// <summary>
        /// Nothing here ever simulates a tap, so the click events never fire, unlike the SDK, which
        /// raises them when the viewer taps an ad.
        /// </summary>
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial;
        public static event Action<CBLocation> didDisplayInterstitial;
        public static event Action<CBLocation, CBClickError> didFailToRecordClick;

        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didClickRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didDisplayRewardedVideo;
        public static event Action didPauseClickForConfirmation;
        public static event Action<CBLocation> willDisplayVideo;

        internal static void Reset()
        {
            interstitials.Clear();
            videos.Clear();
            autoCache = false;
        }

        /// <summary>
        /// With auto-cache on, a location caches its next ad as soon as one is shown.
        /// </summary>
        public static void setAutoCacheAds(bool autoCacheAds)
        {
            autoCache = autoCacheAds;
        }

        public static void cacheInterstitial(CBLocation location)
        {
            Device.Load(filled =>
            {
                if (!filled)
                {
                    didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
                    return;
                }
                interstitials.Add(location.ToString());
                didCacheInterstitial?.Invoke(location);
            });
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return interstitials.Contains(location.ToString());
        }

        /// <summary>
        /// The game may still refuse the cached ad through shouldDisplayInterstitial.
        /// </summary>
        public static void showInterstitial(CBLocation location)
        {
            if (!hasInterstitial(location) || shouldDisplayInterstitial?.Invoke(location) == false)
            {
                return;
            }
            interstitials.Remove(location.ToString());
            Device.Post(() =>
            {
                didDisplayInterstitial?.Invoke(location);
                didCloseInterstitial?.Invoke(location);
                didDismissInterstitial?.Invoke(location);
                if (autoCache)
                {
                    cacheInterstitial(location);
                }
            });
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Device.Load(filled =>
            {
                if (!filled)
                {
                    didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
                    return;
                }
                videos.Add(location.ToString());
                didCacheRewardedVideo?.Invoke(location);
            });
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return videos.Contains(location.ToString());
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!hasRewardedVideo(location) || shouldDisplayRewardedVideo?.Invoke(location) == false)
            {
                return;
            }
            videos.Remove(location.ToString());
            Device.Post(() =>
            {
                didDisplayRewardedVideo?.Invoke(location);
                if (!Device.SkipVideos)
                {
                    didCompleteRewardedVideo?.Invoke(location, Reward);
                }
                didCloseRewardedVideo?.Invoke(location);
                didDismissRewardedVideo?.Invoke(location);
                if (autoCache)
                {
                    cacheRewardedVideo(location);
                }
            });
        }
    }
}
