using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This interface is required to clean up unmanaged CustomNativeTemplateAd resources.
    // This interface is also used to abstract the unmanaged CustomNativeTemplateAd
    // from the platform-independent CustomNativeTemplateAd.
    public interface ICustomNativeTemplateClient
    {
        // Gets the unique template ID for the ad.
        string GetTemplateId();

        // Gets the images for the ad as a byte array.
        byte[] GetImageByteArray(string key);

        // Gets the unique set of available asset names for the ad.
        List<string> GetAvailableAssetNames();

        // Gets the string corresponding to the given key from the ad.
        string GetText(string key);

        // Starts the recording of a click respective to an asset name.
        void PerformClick(string assetName);

        // Starts recording impression for the ad.
        void RecordImpression();
    }
}
