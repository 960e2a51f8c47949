/*
 * Client contracts for loading custom native ads. LoadAd takes an AdRequest and returns nothing,
 * so its outcome is reported through the OnAdFailedToLoad or OnCustomNativeTemplateAdLoaded event,
 * and a handler should be attached before the call. The template client returns text and image
 * bytes by asset key, lists the asset names, and reports clicks and impressions.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }

    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        void LoadAd(AdRequest request);
    }
}
