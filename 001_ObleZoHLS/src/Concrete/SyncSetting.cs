using Quanero.Database.Contracts.Models.Hls;
using Quanero.Sync.Interface;
using Quanero.Sync.Model;

namespace ObleZo.HLS.Concrete
{
    /// <summary>
    /// How this service syncs: fonts are installed (activated through FontIO) rather than copied to
    /// download folders, failed fonts are retried, and the OS font state is reconciled with the
    /// database and conflicting fonts resolved. Metadata is fetched again when what is stored
    /// cannot locate or name the font.
    /// </summary>
    public class SyncSetting : ISyncSetting
    {
        public bool IsInstallAllowed => true;
        public int RetryCount => 3;
        public string DownloadFolder => string.Empty;
        public bool EnableOsToDbConsistency => true;
        public bool EnableConflictResolution => true;

        public bool IsAssetMetaDataNeedsToBeReFetch(ProcessingAssetDetail assetDetail) =>
            string.IsNullOrEmpty(assetDetail.DownloadUrl) || string.IsNullOrEmpty(assetDetail.PostScriptName) || string.IsNullOrEmpty(assetDetail.FileName);

        public bool IsMetaDataValid(AssetDetails assetDetails) =>
            assetDetails?.FontMetaData != null && assetDetails.FamilyMetaData != null && !string.IsNullOrEmpty(assetDetails.FontMetaData.FontUrl);
    }
}
