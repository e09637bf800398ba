using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This interface provides access to the properties of a custom native template ad.
    internal interface ICustomNativeTemplateClient
    {
        // Returns the unique ad type Id of the native template ad.
        string GetTemplateId();

        // Returns an image associated with the asset name in a byte array.
        byte[] GetImageByteArray(string key);

        // Returns a collection of asset names associated with assets in the native template ad.
        List<string> GetAvailableAssetNames();

        // Returns the text associated with the asset name.
        string GetText(string key);

        // Perform a click on the native template ad asset.
        void PerformClick(string assetName);

        // Record an impression for the native template ad.
        void RecordImpression();
    }
}
