/*
 * Declares read-only sync options, plus two checks that decide, per asset, whether metadata must
 * be fetched again or is valid.
 */
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sync.Model;
using Quanero.Database.Contracts.Models.Hls;

namespace Quanero.Sync.Interface
{
    public interface ISyncSetting
    {
        bool IsInstallAllowed { get; }
        int RetryCount { get; }
        string DownloadFolder { get; }
        bool EnableOsToDbConsistency { get; }
        bool EnableConflictResolution { get; }
        bool IsAssetMetaDataNeedsToBeReFetch(ProcessingAssetDetail assetDetail);
        bool IsMetaDataValid(AssetDetails assetDetails);
    }
}
