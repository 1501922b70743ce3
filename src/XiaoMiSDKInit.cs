using UnityEngine;
using PrileNex.Api;
public class XiaoMiSDKInit : MonoBehaviour
{


    public GameObject FullAds;
    public GameObject AdsMediation;


    static XiaoMiSDKInit instance;

    public static XiaoMiSDKInit Instance
    {
        get
        {
           return instance;
        }
    }
    public float InitFullAdDelayTime = 3.0f;

    public float InitDelayTime = 8.0f;

    public bool IsDebug = true;

    public void InitSDK()
    {
        if (IsInited)
            return;
#if UNITY_ANDROID
        PrileNex.Api.MiAdsManager manager = new PrileNex.Api.MiAdsManager();
        manager.InitAds(APP_ID, APP_KEY, APP_TOKEN, IsDebug);
        IsInited = true;
#endif
    }

    public static bool IsInited = false;
    public string APP_ID = "YOUR_APP_ID";
    public string APP_KEY = "fake_app_key";
    public string APP_TOKEN = "fake_app_token";

    void Awake()
    {
        instance = this;
    }

    void Start()
    {

        InitSDK();
        Invoke("DelayInitFullAds", InitFullAdDelayTime);
        Invoke("DelayInitCallback", InitDelayTime);


    }

    void DelayInitFullAds()
    {
        if (FullAds)
        {
            FullAds.SetActive(true);
        }
    }

    void DelayInitCallback()
    {
        if (AdsMediation)
        {
            AdsMediation.SetActive(true);
        }
    }
}
