/*
 * Contract for a loaded custom native template ad: its template id, its asset names, text and
 * image bytes by key, and click and impression reporting.
 */
namespace GoogleMobileAds.Common {
    using System.Collections.Generic;

    public interface ICustomNativeTemplateClient {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
