/*
 * Wraps the SDK's shared rewarded video object for the mediation layer. Each RequestAd detaches
 * from and reattaches to RewardBasedVideoAd.Instance, resets the stored reward and loads with the
 * configured ID. OnAdReward records the reward. OnAdClose reports it through videoCallBack, which
 * AdsMediation sets just before showing, and then schedules a reload ten seconds later.
 */
using UnityEngine;

using GoogleMobileAds.Api;

[System.Serializable]
public class AdmobRewardedVideo : AdsBase {

    [Header("Android")]
    public string AndroidRewardedVideoID;

    [Header("IOS")]
    public string IORewardedVideoID;

    private RewardBasedVideoAd rewardBasedVideo;
    private string RewardedVideoID = "unexpected_platform";

    /// <summary>
    /// An Amount of -1 means no reward this round; RequestAd resets it before each load.
    /// </summary>
    private Reward curReward = new Reward();

    public override void Initialize()
    {
        this.RewardedVideoID = this.AndroidRewardedVideoID;
        base.Initialize();
        AdapterName = "Admob RewardedVideo";
    }
    public override void Destroy()
    {
        if (rewardBasedVideo != null)
        {
            // Only the handlers and this reference are dropped; the SDK object behind Instance is
            // not destroyed here.
            rewardBasedVideo.OnAdLoaded -= this.OnAdLoaded;
            rewardBasedVideo.OnAdFailedToLoad -= this.OnAdFailedToLoad;
            rewardBasedVideo.OnAdClosed -= this.OnAdClose;
            rewardBasedVideo.OnAdRewarded -= this.OnAdReward;
            rewardBasedVideo = null;
        }
    }
    public override void RequestAd()
    {
        if (isLoadingAd)
        {
            return;
        }
        isLoadingAd = true;
        isLoadedAd = false;
        curReward.Amount = -1;

        // Instance returns the same shared object each time, so detaching first keeps each handler
        // attached once and stops callbacks from firing twice.
        if (rewardBasedVideo != null)
        {
            Destroy();
        }
        
        if (rewardBasedVideo == null)
        {
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            rewardBasedVideo.OnAdLoaded += this.OnAdLoaded;
            rewardBasedVideo.OnAdFailedToLoad += this.OnAdFailedToLoad;
            rewardBasedVideo.OnAdClosed += this.OnAdClose;
            rewardBasedVideo.OnAdRewarded += this.OnAdReward;
        }

        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, RewardedVideoID);
    }
    public override void ShowAd()
    {
        if(IsAdReady())
        {
            Debug.Log("Show Admob rewarded");
            rewardBasedVideo.Show();
        }
    }
    public override bool IsAdReady()
    {
        return rewardBasedVideo != null && true == rewardBasedVideo.IsLoaded();
    }

    private void RetryQuest()
    {
        isLoadingAd = false;
        CancelInvoke("RequestAd");
        Invoke("RequestAd", 10f);
    }
    public void OnAdLoaded(object sender, System.EventArgs args)
    {
        isLoadedAd = true;
        isLoadingAd = false;
        AdsLog.Log("AdmobRewardedVideo OnAdLoaded:" + args.ToString());
    }

    public void OnAdFailedToLoad(object sender, System.EventArgs args)
    {
        RetryQuest();
    }

    public void OnAdClose(object sender, System.EventArgs args)
    {
        if(videoCallBack != null)
        {
            // Success is reported only if OnAdReward ran before the close. A 10-coin reward gives
            // (true, type, 10); a video closed early gives false with an amount of -1.
            videoCallBack(curReward.Amount > 0, curReward.Type, (float)curReward.Amount);
        }
        RetryQuest();
        AdsLog.Log("AdmobRewardedVideo OnAdClose:" + args.ToString());
    }

    public void OnAdReward(object sender, Reward args)
    {
        curReward.Type = args.Type;
        curReward.Amount = args.Amount;
        AdsLog.Log("AdmobRewardedVideo OnAdReward:" + args.ToString());
    }
}
