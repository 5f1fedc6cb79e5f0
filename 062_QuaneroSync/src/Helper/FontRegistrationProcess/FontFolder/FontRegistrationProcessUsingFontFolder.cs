/*
 * Activates fonts by copying each downloaded file into a folder that the activation helper
 * supplies, and deactivates them by deleting the copy at the asset's ActivationPath. Each
 * operation first records the outcome on every ProcessingAssetDetail (Error, ErrorMessage,
 * RetryCount, ActivationPath). GetAssetToBeUpdated then turns those changed assets into
 * UpdateAssetData rows, so the per-asset loop must finish before that conversion. A failure on one
 * asset is logged and recorded without stopping the others. After deactivation, the file IO actor
 * is asked to delete the downloaded files of private fonts that were unsynced without error.
 */
using System.IO;
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.Enums.Database;
using Quanero.Sync.Enums;
using Quanero.Sync.Interface;
using Quanero.Sync.Model;

namespace Quanero.Sync.Helper.FontRegistrationProcess.FontFolder;

public class FontRegistrationProcessUsingFontFolder : IFontRegistrationProcess
{
    private readonly ILogger<FontRegistrationProcessUsingFontFolder> logger;
    private readonly IFontActivationDeactivationHelper fontActivationDeactivationHelper;

    public FontRegistrationProcessUsingFontFolder(
        ILogger<FontRegistrationProcessUsingFontFolder> logger,
        IFontActivationDeactivationHelper fontActivationDeactivationHelper)
    {
        this.logger = logger;
        this.fontActivationDeactivationHelper = fontActivationDeactivationHelper;
    }

    public Task<IList<UpdateAssetData>> ActivateFonts(
        IEnumerable<ProcessingAssetDetail> assetsToBeActivated,
        IActorRef fontIOIpcClientActorRef)
    {
        // The path is fetched again on every call. If creating the folder fails, the error is only
        // logged, and each copy below then fails on its own and is marked ACTIVATION_ERROR.
        var fontActivationFolder = fontActivationDeactivationHelper.GetFontActivationDeactivationPath();

        if (!Directory.Exists(fontActivationFolder))
        {
            try
            {
                Directory.CreateDirectory(fontActivationFolder);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Error creating font activation folder");
            }
        }

        foreach (var asset in assetsToBeActivated)
        {
            try
            {
                // The copy keeps the source file name. With overwrite set to true, an existing
                // file of that name is replaced instead of throwing, so activating the same asset
                // again succeeds.
                var fileName = Path.GetFileName(asset.DownloadedPath) ?? string.Empty;
                var destinationPath = Path.Combine(fontActivationFolder, fileName);

                File.Copy(asset.DownloadedPath ?? string.Empty, destinationPath, overwrite: true);

                // On success the error state is cleared and RetryCount goes back to 0.
                // ActivationPath records the copy so DeactivateFonts can delete that exact file
                // later.
                asset.Error = ProcessingError.NO_ERROR;
                asset.ErrorMessage = string.Empty;
                asset.RetryCount = 0;
                asset.ActivationPath = destinationPath;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, 
                    "Error copying font file {PostScriptName} from {SourcePath} to font folder", 
                    asset.Id, asset.DownloadedPath ?? "unknown path");

                // On failure RetryCount grows by one (for example 2 becomes 3), and ActivationPath
                // is cleared so no path to a missing copy is stored.
                asset.Error = ProcessingError.ACTIVATION_ERROR;
                asset.ErrorMessage = $"Failed to copy font file to font folder: {ex.Message}";
                asset.RetryCount += 1;
                asset.ActivationPath = string.Empty;
            }
        }

        // GetAssetToBeUpdated reads the fields set in the loop, which is why it runs only after
        // every asset has been handled.
        return Task.FromResult<IList<UpdateAssetData>>(GetAssetToBeUpdated(assetsToBeActivated, isActivation: true));
    }

    public Task<IList<UpdateAssetData>> DeactivateFonts(
        IEnumerable<ProcessingAssetDetail> assetsToBeProcessed,
        IActorRef fontIOIpcClientActorRef,
        IActorRef fileIOActor)
    {
        foreach (var asset in assetsToBeProcessed)
        {
            try
            {
                var activatedFilePath = asset.ActivationPath;

                // File.Exists returns false for a null or empty path, so an asset with no recorded
                // copy is treated as already removed and reset to NO_ERROR.
                if (File.Exists(activatedFilePath))
                {
                    File.Delete(activatedFilePath);
                }

                asset.Error = ProcessingError.NO_ERROR;
                asset.ErrorMessage = string.Empty;
                asset.RetryCount = 0;
                asset.ActivationPath = string.Empty;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, 
                    "Error deleting font file {PostScriptName} from font folder", 
                    asset.Id);

                asset.Error = ProcessingError.DEACTIVTION_ERROR;
                asset.ErrorMessage = $"Failed to delete font file from font folder: {ex.Message}";
                // ActivationPath is kept on failure so that a retry tries to delete the same file
                // again.
                asset.RetryCount += 1;
            }
        }
        // The database rows are built before the delete request. DeletePrivateFontFiles relies on
        // the Error values set in the loop, and only assets with NO_ERROR qualify.
        var assetsToBeUpdated = GetAssetToBeUpdated(assetsToBeProcessed, isActivation: false);
        DeletePrivateFontFiles(assetsToBeProcessed, fileIOActor);
        return Task.FromResult<IList<UpdateAssetData>>(assetsToBeUpdated);
    }

    /// <summary>
    /// Removes the whole activation folder, including every copied font. A folder that does not
    /// exist counts as success; false is returned only when the delete throws.
    /// </summary>
    public bool DeactivateAllObleZo()
    {
        var fontActivationFolder = fontActivationDeactivationHelper.GetFontActivationDeactivationPath();
        
        if (Directory.Exists(fontActivationFolder))
        {
            try
            {
                Directory.Delete(fontActivationFolder, true);
                logger.LogInformation("Successfully deleted font activation folder: {FontActivationFolder}", fontActivationFolder);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Error deleting font activation folder: {FontActivationFolder}", fontActivationFolder);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Success is judged by an empty ErrorMessage rather than by Error. SyncUnSyncHelper picks the
    /// local state from the asset and the failure flag. The download path and the other null fields
    /// are left unset, and the job state is always NONE.
    /// </summary>
    private static IList<UpdateAssetData> GetAssetToBeUpdated(IEnumerable<ProcessingAssetDetail> assetsToBeProcessed, bool isActivation)
    {
        IList<UpdateAssetData> assetsDataToBeUpdatedInDb = [];
        foreach (var asset in assetsToBeProcessed)
        {
            var noError = string.IsNullOrEmpty(asset.ErrorMessage);
            var localState = isActivation
                ? SyncUnSyncHelper.GetProcessedLocalStateForActivation(asset, !noError)
                : SyncUnSyncHelper.GetProcessedLocalStateForDeactivation(asset, !noError);

            var updatedAssetData = new UpdateAssetData(
                asset.Id,
                localState,
                null,
                ASSET_JOB_STATE.NONE,
                null,
                asset.ActivationPath,
                asset.ErrorMessage,
                asset.RetryCount
            );
            assetsDataToBeUpdatedInDb.Add(updatedAssetData);
        }

        return assetsDataToBeUpdatedInDb;
    }

    private static void DeletePrivateFontFiles(IEnumerable<ProcessingAssetDetail> list, IActorRef fileIOActor)
    {
        // Where is lazy, so ToList materialises the paths once for both the emptiness check and
        // the message. Nothing is sent when no asset qualifies.
        var successfullyUnsyncedFonts = list.Where(IsImportedFontAndSuccessfullyUnsynced);
        var paths = successfullyUnsyncedFonts.Select(x => x.DownloadedPath);

        var pathsList = paths.ToList();
        if (pathsList.Any())
        {
            fileIOActor.Tell(new RequestDeleteFiles(pathsList));
        }
    }

    private static bool IsImportedFontAndSuccessfullyUnsynced(ProcessingAssetDetail asset)
    {
        return asset is
        {
            IsPrivateFont: true,
            ProcessingFor: ProcessingForEnum.UNSYNCED,
            Error: ProcessingError.NO_ERROR
        } && !string.IsNullOrEmpty(asset.DownloadedPath);
    }

}
