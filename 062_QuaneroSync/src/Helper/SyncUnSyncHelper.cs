/*
 * Stateless mappings used by the sync pipeline. They work out a ProcessingForEnum from an explicit
 * client action or from the asset's remote state, and from it derive the in-progress and final
 * local states, the activation path and the download path to store after an OS operation.
 * GetProcessingAssetDetail ties AssetDetails to the processing purpose that later calls switch on.
 * Values outside the handled cases throw.
 */
using Microsoft.Extensions.Logging;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Database.Contracts.Models.Hls;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Enums.Database;
using Quanero.Sync.Enums;
using Quanero.Sync.Model;

namespace Quanero.Sync.Helper
{
    public static class SyncUnSyncHelper
    {
        /// <summary>
        /// An explicit ACTIVATE, DEACTIVATE or RETRY_SYNC action wins. A null action, or any other
        /// action, falls back to an exact, case-sensitive string comparison. For example, a remote
        /// state of "SYNC" gives SYNCED, and any other string, including null, gives UNSYNCED.
        /// </summary>
        public static ProcessingForEnum GetProcessingFor(string assetRemoteState, CLIENT_ASSET_ACTIONS? clientAction = null)
        {
            switch (clientAction)
            {
                case CLIENT_ASSET_ACTIONS.ACTIVATE:
                    return ProcessingForEnum.ACTIVATE;

                case CLIENT_ASSET_ACTIONS.DEACTIVATE:
                    return ProcessingForEnum.DEACTIVATE;

                case CLIENT_ASSET_ACTIONS.RETRY_SYNC:
                    return ProcessingForEnum.RETRY_SYNC;
            }

            return assetRemoteState == ASSET_REMOTE_STATE.SYNC.ToString()
                ? ProcessingForEnum.SYNCED
                : ProcessingForEnum.UNSYNCED;
        }

        public static UpdateAssetMetaData GetAssetMetaData(AssetDetails assetDetails)
        {
            return new UpdateAssetMetaData(
                assetDetails.Id,
                assetDetails.FontMd5,
                assetDetails.FileName,
                assetDetails.FamilyId,
                assetDetails.FontMetaData,
                assetDetails.FamilyMetaData
                );
        }

        #region LOCAL_STATE_UPDATE
        /// <summary>
        /// Local state while work is in progress. SYNCED and RETRY_SYNC both show as SYNCING. Any
        /// value not listed throws NotImplementedException.
        /// </summary>
        public static ASSET_LOCAL_STATE GetProcessingLocalState(ProcessingAssetDetail asset)
        {
            switch (asset.ProcessingFor)
            {
                case ProcessingForEnum.ACTIVATE:
                    return ASSET_LOCAL_STATE.ACTIVATING;

                case ProcessingForEnum.DEACTIVATE:
                    return ASSET_LOCAL_STATE.DEACTIVATING;

                case ProcessingForEnum.SYNCED:
                case ProcessingForEnum.RETRY_SYNC:
                    return ASSET_LOCAL_STATE.SYNCING;

                case ProcessingForEnum.UNSYNCED:
                    return ASSET_LOCAL_STATE.UNSYNCING;
            }

            throw new NotImplementedException("Unknown state");
        }

        /// <summary>
        /// Anything other than ACTIVATE is reported as SYNCING.
        /// </summary>
        public static ASSET_LOCAL_STATE GetProcessingLocalStateForActivation(ProcessingAssetDetail asset)
        {
            return asset.ProcessingFor == ProcessingForEnum.ACTIVATE
                ? ASSET_LOCAL_STATE.ACTIVATING
                : ASSET_LOCAL_STATE.SYNCING;
        }

        /// <summary>
        /// Anything other than DEACTIVATE is reported as UNSYNCING.
        /// </summary>
        public static ASSET_LOCAL_STATE GetProcessingLocalStateForDeactivation(ProcessingAssetDetail asset)
        {
            return asset.ProcessingFor == ProcessingForEnum.DEACTIVATE
                ? ASSET_LOCAL_STATE.DEACTIVATING
                : ASSET_LOCAL_STATE.UNSYNCING;
        }

        /// <summary>
        /// On success the result is ACTIVATED in every case. If an explicit activation fails, the
        /// state reverts to DEACTIVATED. For any other purpose a failure gives ACTIVATION_FAILED.
        /// </summary>
        public static ASSET_LOCAL_STATE GetProcessedLocalStateForActivation(ProcessingAssetDetail asset, bool isFailed = false)
        {
            var failedState = asset.ProcessingFor == ProcessingForEnum.ACTIVATE
                ? ASSET_LOCAL_STATE.DEACTIVATED
                : ASSET_LOCAL_STATE.ACTIVATION_FAILED;

            return isFailed ? failedState : ASSET_LOCAL_STATE.ACTIVATED;
        }

        /// <summary>
        /// If an explicit deactivation fails, the state reverts to ACTIVATED, since the font stays
        /// active. Any other purpose maps to UNSYNCED, or to UNSYNC_FAILED on failure.
        /// </summary>
        public static ASSET_LOCAL_STATE GetProcessedLocalStateForDeactivation(ProcessingAssetDetail asset, bool isFailed = false)
        {
            if (asset.ProcessingFor == ProcessingForEnum.DEACTIVATE)
            {
                return isFailed ? ASSET_LOCAL_STATE.ACTIVATED : ASSET_LOCAL_STATE.DEACTIVATED;
            }

            return isFailed ? ASSET_LOCAL_STATE.UNSYNC_FAILED : ASSET_LOCAL_STATE.UNSYNCED;
        }

        #endregion

        /// <summary>
        /// The processing purpose comes from GetProcessingFor. When FontMetaData is null, the font
        /// name and PostScript name become empty strings and IsPrivateFont becomes false. The
        /// fourth argument is always an empty string.
        /// </summary>
        public static ProcessingAssetDetail GetProcessingAssetDetail(AssetDetails assetDetails, CLIENT_ASSET_ACTIONS? clientAction = null)
        {
            var processingFor = GetProcessingFor(assetDetails.RemoteState, clientAction);

            return new ProcessingAssetDetail(
                assetDetails.Id,
                assetDetails.FontMd5,
                processingFor,
                string.Empty,
                assetDetails.DownloadPath,
                assetDetails.FontMetaData?.FontName ?? string.Empty,
                assetDetails.FileName,
                assetDetails.ActivationPath,
                assetDetails.RetryCount,
                assetDetails.FontMetaData?.IsPrivateFont ?? false,
                assetDetails.FontMetaData?.FontPsName ?? string.Empty,
                assetDetails.FamilyId,
                assetDetails.FamilyMetaData.FamilyName,
                assetDetails.Cursor
                );
        }

        /// <summary>
        /// Final state after an activation or deactivation attempt. SYNCED, ACTIVATE and RETRY_SYNC
        /// give ACTIVATED, or ACTIVATION_FAILED on failure. A failed DEACTIVATE gives ACTIVATED
        /// rather than a failure state.
        /// </summary>
        public static ASSET_LOCAL_STATE GetLocalState(FontActivationDeactivationContext context, bool isSuccess)
        {
            switch (context.ProcessingFor)
            {
                case ProcessingForEnum.SYNCED:
                case ProcessingForEnum.ACTIVATE:
                case ProcessingForEnum.RETRY_SYNC:
                    return isSuccess ? ASSET_LOCAL_STATE.ACTIVATED : ASSET_LOCAL_STATE.ACTIVATION_FAILED;

                case ProcessingForEnum.DEACTIVATE:
                    return isSuccess ? ASSET_LOCAL_STATE.DEACTIVATED : ASSET_LOCAL_STATE.ACTIVATED;

                case ProcessingForEnum.UNSYNCED:
                    return isSuccess ? ASSET_LOCAL_STATE.UNSYNCED : ASSET_LOCAL_STATE.UNSYNC_FAILED;

                default:
                    throw new Exception("Unknown state");
            }
        }

        /// <summary>
        /// The stored path follows whether the font ends up active. For example, a successful
        /// ACTIVATE keeps fontPath, a successful UNSYNCED clears it, and a failed DEACTIVATE keeps
        /// fontPath.
        /// </summary>
        public static string GetActivationPath(FontActivationDeactivationContext context, bool isSuccess, string fontPath)
        {
            switch (context.ProcessingFor)
            {
                case ProcessingForEnum.SYNCED:
                case ProcessingForEnum.ACTIVATE:
                case ProcessingForEnum.RETRY_SYNC:
                    return isSuccess ? fontPath : string.Empty;

                case ProcessingForEnum.UNSYNCED:
                case ProcessingForEnum.DEACTIVATE:
                    return isSuccess ? string.Empty : fontPath;

                default:
                    throw new Exception("Unknown state");
            }
        }
        /// <summary>
        /// Applies the same rules as the context overload, keyed on ProcessingAssetDetail. Any
        /// change to one overload must also be made to the other to keep the stored paths
        /// consistent.
        /// </summary>
        public static string GetActivationPath(ProcessingAssetDetail asset, bool isSuccess, string fontPath)
        {
            switch (asset.ProcessingFor)
            {
                case ProcessingForEnum.SYNCED:
                case ProcessingForEnum.ACTIVATE:
                case ProcessingForEnum.RETRY_SYNC:
                    return isSuccess ? fontPath : string.Empty;

                case ProcessingForEnum.UNSYNCED:
                case ProcessingForEnum.DEACTIVATE:
                    return isSuccess ? string.Empty : fontPath;

                default:
                    throw new Exception("Unknown state");
            }
        }
        /// <summary>
        /// The download path is kept for every purpose except UNSYNCED on an imported font, where
        /// it is set to an empty string.
        /// </summary>
        public static string GetDownloadPath(FontActivationDeactivationContext context)
        {
            var currentDownloadPath = context.DownloadPath;

            switch (context.ProcessingFor)
            {
                case ProcessingForEnum.SYNCED:
                case ProcessingForEnum.ACTIVATE:
                case ProcessingForEnum.DEACTIVATE:
                case ProcessingForEnum.RETRY_SYNC:
                    return currentDownloadPath;

                case ProcessingForEnum.UNSYNCED:
                    return context.IsImportedFont
                        ? string.Empty :  // If font is imported, we should remove the downloaded path
                        currentDownloadPath;


                default:
                    throw new Exception("Unknown state");
            }
        }

        /// <summary>
        /// True for the three purposes that end with the font active: SYNCED, ACTIVATE and
        /// RETRY_SYNC. A new list is built on every call.
        /// </summary>
        public static bool IsSyncOrActiveProcessingFor(ProcessingForEnum processingFor)
        {
            var processingForList = new List<ProcessingForEnum>
            {
                ProcessingForEnum.SYNCED,
                ProcessingForEnum.ACTIVATE,
                ProcessingForEnum.RETRY_SYNC
            };

            return processingForList.Contains(processingFor);
        }

        /// <summary>
        /// True for UNSYNCED and DEACTIVATE. Together with IsSyncOrActiveProcessingFor, this covers
        /// all five purposes used in this helper.
        /// </summary>
        public static bool IsUnSyncOrDeActiveProcessingFor(ProcessingForEnum processingFor)
        {
            var processingForList = new List<ProcessingForEnum>
            {
                ProcessingForEnum.UNSYNCED,
                ProcessingForEnum.DEACTIVATE
            };

            return processingForList.Contains(processingFor);
        }
    }
}
