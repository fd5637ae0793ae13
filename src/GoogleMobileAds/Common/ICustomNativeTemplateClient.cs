/*
 * Declares access to one custom native template ad: its template ID, its asset names, text and
 * image bytes looked up by key, and click and impression reporting.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    using GoogleMobileAds.Api;

    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
