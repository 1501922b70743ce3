/*
 * Initializes the ads SDK from an app id, key, token and debug flag.
 */
using UnityEngine;

namespace PrileNex.Common
{
    public interface IMiAdsManager
    {
        /// <summary>
        /// 登入認證
        /// </summary>
        void InitAds(string APP_ID, string APP_KEY, string APP_TOKEN, bool debug);
    }
}
