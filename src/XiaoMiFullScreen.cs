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
#elif UNITY_IOS
        FullScreenAdsId = IOSAdsID;
#endif
        fullScreenAd = new MISplashAd();
        fullScreenAd.InitSplashAd(FullScreenAdsId);

    }
}
