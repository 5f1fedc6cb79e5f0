/*
 * Immutable record of a font asset that pairs remote-facing data (hash, family, remote state,
 * metadata, cursor) with local data (local state, paths, retry count, job state, error text).
 * UpdateRemoteData merges an incoming copy into the current instance and returns a new object.
 * Identity, remote state, timestamps and cursor come from the incoming copy. Local fields come
 * from the current instance. Empty text fields in the incoming copy fall back to the current
 * values, so a sparse incoming record does not blank them.
 */
using System;

namespace Quanero.Database.Contracts.Models.Hls
{
    public class AssetDetails
    {
        public AssetDetails(string id, string fontMd5, string familyId, string userId, string remoteState, string localState, string downloadPath, string activationPath, DateTime? serverModifiedAt, DateTime localModifiedAt, FontMetaData fontMetaData, FamilyMetaData familyMetaData, int retryCount, string jobState, string fileName, string errorMsg, int cursor)
        {
            Id = id;
            FontMd5 = fontMd5;
            // ToString on a string returns the same value, but it throws NullReferenceException
            // when remoteState or localState is null, so both must be non-null.
            RemoteState = remoteState.ToString();
            LocalState = localState.ToString();
            JobState = jobState;
            DownloadPath = downloadPath;
            FileName = fileName;
            ActivationPath = activationPath;
            ServerModifiedAt = serverModifiedAt;
            UserId = userId;
            RetryCount = retryCount;
            FamilyId = familyId;
            FontMetaData = fontMetaData;
            FamilyMetaData = familyMetaData;
            LocalModifiedAt = localModifiedAt;
            ErrorMsg = errorMsg;
            Cursor = cursor;
        }
        public string Id { get; }
        public string FontMd5 { get; }
        public string RemoteState { get; }
        public string LocalState { get; }
        public string JobState { get; }
        public string DownloadPath { get; }
        public string FileName { get; }
        public string ActivationPath { get; }
        public DateTime? ServerModifiedAt { get; }
        public string UserId { get; }
        public int RetryCount { get; }
        public string FamilyId { get; }
        public FontMetaData FontMetaData { get; }
        public FamilyMetaData FamilyMetaData { get; }
        public DateTime LocalModifiedAt { get; }
        public string ErrorMsg { get; }
        public int Cursor { get; }

        /// <summary>
        /// The argument is the incoming copy and this instance is the existing one. Neither is
        /// changed; the result is a new AssetDetails.
        /// </summary>
        public AssetDetails UpdateRemoteData(AssetDetails assetDetails)
        {
            return GetUpdatedAssetDetailWithChangeMetaData(assetDetails, this);
        }

        private static AssetDetails GetUpdatedAssetDetailWithChangeMetaData(AssetDetails newAsset, AssetDetails oldAsset)
        {
            // Null or empty FontMd5, FamilyId and FileName in the incoming copy fall back to the
            // existing values. For example, an incoming FontMd5 of "" with an existing "abc" keeps
            // "abc".
            var md5 = string.IsNullOrEmpty(newAsset.FontMd5) ? oldAsset.FontMd5 : newAsset.FontMd5;
            var familyId = string.IsNullOrEmpty(newAsset.FamilyId) ? oldAsset.FamilyId : newAsset.FamilyId;
            var fileName = string.IsNullOrEmpty(newAsset.FileName) ? oldAsset.FileName : newAsset.FileName;
            // Both helpers dereference the metadata objects, so the incoming and existing copies
            // both need non-null FontMetaData and FamilyMetaData.
            var fontMetaData = GetUpdatedFontMetaData(newAsset.FontMetaData, oldAsset.FontMetaData);
            var familyMetaData = GetUpdatedFamilyMetaData(newAsset.FamilyMetaData, oldAsset.FamilyMetaData);
            // Id, UserId, RemoteState, ServerModifiedAt, LocalModifiedAt and Cursor always come
            // from the incoming copy, even when null or empty. LocalState, DownloadPath,
            // ActivationPath, RetryCount, JobState and ErrorMsg always come from the existing one.
            var updatedAsset = new AssetDetails(newAsset.Id, md5, familyId, newAsset.UserId, newAsset.RemoteState, oldAsset.LocalState, oldAsset.DownloadPath, oldAsset.ActivationPath, newAsset.ServerModifiedAt, newAsset.LocalModifiedAt, fontMetaData, familyMetaData, oldAsset.RetryCount, oldAsset.JobState, fileName, oldAsset.ErrorMsg, newAsset.Cursor);
            return updatedAsset;
        }

        /// <summary>
        /// Each family field falls back to the existing value only when the incoming value is null
        /// or empty; whitespace-only text still replaces it.
        /// </summary>
        private static FamilyMetaData GetUpdatedFamilyMetaData(FamilyMetaData newData, FamilyMetaData oldData)
        {
            var familyName = string.IsNullOrEmpty(newData.FamilyName) ? oldData.FamilyName : newData.FamilyName;
            var foundryName = string.IsNullOrEmpty(newData.FoundryName) ? oldData.FoundryName : newData.FoundryName;
            var familyUrl = string.IsNullOrEmpty(newData.FamilyUrl) ? oldData.FamilyUrl : newData.FamilyUrl;
            return new FamilyMetaData(familyName, foundryName, familyUrl);
        }

        private static FontMetaData GetUpdatedFontMetaData(FontMetaData newData, FontMetaData oldData)
        {
            var fontName = string.IsNullOrEmpty(newData.FontName) ? oldData.FontName : newData.FontName;
            var fontUrl = string.IsNullOrEmpty(newData.FontUrl) ? oldData.FontUrl : newData.FontUrl;
            var fontPsName = string.IsNullOrEmpty(newData.FontPsName) ? oldData.FontPsName : newData.FontPsName;
            var fontFormat = string.IsNullOrEmpty(newData.FontFormat) ? oldData.FontFormat : newData.FontFormat;
            var sortKey = string.IsNullOrEmpty(newData.SortKey) ? oldData.SortKey : newData.SortKey;

            // Only the five text fields above fall back. Languages, both flags, Categories,
            // Classification and VisualProperties come from the incoming copy as they are, so a
            // null incoming Languages replaces the existing list. Categories goes through the
            // constructor, which turns null into an empty list.
            return new FontMetaData(
                fontName,
                fontUrl,
                fontPsName,
                fontFormat,
                sortKey,
                newData.Languages,
                newData.IsPrivateFont,
                newData.IsCustomFont,
                newData.Categories,
                newData.Classification,
                newData.VisualProperties);
        }
    }
}
