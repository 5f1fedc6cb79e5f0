/*
 * Activates and deactivates fonts by writing or removing registry values, one value per asset Id
 * holding the downloaded file path. After each change it broadcasts a font-change message and
 * reads each asset's value back to decide success. It turns that result into one UpdateAssetData
 * per input asset and also sets Error, ErrorMessage and ActivationPath on the asset itself.
 * Deactivation then asks a file actor to delete private font files whose removal succeeded, and
 * DeactivateAllObleZo clears every value whose name starts with a fixed prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.Enums.Database;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Interface;
using Quanero.Sync.Enums;
using Quanero.Sync.Interface;
using Quanero.Sync.Model;
using IntPtr = System.IntPtr;

namespace Quanero.Sync.Helper.FontRegistrationProcess.Registry;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public class FontRegistrationProcessUsingRegistry : IFontRegistrationProcess
{
    private readonly IRegistryService _registryService;
    private readonly IFontRegistryHelper _fontRegistryHelper;
    private readonly ILogger<FontRegistrationProcessUsingRegistry> _logger;

    /// <summary>
    /// The Win32 broadcast handle and font-change message id; together they tell every top-level
    /// window that the set of installed fonts changed.
    /// </summary>
    private static readonly IntPtr HWND_BROADCAST = new(0xffff);
    private const uint WM_FONTCHANGE = 0x001D;

    public FontRegistrationProcessUsingRegistry(IRegistryService registryService, IFontRegistryHelper fontRegistryHelper,
        ILogger<FontRegistrationProcessUsingRegistry> logger)
    {
        _registryService = registryService;
        _fontRegistryHelper = fontRegistryHelper;
        _logger = logger;
    }
    
    public Task<IList<UpdateAssetData>> ActivateFonts(IEnumerable<ProcessingAssetDetail> assetsToBeActivated, IActorRef fontIOIpcClientActorRef)
    {
        try
        {
            // The key is opened once and disposed when the method exits, so the write, the
            // notification and the read-back all use the same handle.
            using var key = _fontRegistryHelper.GetRegistryKeyToBeModified();
            // AddFontsToRegistry catches its own exceptions, so a failed write never reaches the
            // catch below; the read-back check detects it instead.
            AddFontsToRegistry(key, assetsToBeActivated);
            SendFontChangeNotificationToSystem();
            // An asset counts as activated only if its registry value now equals its
            // DownloadedPath. This check runs for every input asset, so assets the write filter
            // skipped are judged by whatever value is already present.
            bool IsFontCheck(ProcessingAssetDetail x)
            {
                var keyName = _fontRegistryHelper.GetRegistryKeyNameById(x.Id);
                return _registryService.GetKeyValue(key, keyName) == x.DownloadedPath;
            }
            var updateAssets = GetAssetToBeUpdated(assetsToBeActivated, IsFontCheck, true);
            return Task.FromResult(updateAssets);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Error while adding/removing font from registry");
            // An exception while opening the key or reading back marks every asset as failed,
            // which increments each retry count.
            var updateAssets =  GetAssetToBeUpdated(assetsToBeActivated, _ => false, true);
            return Task.FromResult(updateAssets);
        }
    }


    public Task<IList<UpdateAssetData>> DeactivateFonts(IEnumerable<ProcessingAssetDetail> assetsToBeProcessed,
        IActorRef fontIOIpcClientActorRef, IActorRef fileIOActor)
    {
        try
        {
            using var key = _fontRegistryHelper.GetRegistryKeyToBeModified();
            RemoveFontsFromRegistry(key, assetsToBeProcessed);
            SendFontChangeNotificationToSystem();
            // Deactivation succeeds for an asset when its value is absent, which GetKeyValue
            // reports as null.
            bool IsFontCheck(ProcessingAssetDetail x)
            {
                var keyName = _fontRegistryHelper.GetRegistryKeyNameById(x.Id);
                return _registryService.GetKeyValue(key, keyName) == null;
            }
            var updateAssets = GetAssetToBeUpdated(assetsToBeProcessed, IsFontCheck, false);
            // This must run after GetAssetToBeUpdated, because that call overwrites asset.Error
            // from the read-back. Only assets whose value is really gone keep NO_ERROR and have
            // their files deleted.
            DeletePrivateFontFiles(assetsToBeProcessed, fileIOActor);
            return Task.FromResult(updateAssets);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Error while adding/removing font from registry");
            var updateAssets = GetAssetToBeUpdated(assetsToBeProcessed, _ => false, false);
            return Task.FromResult(updateAssets);
        }
    }


    /// <summary>
    /// Returns true when no prefixed values exist or when all of them were deleted, and false on
    /// any exception.
    /// </summary>
    public bool DeactivateAllObleZo()
    {
        try
        {
            using var key = _fontRegistryHelper.GetRegistryKeyToBeModified();
            IList<string> keys = _registryService.GetValueNamesByKey(key);
            // Only value names that begin with the literal prefix are targeted; other values under
            // the key are left alone.
            var vallaniaRegisteredKeys = keys.Where(x => x.StartsWith(".oblezo-")).ToList();
            if (!vallaniaRegisteredKeys.Any())
            {
                _logger.LogInformation("[FontManagerWin:RemoveAllObleZoFromRegistry] No Oblezo found in registry");
                return true;
            }
            _registryService.DeleteKeyValue(key, vallaniaRegisteredKeys);
            // Reads the same names back after deletion; any non-null value means that name
            // survived, so the method reports failure.
            var remainingVallaniaKeys = _registryService.GetKeyValue(key, vallaniaRegisteredKeys);
            return !remainingVallaniaKeys.Any(x => x.Value != null);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "[FontManagerWin:RemoveAllObleZoFromRegistry] Exception while removing all Oblezo from registry");
        }
        return false;
    }

    public bool SendFontChangeNotificationToSystem()
    {
        try
        {
            // SendNotifyMessage does not wait for windows on other threads to process the message,
            // so a hung window cannot block the broadcast. For WM_FONTCHANGE, wParam and lParam
            // are unused and passed as zero.
            return SendNotifyMessage(HWND_BROADCAST, WM_FONTCHANGE, new UIntPtr(0), new IntPtr(0));
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Exception while sending font change notification to system");
            return false;
        }
    }


    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    // ReSharper disable once InconsistentNaming
    private static extern bool SendNotifyMessage(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);


    private void AddFontsToRegistry(RegistryKey key, IEnumerable<ProcessingAssetDetail> assetDetails)
    {
        try
        {
            // Only error-free assets being synced, activated or retried are written. Grouping by
            // Id keeps the first entry for each Id: two entries with Id 7 and paths A then B
            // produce one value, named for Id 7, that holds A.
            var nameValue = assetDetails
                .Where(x => x.Error == ProcessingError.NO_ERROR &&
                            (x.ProcessingFor == ProcessingForEnum.SYNCED || x.ProcessingFor == ProcessingForEnum.ACTIVATE ||
                             x.ProcessingFor == ProcessingForEnum.RETRY_SYNC))
                .GroupBy(x => x.Id)
                .ToDictionary(x => _fontRegistryHelper.GetRegistryKeyNameById(x.First().Id), x => x.First().DownloadedPath);

            _logger.LogInformation(
                "[FontRegistrationProcessWin:AddFontsToRegistry] {Count} entries going to add in registry.", nameValue.Count);
            // Skips the registry call entirely when no asset passed the filter.
            if (nameValue.Count == 0) return;
            _registryService.AddKeyValue(key, nameValue);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "[FontRegistrationProcessWin:AddFontsToRegistry] Error while adding font to registry");
        }
    }


    private void RemoveFontsFromRegistry(RegistryKey key, IEnumerable<ProcessingAssetDetail> assetDetails)
    {
        try
        {
            // Only error-free unsync or deactivate requests are removed; Distinct keeps a repeated
            // Id from deleting the same value name twice.
            var assetNames = assetDetails
                .Where(x => x.Error == ProcessingError.NO_ERROR && (x.ProcessingFor == ProcessingForEnum.UNSYNCED ||
                                                                x.ProcessingFor == ProcessingForEnum.DEACTIVATE))
                .Select(x => _fontRegistryHelper.GetRegistryKeyNameById(x.Id)).Distinct().ToList();
            _logger.LogInformation(
                "[FontRegistrationProcessWin:RemoveFontsFromRegistry] {Count} entries going to remove from registry.", assetNames.Count);
            if (assetNames.Count == 0) return;
            _registryService.DeleteKeyValue(key, assetNames);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "[FontRegistrationProcessWin:RemoveFontsFromRegistry] Error while removing font from registry");
        }
    }

    /// <summary>
    /// Produces exactly one result per input asset, in input order, including assets that were
    /// filtered out before the registry change.
    /// </summary>
    private static IList<UpdateAssetData> GetAssetToBeUpdated(IEnumerable<ProcessingAssetDetail> assets, 
        Func<ProcessingAssetDetail, bool> isAssetSuccessFullyProcessed, bool isActivation)
    {
        return assets.Select(asset => CreateUpdateAssetData(asset, isAssetSuccessFullyProcessed, isActivation)).ToList();
    }

    private static UpdateAssetData CreateUpdateAssetData(ProcessingAssetDetail asset,
        Func<ProcessingAssetDetail, bool> isAssetSuccessFullyProcessed, bool isActivation)
    {
        var hasError = !isAssetSuccessFullyProcessed(asset);
        // A failure raises the retry count and a success resets it; for example, RetryCount 2
        // becomes 3 on failure and 0 on success.
        var retryCount = hasError ? asset.RetryCount + 1 : 0;
        var localState = GetLocalState(asset, hasError, isActivation);
        var errorMessage = hasError ? GetErrorMessage(isActivation) : string.Empty;
        var activationPath = SyncUnSyncHelper.GetActivationPath(asset, !hasError, asset.DownloadedPath);
        // These assignments change the caller's asset objects, and later steps such as
        // DeletePrivateFontFiles rely on the updated Error.
        asset.Error = hasError ? GetProcessingError(isActivation) : ProcessingError.NO_ERROR;
        asset.ErrorMessage = errorMessage;
        asset.ActivationPath = activationPath;
        return new UpdateAssetData(asset.Id, localState, null, ASSET_JOB_STATE.IDLE, null, activationPath,
            errorMessage, retryCount);
    }

    private static ASSET_LOCAL_STATE GetLocalState(ProcessingAssetDetail asset, bool hasError, bool isActivation)
    {
        return isActivation
            ? SyncUnSyncHelper.GetProcessedLocalStateForActivation(asset, hasError)
            : SyncUnSyncHelper.GetProcessedLocalStateForDeactivation(asset, hasError);
    }

    private static ProcessingError GetProcessingError(bool isActivation)
    {
        return isActivation ? ProcessingError.ACTIVATION_ERROR : ProcessingError.DEACTIVTION_ERROR;
    }

    private static string GetErrorMessage(bool isActivation)
    {
        return isActivation
            ? "Failed to activate font from registry"
            : "Failed to deactivate font from registry";
    }

    private static void DeletePrivateFontFiles(IEnumerable<ProcessingAssetDetail> list,
        IActorRef fileIOActor)
    {
        var successList = list.Where(IsImportedFontAndSuccessfullyUnsynced);
        var filePaths = successList.Select(x => x.DownloadedPath);
        var filePathList = filePaths.ToList();
        // Tell does not wait for a reply, so the outcome of the deletion is not reported here, and
        // no message is sent when the list is empty.
        if (filePathList.Any())
        {
            // Delete the font files
            fileIOActor.Tell(new RequestDeleteFiles(filePathList));
        }
    }

    /// <summary>
    /// Requires a private font, an UNSYNCED request, a successful read-back and a non-empty path,
    /// so a plain DEACTIVATE never deletes files.
    /// </summary>
    private static bool IsImportedFontAndSuccessfullyUnsynced(ProcessingAssetDetail asset)
    {
        return asset.IsPrivateFont && asset.ProcessingFor == ProcessingForEnum.UNSYNCED &&
               asset.Error == ProcessingError.NO_ERROR && !string.IsNullOrEmpty(asset.DownloadedPath);
    }
}
