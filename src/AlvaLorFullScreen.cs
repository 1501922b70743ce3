using System;
using UnityEngine;
using CyteRex.Api;
[System.Serializable]
public class AlvaLorFullScreen : AdsBase
{
    [Header("Android")]
    public string AndroidAdsID;
    [Header("IOS")]
    public string IOSAdsID;

    private MzFullScreenAd fullScreenAd;

    private string FullScreenAdsId = "unexpected_platform";


    public override void Initialize()
    {
#if UNITY_ANDROID
        FullScreenAdsId = AndroidAdsID;
#elif UNITY_IOS
        FullScreenAdsId = IOSAdsID;
#endif
        fullScreenAd = new MzFullScreenAd(FullScreenAdsId);

    }
}
