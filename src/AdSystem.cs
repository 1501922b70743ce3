/*
 * Defines the ad formats, two ways to choose among ad sources (by weight or in turn), a callback
 * shape for rewarded videos and the adapter contract each ad source fills. Every request, show,
 * hide and readiness method takes a location string that defaults to "Default", and the show
 * methods report a bool.
 */
using DG.Tweening;
using GoogleMobileAds.Api;
using Omen;
using UnityEngine;
using UnityEngine.UI;


// 广告类型
public enum AdsType
{
    Banner,         // 横幅
    Interstitial,   // 插屏
    RewardedVideo,  // 视频
    FullScreen,     // 全屏(web)
}

// 展示类型
public enum AdsShowType
{
    Weight, // 权重
    Turn,   // 轮流
}


/// <summary>
/// GameSystem.OnRewardedVideoFinished has this shape and acts only when isReward is true.
/// </summary>
public delegate void RewardedVideoCallback(bool isReward, string type, float amount);

// 设备回调
public delegate void DeviceListenerEvent();

// 广告协议
public interface IAdsApater
{
    bool IsInitialize();
    void Initialize();

    void RequestBanner(string location = "Default");
    void RequestInterstital(string location = "Default");
    void RequestRewardedVideo(string location = "Default");

    void HideBanner(string location = "Default");
    bool ShowBanner(string location = "Default");
    bool ShowInterstitial(string location = "Default");
    bool ShowRewardedVideo(string location = "Default", RewardedVideoCallback rewardCallback = null);

    bool IsBannerReady(string location = "Default");
    bool IsInterstitialReady(string location = "Default");
    bool IsRewardedVideoReady(string location = "Default");
}
