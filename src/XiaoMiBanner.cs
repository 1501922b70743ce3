using System;
using UnityEngine;
using PrileNex.Api;

[System.Serializable]
public class XiaoMiBanner : AdsBase
{
    [Header("Common")]
    [Header("Android")]
    [SerializeField]
    public string AndroidBannerID;

    [Header("IOS")]
    [SerializeField]
    public string IOSBannerID;

    private MIBannerView bannerView;

    [SerializeField]
    public AdsBannerPosition adPosition = AdsBannerPosition.ALIGN_PARENT_BOTTOM;

    private string BannerID = "unexpected_platform";




    public void Init()
    {
        this.isLoadedAd = false;
    }

    public override void Initialize()
    {
        XiaoMiSDKInit.Instance.InitSDK();
#if UNITY_ANDROID
        BannerID = AndroidBannerID;
#elif UNITY_IOS
        BannerID = IOSBannerID;
#endif
        base.Initialize();
        this.AdapterName = "XiaoMiBanner";
        bannerView = new MIBannerView();
        bannerView.OnAdLoaded += OnAdLoaded;
        bannerView.OnAdFailed += OnAdFailedToLoad;
        RequestAd();
        ShowAd();
    }

    public override void Destroy()
    {

        if (bannerView != null)
            bannerView = null;
    }

    public override bool IsAdReady()
    {
        return isLoadedAd && isInitialize;
    }


    public override void RequestAd()
    {
        if (bannerView != null)
        {
            bannerView.RequestBanner((int)adPosition);
        }
    }

    public override void HideAd()
    {
        if (!isInitialize)
            return;
        if (bannerView != null)
        {
            bannerView.HideBanner();
        }
    }

    public override void ShowAd()
    {
        if (!isInitialize)
            return;
        if (bannerView != null)
        {
            bannerView.ShowBanner(BannerID);
        }
    }

    private void RetryQuest()
    {
        isLoadingAd = false;
        CancelInvoke("RequestAd");
        Invoke("RequestAd", 15f);
    }

    #region Banner Delegate methods
    
    public void OnAdLoaded(object sender, EventArgs args)
    {
        isLoadedAd = true;
        this.isLoadingAd = false;
        AdsLog.Log(AdapterName + " OnAdLoaded:" + args.ToString());
    }

    public void OnAdFailedToLoad(object sender, EventArgs args)
    {
        this.isLoadingAd = false;
        AdsLog.Log(AdapterName + " OnAdFailedToLoad:" + args.ToString());
    }

    #endregion
}
