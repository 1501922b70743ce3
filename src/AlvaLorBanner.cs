using System;
using UnityEngine;
using CyteRex.Api;

[System.Serializable]
public class AlvaLorBanner : AdsBase
{
    [Header("Common")]
    [Header("Android")]
    [SerializeField]
    public string AndroidBannerID;

    [Header("IOS")]
    [SerializeField]
    public string IOSBannerID;

    private MzBannerView bannerView;

    [SerializeField]
    public MzBannerPosition adPosition = MzBannerPosition.ALIGN_PARENT_BOTTOM;

    private string BannerID = "unexpected_platform";




    public void Init()
    {
        this.isLoadedAd = false;
    }

    public override void Initialize()
    {
#if UNITY_ANDROID
        BannerID = AndroidBannerID;
#elif UNITY_IOS
        BannerID = IOSBannerID;
#endif
        base.Initialize();
        this.AdapterName = "AlvaLorBanner";

    }

    public override void Destroy()
    {
        if (bannerView != null)
        {
            bannerView.OnDestoryBannerView();
            bannerView = null;
        }
    }

    public override bool IsAdReady()
    {
        return isLoadedAd;
    }


    public override void RequestAd()
    {
        if(bannerView == null)
        {
            bannerView = new MzBannerView(BannerID, adPosition);
            bannerView.OnAdShow += OnAdLoaded;
            bannerView.OnAdError += OnAdFailedToLoad;
        }
    }

    public override void HideAd()
    {
        if (bannerView != null)
        {
            bannerView.HideBannerView();
        }
    }

    public override void ShowAd()
    {
        if (bannerView != null)
        {
            bannerView.ShowBannerView();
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

    public void OnAdFailedToLoad(object sender, MzAdFailedToLoadEventArgs args)
    {
        this.isLoadingAd = false;
        AdsLog.Log(AdapterName + " OnAdFailedToLoad:" + args.Message);
    }

    #endregion
}
