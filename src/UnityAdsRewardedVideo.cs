using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAdsRewardedVideo : AdsBase
{
    [Header("Android")]
    public string AndroidAdsID;
    [Header("IOS")]
    public string IOSAdsID;

    string UnityAdsId = "unexpected_platform";

    public override void Initialize()
    {
#if UNITY_ANDROID
        UnityAdsId = AndroidAdsID;
#elif UNITY_IOS
        UnityAdsId = IOSAdsID;
#endif
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(UnityAdsId);

        }

        base.Initialize();
        this.AdapterName = "UnityAdsRewardedVideo";

    }

    public override void Destroy()
    {
    }

    public override void RequestAd()
    {
    }

    public override void ShowAd()
    {

        if (!IsAdReady())
            return;

        ShowOptions op = new ShowOptions();

        op.resultCallback = HandleShowResult;
        //显示激励式视频广告
        Advertisement.Show("rewardedVideo", op);

    }

    public override bool IsAdReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }


    void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        if (result == UnityEngine.Advertisements.ShowResult.Finished)
        {
            AdsLog.Log("Video completed - Offer a reward to the player");

            //给予玩家奖励
            if (videoCallBack != null)
            {
                videoCallBack(true, AdsLocation, 1);
            }

        }
        else if (result == UnityEngine.Advertisements.ShowResult.Skipped)
        {
            AdsLog.LogWarning("Video was skipped - Do NOT reward the player");
            if (videoCallBack != null)
            {
                videoCallBack(false, AdsLocation, 1);
            }
        }
        else if (result == UnityEngine.Advertisements.ShowResult.Failed)
        {
            AdsLog.LogError(
                "Video failed to show");
            if (videoCallBack != null)
            {
                videoCallBack(false, AdsLocation, 1);
            }

        }
    }
}
