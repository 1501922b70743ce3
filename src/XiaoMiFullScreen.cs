using UnityEngine;
using PrileNex.Api;
public class XiaoMiFullScreen : AdsBase
{
    [Header("Android")]
    public string AndroidAdsID;
    [Header("IOS")]
    public string IOSAdsID;

    private MISplashAd fullScreenAd;

    private string FullScreenAdsId = "unexpected_platform";


    public override void Initialize()
    {
        XiaoMiSDKInit.Instance.InitSDK();
#if UNITY_ANDROID
        FullScreenAdsId = AndroidAdsID;
#endif
        fullScreenAd = new MISplashAd();
        fullScreenAd.InitSplashAd(FullScreenAdsId);

    }
}
