using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Ad mediation over the adapters, each adapter on its network's stand-in.
/// </summary>
public class AdsTests
{
    /// <summary>
    /// Each rewarded-video callback adds one entry such as "True coins 1", so an empty list means
    /// no reward was reported.
    /// </summary>
    readonly List<string> rewards = new List<string>();
    /// <summary>
    /// Copied into the bundle's IsLogOff when Bundle runs, so a test must set it before calling
    /// Bundle.
    /// </summary>
    bool logOff;

    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts from Engine.Reset and gets
    /// its own XiaoMiSDKInit object.
    /// </summary>
    public AdsTests()
    {
        Engine.Reset();
        new GameObject("XiaoMiSDKInit").AddComponent<XiaoMiSDKInit>();
    }

    /// <summary>
    /// Each adapter gets its own GameObject named after its type. The default weight is 0, and in
    /// Weight mode the lowest weight is shown first (see LowestWeightShowsFirst).
    /// </summary>
    static AdsBase Ad(Type adapter, int weight = 0)
    {
        var ad = (AdsBase)new GameObject(adapter.Name).AddComponent(adapter);
        ad.Weight = weight;
        return ad;
    }

    static AdsConfigure Config(AdsType type, float interval, AdsShowType show, params AdsBase[] ads)
    {
        return new AdsConfigure { AdType = type, ShowInterval = interval, ShowType = show, ListAds = ads.ToList() };
    }

    /// <summary>
    /// The object is active, so AddComponent wakes the mediation before ListAdsConfig is assigned
    /// here. The list is still in place before the frames that Bundle runs.
    /// </summary>
    static AdsMediation Mediation(params AdsConfigure[] configs)
    {
        var mediation = new GameObject("AdsMediation").AddComponent<AdsMediation>();
        mediation.ListAdsConfig = configs.ToList();
        return mediation;
    }

    /// <summary>
    /// As the game joins them: a bundle over mediations. The first frame starts them, the next brings the loads.
    /// </summary>
    AdsMediationBundle Bundle(AdsShowType show, params AdsMediation[] mediations)
    {
        var bundle = new GameObject("AdsMediationBundle").AddComponent<AdsMediationBundle>();
        bundle.ShowType = show;
        bundle.IsLogOff = logOff;
        bundle.ListAdsMediation.AddRange(mediations);
        Engine.Frame();
        Engine.Frame();
        return bundle;
    }

    /// <summary>
    /// Any type other than Banner or Interstitial is treated as a rewarded video; FullScreen is
    /// never passed here.
    /// </summary>
    static bool Ready(IAdsApater ads, AdsType type)
    {
        return type == AdsType.Banner ? ads.IsBannerReady() : type == AdsType.Interstitial ? ads.IsInterstitialReady() : ads.IsRewardedVideoReady();
    }

    /// <summary>
    /// The callback writes the same "isReward kind amount" format as the one in
    /// BundleRequestsShowsAndReportsReadyForEachType, so the theories can compare their expected
    /// strings directly.
    /// </summary>
    bool Show(IAdsApater ads, AdsType type)
    {
        RewardedVideoCallback callback = (isReward, kind, amount) => rewards.Add(isReward + " " + kind + " " + amount);
        return type == AdsType.Banner ? ads.ShowBanner() : type == AdsType.Interstitial ? ads.ShowInterstitial() : ads.ShowRewardedVideo("Default", callback);
    }

    [Fact]
    public void BundleRequestsShowsAndReportsReadyForEachType()
    {
        AdsBase banner = Ad(typeof(AdmobBanner)), interstitial = Ad(typeof(AdmobInterstitial)), video = Ad(typeof(AdmobRewardedVideo));
        var bundle = Bundle(AdsShowType.Weight, Mediation(Config(AdsType.Banner, 0, AdsShowType.Weight, banner),
            Config(AdsType.Interstitial, 0, AdsShowType.Weight, interstitial), Config(AdsType.RewardedVideo, 0, AdsShowType.Weight, video)));
        Assert.True(bundle.IsBannerReady() && bundle.IsInterstitialReady() && bundle.IsRewardedVideoReady());
        Assert.Equal(new Vector2(320, 50), bundle.GetBannerAdsSize());

        bundle.ShowBanner();
        Assert.True(bundle.ShowInterstitial());
        Assert.True(bundle.ShowRewardedVideo("Default", (isReward, kind, amount) => rewards.Add(isReward + " " + kind + " " + amount)));
        Assert.True(bundle.IsBannerReady());
        Assert.False(bundle.IsInterstitialReady() || bundle.IsRewardedVideoReady());
        // The reward is checked only after a frame because the test expects the callback to arrive
        // one frame after the show, not during ShowRewardedVideo.
        Engine.Frame();
        Assert.Equal(new[] { "True coins 1" }, rewards);

        // Both requests are expected to load within a single frame.
        bundle.RequestInterstital();
        bundle.RequestRewardedVideo();
        Engine.Frame();
        Assert.True(bundle.IsInterstitialReady() && bundle.IsRewardedVideoReady());
    }

    [Fact]
    public void ShowIntervalHoldsAdsBackAfterStartAndAfterEachShow()
    {
        var bundle = Bundle(AdsShowType.Weight, Mediation(Config(AdsType.Interstitial, 30, AdsShowType.Weight, Ad(typeof(AdmobInterstitial)))));
        Assert.False(bundle.IsInterstitialReady());
        Engine.Run(30);
        Assert.True(bundle.ShowInterstitial());
        Engine.Run(29);
        Assert.False(bundle.IsInterstitialReady());
        Engine.Run(2);
        Assert.True(bundle.IsInterstitialReady());
    }

    [Fact]
    public void LowestWeightShowsFirst()
    {
        AdsBase heavy = Ad(typeof(AdmobInterstitial), 5), light = Ad(typeof(AdmobInterstitial), 1);
        var bundle = Bundle(AdsShowType.Weight, Mediation(Config(AdsType.Interstitial, 0, AdsShowType.Weight, heavy, light)));
        Assert.True(bundle.ShowInterstitial());
        Assert.True(heavy.IsAdReady());
        Assert.False(light.IsAdReady());
    }

    [Fact]
    public void TurnRotatesAcrossMediationsAndAcrossAdapters()
    {
        AdsBase a1 = Ad(typeof(AdmobInterstitial)), a2 = Ad(typeof(YoAdsInterstitial)), b1 = Ad(typeof(ChartboostInterstitial));
        AdsMediation a = Mediation(Config(AdsType.Interstitial, 0, AdsShowType.Turn, a1, a2)), b = Mediation(Config(AdsType.Interstitial, 0, AdsShowType.Turn, b1));
        b.Weight = 1;
        var bundle = Bundle(AdsShowType.Turn, a, b);
        var shown = new List<AdsBase>();
        for (int i = 0; i < 3; i++)
        {
            Assert.True(bundle.ShowInterstitial());
            // Picks the ad just shown as the only one that is not ready and not yet recorded. This
            // relies on no frame running between shows, so earlier shown ads stay not ready.
            shown.Add(new[] { a1, a2, b1 }.Single(ad => !ad.IsAdReady() && !shown.Contains(ad)));
        }
        Assert.Equal(new[] { a1, b1, a2 }, shown);
    }

    [Fact]
    public void ShutDownAdStopsAndRestartsEveryMediationAndLoggingOffLeavesThemOn()
    {
        // Set before Bundle so the bundle is built with IsLogOff on.
        logOff = true;
        var bundle = Bundle(AdsShowType.Weight, Mediation(Config(AdsType.Interstitial, 0, AdsShowType.Weight, Ad(typeof(AdmobInterstitial)))));
        Assert.True(bundle.IsInterstitialReady());
        // ShutDownAd(true) is expected to stop every mediation: nothing reports ready and a show
        // fails. ShutDownAd(false) brings them back so a show succeeds without any frame in
        // between.
        bundle.ShutDownAd(true);
        Assert.False(bundle.IsInterstitialReady());
        Assert.False(bundle.ShowInterstitial());
        bundle.ShutDownAd(false);
        Assert.True(bundle.ShowInterstitial());
    }

    /// <summary>
    /// Each adapter alone in a mediation: ready after its load, shown once, loaded again by the time it could
    /// next be shown; rewarded videos report what the viewer earned.
    /// </summary>
    [Theory]
    [InlineData(typeof(AdmobBanner), AdsType.Banner, null)]
    [InlineData(typeof(XiaoMiBanner), AdsType.Banner, null)]
    [InlineData(typeof(AlvaLorBanner), AdsType.Banner, null)]
    [InlineData(typeof(YoAdsBanner), AdsType.Banner, null)]
    [InlineData(typeof(AdmobInterstitial), AdsType.Interstitial, null)]
    [InlineData(typeof(ChartboostInterstitial), AdsType.Interstitial, null)]
    [InlineData(typeof(UnityAdsInterstitial), AdsType.Interstitial, null)]
    [InlineData(typeof(XiaoMiInterstitial), AdsType.Interstitial, null)]
    [InlineData(typeof(AlvaLorInterstitial), AdsType.Interstitial, null)]
    [InlineData(typeof(YoAdsInterstitial), AdsType.Interstitial, null)]
    [InlineData(typeof(AdmobRewardedVideo), AdsType.RewardedVideo, "True coins 1")]
    [InlineData(typeof(ChartboostRewardedVideo), AdsType.RewardedVideo, "True Default 1")]
    [InlineData(typeof(UnityAdsRewardedVideo), AdsType.RewardedVideo, "True Default 1")]
    [InlineData(typeof(XiaoMiRewardedVideo), AdsType.RewardedVideo, "True Default 1")]
    [InlineData(typeof(AlvaLorRewardedVideo), AdsType.RewardedVideo, "True Default 1")]
    public void AdapterLoadsShowsAndLoadsAgainOnItsNetwork(Type adapter, AdsType type, string reported)
    {
        // A single adapter with interval 0. Run(11) must cover its reload after the show. Banners
        // and interstitials pass null, so the joined rewards must be empty.
        var mediation = Mediation(Config(type, 0, AdsShowType.Weight, Ad(adapter)));
        Bundle(AdsShowType.Weight, mediation);
        Assert.True(Ready(mediation, type));
        Assert.True(Show(mediation, type));
        Engine.Run(11);
        Assert.True(Ready(mediation, type));
        Assert.Equal(reported ?? "", string.Join("|", rewards));
    }

    [Theory]
    [InlineData(typeof(AdmobInterstitial), AdsType.Interstitial, 10)]
    [InlineData(typeof(ChartboostInterstitial), AdsType.Interstitial, 0.5f)]
    [InlineData(typeof(XiaoMiInterstitial), AdsType.Interstitial, 10)]
    [InlineData(typeof(AlvaLorInterstitial), AdsType.Interstitial, 10)]
    [InlineData(typeof(YoAdsInterstitial), AdsType.Interstitial, 10)]
    [InlineData(typeof(AdmobRewardedVideo), AdsType.RewardedVideo, 10)]
    [InlineData(typeof(ChartboostRewardedVideo), AdsType.RewardedVideo, 0.5f)]
    [InlineData(typeof(XiaoMiRewardedVideo), AdsType.RewardedVideo, 10)]
    [InlineData(typeof(AlvaLorRewardedVideo), AdsType.RewardedVideo, 10)]
    public void FailedLoadIsRetriedAfterItsDelay(Type adapter, AdsType type, float delay)
    {
        // Loads fail only during Bundle's two frames, so the first load fails and the retry must
        // succeed.
        Device.FailLoads = true;
        var mediation = Mediation(Config(type, 0, AdsShowType.Weight, Ad(adapter)));
        Bundle(AdsShowType.Weight, mediation);
        Device.FailLoads = false;
        // The retry must not come before delay − 0.5 seconds and must come by delay + 0.5. Trace
        // for Chartboost with delay 0.5: Run(0) leaves it not ready, then Run(1) makes it ready.
        Engine.Run(delay - 0.5f);
        Assert.False(Ready(mediation, type));
        Engine.Run(1);
        Assert.True(Ready(mediation, type));
    }

    [Fact]
    public void ChartboostVideoReportsAWatchedViewOnceAndASkippedOneAsNotWatched()
    {
        var mediation = Mediation(Config(AdsType.RewardedVideo, 0, AdsShowType.Weight, Ad(typeof(ChartboostRewardedVideo))));
        Bundle(AdsShowType.Weight, mediation);
        // The first view completes within Run(1) and reports True. With SkipVideos the second
        // reports False. Exactly two entries means the watched view is reported only once.
        Assert.True(Show(mediation, AdsType.RewardedVideo));
        Engine.Run(1);
        Device.SkipVideos = true;
        Assert.True(Show(mediation, AdsType.RewardedVideo));
        Engine.Frame();
        Assert.Equal("True Default 1|False Default 1", string.Join("|", rewards));
    }

    [Fact]
    public void FailedBannerWaitsForTheNextRequest()
    {
        // The failed first load is not retried on its own: 20 seconds later the banner is still
        // not ready, and only RequestBanner loads it within one frame.
        Device.FailLoads = true;
        var bundle = Bundle(AdsShowType.Weight, Mediation(Config(AdsType.Banner, 0, AdsShowType.Weight, Ad(typeof(AdmobBanner)))));
        Device.FailLoads = false;
        Engine.Run(20);
        Assert.False(bundle.IsBannerReady());
        bundle.RequestBanner();
        Engine.Frame();
        Assert.True(bundle.IsBannerReady());
    }

    /// <summary>
    /// XiaoMiSDKInit opens the full-screen ads after 3 seconds and the mediation after 8.
    /// </summary>
    [Fact]
    public void XiaoMiSDKInitOpensFullScreenAdsThenTheMediation()
    {
        AdsMediation fullScreen = Mediation(Config(AdsType.FullScreen, 0, AdsShowType.Weight, Ad(typeof(XiaoMiFullScreen)), Ad(typeof(AlvaLorFullScreen))));
        AdsMediation mediation = Mediation(Config(AdsType.Banner, 0, AdsShowType.Weight, Ad(typeof(XiaoMiBanner))),
            Config(AdsType.Interstitial, 0, AdsShowType.Weight, Ad(typeof(XiaoMiInterstitial))), Config(AdsType.RewardedVideo, 0, AdsShowType.Weight, Ad(typeof(XiaoMiRewardedVideo))));
        // Both objects start inactive so that only XiaoMiSDKInit turns them on; they are handed to
        // it through its Instance.
        fullScreen.gameObject.SetActive(false);
        mediation.gameObject.SetActive(false);
        XiaoMiSDKInit.Instance.FullAds = fullScreen.gameObject;
        XiaoMiSDKInit.Instance.AdsMediation = mediation.gameObject;

        // Trace: at 2.9 seconds the full-screen ads are still off and at 3.1 they are on. At 7.9
        // the mediation is still off, and at 8.1 it reports all three types ready.
        Engine.Run(2.9f);
        Assert.False(fullScreen.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(fullScreen.gameObject.activeSelf);
        Engine.Run(4.8f);
        Assert.False(mediation.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(mediation.IsBannerReady() && mediation.IsInterstitialReady() && mediation.IsRewardedVideoReady());
    }
}
