/*
 * Two client contracts. The loader takes an AdRequest and reports either a failure or a loaded
 * custom native template ad through events. The template client reads an ad's id, asset names,
 * text and image bytes by key, and records clicks and impressions.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// Load AdRequest.
        void LoadAd(AdRequest request);
    }

    /// Interface for adapting to ICustomNativeTemplateClient.
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
