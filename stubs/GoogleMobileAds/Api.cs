// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api), so the AdMob adapters run without
// the SDK: loads fill on a later frame through Device, and fail while Device.FailLoads is set.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize IABBanner = new AdSize(468, 60);
        public static readonly AdSize Leaderboard = new AdSize(728, 90);

        /// <summary>
        /// Spans the screen, so its own width and height are 0.
        /// </summary>
        public static readonly AdSize SmartBanner = new AdSize(0, 0);

        AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public enum AdPosition
    {
        Bottom = 1,
    }

    public class AdRequest
    {
        public class Builder
        {
            /// <summary>
            /// A test device gets the same ads here, so the id is not kept.
            /// </summary>
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// What every ad format shares: a load fills it on a later frame, or fails while Device.FailLoads is set.
    /// </summary>
    public class MobileAd
    {
        protected bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected void Fill()
        {
            Device.Load(filled =>
            {
                loaded = filled;
                if (filled)
                {
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
                }
            });
        }

        /// <summary>
        /// Shows a loaded ad once; what the viewer sees is reported on the next frame.
        /// </summary>
        protected void Present(Action reports)
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            Device.Post(reports);
        }
    }

    /// <summary>
    /// A banner stays up once loaded.
    /// </summary>
    public class BannerView : MobileAd
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Fill();
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }

        public void Destroy()
        {
        }
    }

    /// <summary>
    /// Loaded once, shown once: a show opens and closes it, and a shown one loads nothing more.
    /// </summary>
    public class InterstitialAd : MobileAd
    {
        bool shown;

        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            if (!shown)
            {
                Fill();
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            shown |= loaded;
            Present(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    /// <summary>
    /// The one rewarded-video ad of the app; a watched video rewards RewardAmount of RewardType, then closes.
    /// </summary>
    public class RewardBasedVideoAd : MobileAd
    {
        public const string RewardType = "coins";
        public const double RewardAmount = 1;

        static RewardBasedVideoAd instance;

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        internal static void Reset()
        {
            instance = null;
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Fill();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Present(() =>
            {
                OnAdRewarded?.Invoke(this, new Reward { Type = RewardType, Amount = RewardAmount });
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}
