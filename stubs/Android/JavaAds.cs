// Stand-in for the Java ad classes behind the AlvaLor (com.alvalor), XiaoMi (com.mi.adssdk) and YoMobile
// (com.YoAds) clients, so those clients run without the Java libraries: each class has its Java full name.
using System.Linq;
using UnityEngine;

/// <summary>
/// One ad on the Java side: a load reports to the listener a frame later and leaves the ad ready; a show
/// spends it and reports what the viewer sees.
/// </summary>
public class JavaAd
{
    public const string NoFill = "no fill";

    readonly AndroidJavaProxy listener;
    readonly object[] adType;
    protected bool loaded;

    /// <summary>
    /// adType goes first in every report, for listeners that take it.
    /// </summary>
    protected JavaAd(AndroidJavaProxy listener, params object[] adType)
    {
        this.listener = listener;
        this.adType = adType;
    }

    /// <summary>
    /// Reports onLoaded, or onFailed with failArgs; a null name is a report the listener has none for.
    /// </summary>
    protected void Load(string onLoaded, string onFailed, params object[] failArgs)
    {
        Device.Load(filled =>
        {
            loaded = filled;
            Tell(filled ? onLoaded : onFailed, filled ? new object[0] : failArgs);
        });
    }

    /// <summary>
    /// Shows a loaded ad once; its reports come in order on the next frame.
    /// </summary>
    protected void Show(params string[] reports)
    {
        if (!loaded)
        {
            return;
        }
        loaded = false;
        Device.Post(() =>
        {
            foreach (string report in reports)
            {
                Tell(report);
            }
        });
    }

    /// <summary>
    /// A banner stays up: it reports onShown while it holds an ad.
    /// </summary>
    protected void Display(string onShown)
    {
        Device.Post(() =>
        {
            if (loaded)
            {
                Tell(onShown);
            }
        });
    }

    void Tell(string method, params object[] args)
    {
        if (method != null)
        {
            listener.Invoke(method, adType.Concat(args).ToArray());
        }
    }
}

namespace com.alvalor.unity.ads
{
    /// <summary>
    /// Its banner is up as soon as it has loaded, so onAdShow is its load report.
    /// </summary>
    public class MzBannerAd : JavaAd
    {
        public MzBannerAd(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener)
        {
        }

        public void create(string magicKey, int position)
        {
            Load("onAdShow", "onAdError", NoFill);
        }

        public void show()
        {
        }

        public void hide()
        {
        }

        public void onDestory()
        {
            loaded = false;
        }
    }

    public class MzInterstitialAd : JavaAd
    {
        public MzInterstitialAd(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener)
        {
        }

        public void create(string adUnitId)
        {
            loadAd();
        }

        public void loadAd()
        {
            Load("onInterstitialAdReady", "onInterstitialAdFailed", NoFill);
        }

        public bool isLoaded()
        {
            return loaded;
        }

        public void show()
        {
            Show("onInterstitialAdShow", "onInterstitialAdClose");
        }
    }

    public class MzRewardedVideoAd : JavaAd
    {
        public MzRewardedVideoAd(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener)
        {
        }

        public void create(string magicKey)
        {
            loadAd();
        }

        public void loadAd()
        {
            Load("onVideoAdReady", "onVideoAdFailed", NoFill);
        }

        public bool isLoaded()
        {
            return loaded;
        }

        public void show()
        {
            Show("onVideoAdPlayComplete", "onVideoAdClose");
        }
    }

    /// <summary>
    /// Its listener hears of a failed load only; a loaded one waits for a show.
    /// </summary>
    public class MzFullScreenAd : JavaAd
    {
        public MzFullScreenAd(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener)
        {
        }

        public void create(string adUnitId)
        {
            Load(null, "onFullScreenAdFailed", NoFill);
        }
    }
}

namespace com.mi.adssdk
{
    public class AdsManager
    {
        public AdsManager(AndroidJavaObject activity)
        {
        }

        /// <summary>
        /// The app's keys only matter to the real ad servers.
        /// </summary>
        public void InitAds(string appId, string appKey, string appToken, bool debug)
        {
        }
    }

    public class BannerActivity : JavaAd
    {
        public BannerActivity(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener)
        {
        }

        public void RequestBanner(int position)
        {
            Load("onAdLoaded", "onAdFailed", NoFill);
        }

        public void ShowBanner(string adsId)
        {
            Display("onAdPresent");
        }

        public void HideBanner()
        {
        }
    }

    public class InterstitialActivity : JavaAd
    {
        public InterstitialActivity(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener)
        {
        }

        public void InitInterstitial()
        {
        }

        public void RequestInterstitial(string adsId)
        {
            Load("onAdLoaded", "onAdFailed", NoFill);
        }

        public bool IsReady()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            Show("onAdPresent", "onAdDismissed");
        }
    }

    /// <summary>
    /// Its failure report carries no message.
    /// </summary>
    public class VideoAcvitity : JavaAd
    {
        public VideoAcvitity(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener)
        {
        }

        public void InitVideo(string videoId)
        {
            RequestVideo();
        }

        public void RequestVideo()
        {
            Load("onAdLoaded", "onAdFailed");
        }

        public bool IsVideoReady()
        {
            return loaded;
        }

        public void ShowVideo()
        {
            Show("onAdPresent", "onVideoComplete", "onAdDismissed");
        }
    }

    public class SplashAd : JavaAd
    {
        public SplashAd(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener)
        {
        }

        public void InitSplashAd(string adsId)
        {
            Load("onAdLoaded", "onAdFailed", NoFill);
        }
    }
}

namespace com.YoAds.unity.ads
{
    /// <summary>
    /// The YoMobile listener takes the ad type first in every report; a failed load gives error 3, no fill.
    /// </summary>
    public class Banner : JavaAd
    {
        public const int NoFillError = 3;

        public Banner(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener, 1)
        {
        }

        public void create(int location)
        {
        }

        public void loadAd()
        {
            Load("onAdLoadSuccess", "onAdLoadFailed", NoFillError);
        }

        public void show()
        {
        }

        public void hide()
        {
        }

        public void onDestory()
        {
            loaded = false;
        }
    }

    public class Interstitial : JavaAd
    {
        public Interstitial(AndroidJavaObject activity, AndroidJavaProxy listener) : base(listener, 2)
        {
        }

        public void create(int location)
        {
        }

        public void loadAd()
        {
            Load("onAdLoadSuccess", "onAdLoadFailed", Banner.NoFillError);
        }

        public bool isLoaded()
        {
            return loaded;
        }

        public void show()
        {
            Show("onAdOpened", "onAdClose");
        }
    }
}
