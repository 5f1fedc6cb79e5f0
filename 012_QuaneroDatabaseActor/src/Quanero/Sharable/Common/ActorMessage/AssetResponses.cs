using System;
using System.Collections.Generic;
using System.Collections.Immutable;

#pragma warning disable CS1591

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset
{
    /// <summary>
    /// Base of the replies that carry nothing but a possible Error.
    /// </summary>
    public abstract class DatabaseActorResponse
    {
        /// <summary>
        /// A null Error means the request succeeded.
        /// </summary>
        protected DatabaseActorResponse(Exception error = null)
        {
            Error = error;
        }

        public Exception Error { get; }
    }

    public class DeleteAllAssetResponse : DatabaseActorResponse
    {
        public DeleteAllAssetResponse(Exception error = null) : base(error) { }
    }

    public class CorrectJobStateResponse : DatabaseActorResponse
    {
        public CorrectJobStateResponse(Exception error = null) : base(error) { }
    }

    public class ResponseResetFailedFontsJobState : DatabaseActorResponse
    {
        public ResponseResetFailedFontsJobState(Exception error = null) : base(error) { }
    }

    public class ResponseUpsertAssetDetails : DatabaseActorResponse
    {
        public ResponseUpsertAssetDetails(Exception error = null) : base(error) { }
    }

    public class ResponseProcessedAssets : DatabaseActorResponse
    {
        /// <summary>
        /// Success leaves Error null.
        /// </summary>
        public ResponseProcessedAssets(IList<AssetDetails> list)
        {
            List = list;
        }

        public ResponseProcessedAssets(Exception error) : base(error)
        {
            // Error replies carry an empty list rather than null, so readers can iterate without a
            // check.
            List = Array.Empty<AssetDetails>();
        }

        public IList<AssetDetails> List { get; }
    }

    public class ResponseImportedFonts : DatabaseActorResponse
    {
        public ResponseImportedFonts(IList<AssetDetails> list)
        {
            List = list;
        }

        public ResponseImportedFonts(Exception error) : base(error)
        {
            // An empty list on error, as in ResponseProcessedAssets.
            List = Array.Empty<AssetDetails>();
        }

        public IList<AssetDetails> List { get; }
    }

    public class ResponseActivatedAssetsByPsNames : DatabaseActorResponse
    {
        public ResponseActivatedAssetsByPsNames(Dictionary<string, IList<AssetDetails>> assetsByPsName)
        {
            // The dictionary is mutable and shared with whoever built it.
            AssetsByPsName = assetsByPsName;
        }

        public ResponseActivatedAssetsByPsNames(Exception error) : base(error)
        {
            // An empty dictionary on error, so lookups need no null check.
            AssetsByPsName = new Dictionary<string, IList<AssetDetails>>();
        }

        public Dictionary<string, IList<AssetDetails>> AssetsByPsName { get; }
    }

    public class ResponseActivatedFontsWithDuplicatePsNames : DatabaseActorResponse
    {
        public ResponseActivatedFontsWithDuplicatePsNames(Dictionary<string, IList<AssetDetails>> fontsByPsName)
        {
            FontsByPsName = fontsByPsName;
        }

        public ResponseActivatedFontsWithDuplicatePsNames(Exception error) : base(error)
        {
            // An empty dictionary on error.
            FontsByPsName = new Dictionary<string, IList<AssetDetails>>();
        }

        public Dictionary<string, IList<AssetDetails>> FontsByPsName { get; }
    }

    public class ResponseActiveAssetIds : DatabaseActorResponse
    {
        public ResponseActiveAssetIds(IList<string> assetIds)
        {
            AssetIds = assetIds;
        }

        public ResponseActiveAssetIds(Exception error) : base(error)
        {
            // An empty list on error.
            AssetIds = Array.Empty<string>();
        }

        public IList<string> AssetIds { get; }
    }

    public class ResponseSyncedAssetIds : DatabaseActorResponse
    {
        public ResponseSyncedAssetIds(IList<string> assetIds)
        {
            AssetIds = assetIds;
        }

        public ResponseSyncedAssetIds(Exception error) : base(error)
        {
            // An empty list on error.
            AssetIds = Array.Empty<string>();
        }

        public IList<string> AssetIds { get; }
    }

    /// <summary>
    /// Assets picked for processing; JobStateUpdate tells whether their job state was written.
    /// </summary>
    public class ResponseProcessingAssets : DatabaseActorResponse
    {
        public ResponseProcessingAssets(IList<AssetDetails> assetDetails, bool jobStateUpdate)
        {
            AssetDetails = assetDetails;
            JobStateUpdate = jobStateUpdate;
        }

        public ResponseProcessingAssets(Exception error) : base(error)
        {
            // JobStateUpdate stays false on error.
            AssetDetails = Array.Empty<AssetDetails>();
        }

        public IList<AssetDetails> AssetDetails { get; }
        public bool JobStateUpdate { get; }
    }

    /// <summary>
    /// Derived from ResponseProcessingAssets, so an Akka Receive for the base type also matches
    /// this one. Register this type's handler first.
    /// </summary>
    public class ResponseErroredProcessingAssets : ResponseProcessingAssets
    {
        public ResponseErroredProcessingAssets(IList<AssetDetails> assetDetails, bool jobStateUpdate) : base(assetDetails, jobStateUpdate) { }

        public ResponseErroredProcessingAssets(Exception error) : base(error) { }
    }

    /// <summary>
    /// The user's most recently modified asset at the server; null when the user has none.
    /// </summary>
    public class ResponseLatestModifiedAssetAtServer : DatabaseActorResponse
    {
        public ResponseLatestModifiedAssetAtServer(AssetDetails asset)
        {
            Asset = asset;
        }

        /// <summary>
        /// Asset is null on error too, so check Error to tell a failure from a user with no assets.
        /// </summary>
        public ResponseLatestModifiedAssetAtServer(Exception error) : base(error) { }

        public AssetDetails Asset { get; }
    }

    public class ResponseAssetList : DatabaseActorResponse
    {
        public ResponseAssetList(IList<AssetDetails> list, int pageNo, int totalCount, bool isNextPageAvailable)
        {
            List = list;
            PageNo = pageNo;
            TotalCount = totalCount;
            IsNextPageAvailable = isNextPageAvailable;
        }

        public ResponseAssetList(Exception error) : base(error)
        {
            // On error, PageNo and TotalCount are 0 and IsNextPageAvailable is false.
            List = Array.Empty<AssetDetails>();
        }

        public IList<AssetDetails> List { get; }
        public int PageNo { get; }
        public int TotalCount { get; }
        public bool IsNextPageAvailable { get; }
    }

    /// <summary>
    /// Every requested id mapped to its stored asset, or to null when none is stored.
    /// </summary>
    public class ResponseAssetDetailsWithGivenIds : DatabaseActorResponse
    {
        public ResponseAssetDetailsWithGivenIds(IImmutableDictionary<string, AssetDetails> data)
        {
            Data = data;
        }

        /// <summary>
        /// Data is null on error, unlike the list replies.
        /// </summary>
        public ResponseAssetDetailsWithGivenIds(Exception error) : base(error) { }

        public IImmutableDictionary<string, AssetDetails> Data { get; }
    }

    public class ResponseUpdateAssetStateData : DatabaseActorResponse
    {
        public ResponseUpdateAssetStateData(IList<AssetDetails> assetDetails)
        {
            AssetDetails = assetDetails;
        }

        public ResponseUpdateAssetStateData(Exception error) : base(error)
        {
            // An empty list on error.
            AssetDetails = Array.Empty<AssetDetails>();
        }

        public IList<AssetDetails> AssetDetails { get; }
    }

    public class ResponseUpdateAssetMetaData : DatabaseActorResponse
    {
        public ResponseUpdateAssetMetaData(IList<AssetDetails> assetDetails)
        {
            AssetDetails = assetDetails;
        }

        public ResponseUpdateAssetMetaData(Exception error) : base(error)
        {
            // An empty list on error.
            AssetDetails = Array.Empty<AssetDetails>();
        }

        public IList<AssetDetails> AssetDetails { get; }
    }
}
