using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Describes the client interface for interacting with platform specific native custom template ads.
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Valid keys come from GetAvailableAssetNames; images come back as raw bytes.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
