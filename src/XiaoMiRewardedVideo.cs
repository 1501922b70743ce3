using System;
using UnityEngine;
using PrileNex.Api;
public class XiaoMiRewardedVideo : AdsBase
{
    [Header("Android")]
    public string AndroidAdsID;
    [Header("IOS")]
    public string IOSAdsID;

    private MiVideoView rewardedVideo;

    private string RewardedVideoAdsId = "unexpected_platform";

    public override void Initialize()
    {
        XiaoMiSDKInit.Instance.InitSDK();
#if UNITY_ANDROID
        RewardedVideoAdsId = AndroidAdsID;
#elif UNITY_IOS
        RewardedVideoAdsId = IOSAdsID;
#endif
        rewardedVideo = new MiVideoView();
        rewardedVideo.InitVideo( RewardedVideoAdsId );
        base.Initialize();
        this.AdapterName = "XiaoMiRewardedVideo";
        rewardedVideo.OnVideoComplete += (object sender, EventArgs args) =>
        {
            if (videoCallBack != null)
            {
                videoCallBack(true, "Default", 1);
            }
            rewardedVideo.RequestVideo();

        };
        rewardedVideo.OnAdFailed += (object sender, EventArgs args) =>
         {
             if (videoCallBack != null)
             {
                 videoCallBack(false, "Default", 1);
             }
             Invoke("requestRewardedVideo", 10f);
         };
      
    }
    void requestRewardedVideo()
    {
        if (!isInitialize)
            return;
        rewardedVideo.RequestVideo();
    }

    public override void ShowAd()
    {
        if (!isInitialize)
            return;

        if (!IsAdReady())
            return;

        rewardedVideo.ShowVideo();
    }

    public override bool IsAdReady()
    {
        if (!isInitialize)
            return false;
        return rewardedVideo.IsVideoReady();
    }
}
