using System;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Helper
{
    /// <summary>
    /// Copies of an asset record with some fields replaced; the record itself is immutable.
    /// </summary>
    public static class AssetDetailsExtensions
    {
        /// <summary>
        /// Same asset with the given job state and error message; a null error keeps the stored one.
        /// </summary>
        public static AssetDetails UpdateJobStates(this AssetDetails asset, string jobState, string errorMsg)
        {
            return new AssetDetails(asset.Id, asset.FontMd5, asset.FamilyId, asset.UserId, asset.RemoteState, asset.LocalState, asset.DownloadPath, asset.ActivationPath, asset.ServerModifiedAt, asset.LocalModifiedAt, asset.FontMetaData, asset.FamilyMetaData, asset.RetryCount, jobState, asset.FileName, errorMsg ?? asset.ErrorMsg, asset.Cursor);
        }

        /// <summary>
        /// Same asset with the given remote metadata and local modification time.
        /// </summary>
        public static AssetDetails UpdateMetaData(this AssetDetails asset, string fontMd5, string fileName, string familyId, FontMetaData fontMetaData, FamilyMetaData familyMetaData, DateTime updatedAt)
        {
            return new AssetDetails(asset.Id, fontMd5, familyId, asset.UserId, asset.RemoteState, asset.LocalState, asset.DownloadPath, asset.ActivationPath, asset.ServerModifiedAt, updatedAt, fontMetaData, familyMetaData, asset.RetryCount, asset.JobState, fileName, asset.ErrorMsg, asset.Cursor);
        }
    }
}
