using Quanero.Database.Contracts.Models.Hls;

namespace Quanero.Sharable.Common.DataModal.Database
{
    /// <summary>
    /// Checks and copies the sync worker makes of the asset records the server sends.
    /// </summary>
    public static class AssetDetailsSyncExtensions
    {
        /// <summary>
        /// A record can be stored only when it names its asset.
        /// </summary>
        public static bool IsValid(this AssetDetails asset) => !string.IsNullOrWhiteSpace(asset.Id);

        /// <summary>
        /// A copy of the record that belongs to the given user.
        /// </summary>
        public static AssetDetails DeepCopy(this AssetDetails asset, string userId)
        {
            return new AssetDetails(asset.Id, asset.FontMd5, asset.FamilyId, userId, asset.RemoteState, asset.LocalState,
                asset.DownloadPath, asset.ActivationPath, asset.ServerModifiedAt, asset.LocalModifiedAt,
                asset.FontMetaData, asset.FamilyMetaData, asset.RetryCount, asset.JobState, asset.FileName,
                asset.ErrorMsg, asset.Cursor);
        }
    }
}
