/*
 * Holds a builder and two predicates used when querying assets. The builder makes a single-key
 * sort option, one predicate finds a user's failed assets that can still be retried, and the other
 * finds a user's assets that are not being processed. States are compared as strings against enum
 * names, so stored values must match those names exactly, including case.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Quanero.Database.DataModal;
using Quanero.Database.Enums;
using Quanero.Database.RealmModel;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Enums.Database;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Helper
{
    public static class StaticHelper
    {
        public static AssetSortOptions GetAssetSortOptions(ASSET_SORT_FIELDS sortfield, SORT_ORDER sortOrder = SORT_ORDER.ASCENDING)
        {
            // Only one sort key is used, so the result always holds exactly one (field, order)
            // pair, ascending unless an order is given.
            IList<(ASSET_SORT_FIELDS, SORT_ORDER)> sortList = new List<(ASSET_SORT_FIELDS, SORT_ORDER)> { (sortfield, sortOrder) };
            return new AssetSortOptions(sortList.ToImmutableList());
        }

        public static bool GetErrorAssetRecord(AssetDetailsRealm asset, string globalUserId, int maxRetryCount)
        {
            var belongToUser = asset.UserId == globalUserId;
            if (!belongToUser) { return false; }
            var stuckInJobCenter = asset.JobState == ASSET_JOB_STATE.ERROR.ToString();
            if (!stuckInJobCenter) { return false; }
            var isUnsync = asset.RemoteState == ASSET_REMOTE_STATE.UNSYNCED.ToString();
            // Which of the two error-state sets applies depends on whether the remote state is
            // UNSYNCED.
            var errorState = isUnsync ? LocalStateConstant.SyncErrorStates : LocalStateConstant.UnsyncErrorStates;
            // The asset passes only below the retry cap: with maxRetryCount 3, a RetryCount of 2
            // passes and a RetryCount of 3 fails.
            return errorState.Contains(asset.LocalState) && asset.RetryCount < maxRetryCount;
        }

        /// <summary>
        /// True for this user's assets that are not PROCESSING and are either IDLE or in a finish
        /// state for their remote state.
        /// </summary>
        public static bool ProcessingRecordFilter(AssetDetailsRealm asset, string globalUserId)
        {
            var belongToUser = asset.UserId == globalUserId;
            var isUnsync = asset.RemoteState == ASSET_REMOTE_STATE.UNSYNCED.ToString();
            var isStillProcessing = asset.JobState == ASSET_JOB_STATE.PROCESSING.ToString();
            var isInIdle = asset.JobState == ASSET_JOB_STATE.IDLE.ToString();
            // PROCESSING (the mark of a pick) is excluded before IDLE is tested, so a picked asset
            // never passes.
            if (!belongToUser || isStillProcessing) { return false; }
            // For example, a user's asset in job state ERROR passes only if its local state is in
            // the chosen finish set, while an asset in IDLE passes whatever its local state is.
            var finishState = isUnsync ? LocalStateConstant.UnsyncFinishStates : LocalStateConstant.SyncFinishStates;
            return isInIdle || finishState.Contains(asset.LocalState);
        }
    }
}
