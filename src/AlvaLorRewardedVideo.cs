using System;
using UnityEngine;
using CyteRex.Api;
[System.Serializable]
public class AlvaLorRewardedVideo : AdsBase
{
    [Header("Android")]
    public string AndroidAdsID;
    [Header("IOS")]
    public string IOSAdsID;

    private MzRewardedVideo rewardedVideo;

    private string RewardedVideoAdsId = "unexpected_platform";

    public override void Initialize()
    {
#if UNITY_ANDROID
        RewardedVideoAdsId = AndroidAdsID;
#elif UNITY_IOS
        RewardedVideoAdsId = IOSAdsID;
#endif
        rewardedVideo = new MzRewardedVideo(RewardedVideoAdsId);
        base.Initialize();
        this.AdapterName = "MeZuRewardedVideo";
        rewardedVideo.OnAdClose += (object sender, EventArgs args) =>
        {
            rewardedVideo.LoadAd();
        };
        rewardedVideo.OnAdLoadFailed += (object sender, MzAdFailedToLoadEventArgs args) =>
        {
            if (videoCallBack != null)
            {
                videoCallBack(false, "Default", 1);
            }
            Invoke("requestRewardedVideo", 10f);
        };
        rewardedVideo.OnAdPlayFailed += (object sender, MzAdFailedToLoadEventArgs args) =>
        {
            if (videoCallBack != null)
            {
                videoCallBack(false, "Default", 1);
            }
            Invoke("requestRewardedVideo", 10f);
        };
        rewardedVideo.OnAdPlayComplete += (object sender, EventArgs args) =>
        {
            if (videoCallBack != null)
            {
                videoCallBack(true, "Default", 1);
            }
            Debug.Log("rewardedVideo play complete!");
        };
      
    }
    void requestRewardedVideo()
    {
        rewardedVideo.LoadAd();
    }

    public override void ShowAd()
    {
        if (!IsAdReady())
            return;

        rewardedVideo.ShowRewardedVideo();
    }

    public override bool IsAdReady()
    {
        return rewardedVideo.IsLoaded();
    }
}
