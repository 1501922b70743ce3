/*
 * Creates the Java ads manager with the current Unity activity and forwards InitAds to it with the
 * app credentials and the debug flag. Unlike the other ad clients, it is not a proxy and receives
 * no callbacks.
 */
using UnityEngine;

namespace PrileNex.Android
{
    public class MiAdsManagerClient : Common.IMiAdsManager
    {
        private AndroidJavaObject Manager;

        public MiAdsManagerClient()
        {
            AndroidJavaClass playerClass = new AndroidJavaClass(MiUtils.UnityActivityClassName);
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            Manager = new AndroidJavaObject (MiUtils.MiAdsManagerClassName, activity);
        }

        public void InitAds(string APP_ID, string APP_KEY, string APP_TOKEN, bool debug)
        {
            Manager.Call ("InitAds", APP_ID, APP_KEY, APP_TOKEN, debug);
        }
    }
}
