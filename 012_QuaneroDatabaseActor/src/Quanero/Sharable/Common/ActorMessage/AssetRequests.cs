using System.Collections.Generic;
using System.Collections.Immutable;
using Quanero.Sharable.Common.Enums.Database;

#pragma warning disable CS1591

namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset
{
    /// <summary>
    /// One asset's new state; a null field keeps the stored value.
    /// </summary>
    public record UpdateAssetData(string Id, ASSET_LOCAL_STATE? LocalState, ASSET_REMOTE_STATE? RemoteState, ASSET_JOB_STATE? JobState,
        string DownloadPath, string ActivationPath, string ErrorMessage, int? RetryCount)
    {
        public string FontId => Id;
    }

    /// <summary>
    /// New remote metadata of one asset; empty strings keep the stored value.
    /// </summary>
    public record UpdateAssetMetaData(string Id, string FontMd5, string FileName, string FamilyId, FontMetaData FontMetaData, FamilyMetaData FamilyMetaData);

    public class UpsertAssetsDetails
    {
        public UpsertAssetsDetails(IList<AssetDetails> assetList)
        {
            AssetList = assetList;
        }

        public IList<AssetDetails> AssetList { get; }
    }

    public class UpdateAssetsStateData
    {
        public UpdateAssetsStateData(IEnumerable<UpdateAssetData> assets)
        {
            Assets = assets.ToImmutableList();
        }

        public IImmutableList<UpdateAssetData> Assets { get; }
    }

    /// <summary>
    /// Like UpdateAssetsStateData, but only assets whose job is already processed are updated.
    /// </summary>
    public class UpdateProcessedAssetsStateData
    {
        public UpdateProcessedAssetsStateData(IEnumerable<UpdateAssetData> assets)
        {
            Assets = assets.ToImmutableList();
        }

        public IImmutableList<UpdateAssetData> Assets { get; }
    }

    public class UpdateAssetRemoteMetaData
    {
        public UpdateAssetRemoteMetaData(IEnumerable<UpdateAssetMetaData> assets)
        {
            Assets = assets.ToImmutableList();
        }

        public IImmutableList<UpdateAssetMetaData> Assets { get; }
    }

    public class ResetFailedFontsJobState
    {
        public ResetFailedFontsJobState(int retryCount)
        {
            RetryCount = retryCount;
        }

        public int RetryCount { get; }
    }

    /// <summary>
    /// Asks for one page of processed assets after the cursor.
    /// </summary>
    public class RequestProcessedAssets
    {
        public RequestProcessedAssets(int cursor, int pageSize)
        {
            Cursor = cursor;
            PageSize = pageSize;
        }

        public int Cursor { get; }
        public int PageSize { get; }
    }

    public class RequestImportedFonts
    {
    }

    public class GetSyncedAssetIds
    {
    }

    public class GetActiveAssetIds
    {
    }

    /// <summary>
    /// Picks up to TotalRecord assets to process for the user; with UpdateJobState they are
    /// marked as processing in the same step.
    /// </summary>
    public class GetRecordForProcessing
    {
        public GetRecordForProcessing(int totalRecord, bool updateJobState, string globalUserId)
        {
            TotalRecord = totalRecord;
            UpdateJobState = updateJobState;
            GlobalUserId = globalUserId;
        }

        public int TotalRecord { get; }
        public bool UpdateJobState { get; }
        public string GlobalUserId { get; }
    }

    /// <summary>
    /// Picks up to TotalRecord errored assets that have fewer than MaxRetryCount retries.
    /// </summary>
    public class GetErrorRecordForProcessing
    {
        public GetErrorRecordForProcessing(int totalRecord, bool updateJobState, string globalUserId, int maxRetryCount)
        {
            TotalRecord = totalRecord;
            UpdateJobState = updateJobState;
            GlobalUserId = globalUserId;
            MaxRetryCount = maxRetryCount;
        }

        public int TotalRecord { get; }
        public bool UpdateJobState { get; }
        public string GlobalUserId { get; }
        public int MaxRetryCount { get; }
    }

    public class FindLatestModifiedAssetAtServer
    {
        public FindLatestModifiedAssetAtServer(string globalUserId)
        {
            GlobalUserId = globalUserId;
        }

        public string GlobalUserId { get; }
    }

    public class FindAssetsWithGivenIds
    {
        public FindAssetsWithGivenIds(IEnumerable<string> fontIds)
        {
            FontIds = fontIds;
        }

        public IEnumerable<string> FontIds { get; }
    }

    /// <summary>
    /// One page of the user's listable assets (bad assets and assets without metadata left out).
    /// </summary>
    public class FindAssetList
    {
        public FindAssetList(int pageSize, int pageNo, string globalUserId)
        {
            PageSize = pageSize;
            PageNo = pageNo;
            GlobalUserId = globalUserId;
        }

        public int PageSize { get; }
        public int PageNo { get; }
        public string GlobalUserId { get; }
    }

    /// <summary>
    /// One page of all the user's assets.
    /// </summary>
    public class FindAllAssetList
    {
        public FindAllAssetList(int pageSize, int pageNo, string globalUserId)
        {
            PageSize = pageSize;
            PageNo = pageNo;
            GlobalUserId = globalUserId;
        }

        public int PageSize { get; }
        public int PageNo { get; }
        public string GlobalUserId { get; }
    }

    public class FindActivatedFontsWithDuplicatePsNames
    {
    }

    public class FindActivatedAssetsByPsNames
    {
        public FindActivatedAssetsByPsNames(IEnumerable<string> psNames)
        {
            PsNames = psNames;
        }

        public IEnumerable<string> PsNames { get; }
    }

    public class DeleteAllAssetRequest
    {
    }

    public class CorrectJobStateRequest
    {
    }
}
