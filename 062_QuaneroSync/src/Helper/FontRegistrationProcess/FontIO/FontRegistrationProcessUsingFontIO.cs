/*
 * Activates and deactivates fonts by sending one batch request per call to the font service
 * through the IPC client actor and awaiting its FontIOMessageResponse. Each asset carries a
 * serialised FontActivationDeactivationContext holding its private flag, purpose, retry count,
 * download path and PostScript name. Each reply asset has a Context string that is deserialised
 * back into that type, so its UpdateAssetData can be built from the reply alone. Reply records
 * keyed by font id are merged with the input list in GetAssetToBeUpdated, which also writes each
 * outcome back onto its ProcessingAssetDetail. Assets missing from the reply get a failed fallback
 * record with an incremented retry count. The same happens to every asset when the Ask throws or
 * the reply is unsuccessful.
 */
using System.Text.Json;
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIOActor;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.FontIO;
using Quanero.Sharable.Common.Enums.Database;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Quanero.Sharable.Common.Message;
using Quanero.Sync.Enums;
using Quanero.Sync.Interface;
using Quanero.Sync.Model;

namespace Quanero.Sync.Helper.FontRegistrationProcess.FontIO;

public class FontRegistrationProcessUsingFontIO(IJsonParser jsonParser, ILogger<FontRegistrationProcessUsingFontIO> logger)
    : IFontRegistrationProcess
{
    public async Task<IList<UpdateAssetData>> ActivateFonts(IEnumerable<ProcessingAssetDetail> assetsToBeActivated, IActorRef fontIOIpcClientActorRef)
    {
        try
        {
            var fontsActivationRequestToFontIo = new FontsActivationRequestToFontIo(GetFontsActivationRequestData(assetsToBeActivated));
            // Ask suspends until the actor replies. A timeout or failure throws into the catch,
            // which builds failed fallback records for every asset.
            var fontsActivationRes = await fontIOIpcClientActorRef.Ask<FontIOMessageResponse>(fontsActivationRequestToFontIo);
            // An unsuccessful status or a reply without data yields null. That becomes an empty
            // dictionary below, so every asset takes the fallback path.
            var fontActivationParsedRes = ParseFontIOResponse(fontsActivationRes.Result, fontsActivationRes.Status);
            var updatedAssetDataDict = ProcessFontActivationDeactivationSuccessMessage(fontActivationParsedRes).ToDictionary();
            return GetAssetToBeUpdated(assetsToBeActivated, updatedAssetDataDict, true);
        }
        catch (Exception e)
        {
            logger.LogError(e, "Error while activating fonts");
            return GetAssetToBeUpdated(assetsToBeActivated, new Dictionary<string, UpdateAssetData>(), true);
        }
    }

    public async Task<IList<UpdateAssetData>> DeactivateFonts(IEnumerable<ProcessingAssetDetail> assetsToBeProcessed, IActorRef fontIOIpcClientActorRef, IActorRef fileIOActor)
    {
        try
        {
            var fontsDeactivationRequestToFontIo = new FontsDeactivationRequestToFontIo(GetFontsDeactivationRequestData(assetsToBeProcessed));

            var fontsDeactivationRes = await fontIOIpcClientActorRef.Ask<FontIOMessageResponse>(fontsDeactivationRequestToFontIo);

            var fontsDeactivationParsedRes = ParseFontIOResponse(fontsDeactivationRes.Result, fontsDeactivationRes.Status);
            var updatedAssetDataDict = ProcessFontActivationDeactivationSuccessMessage(fontsDeactivationParsedRes).ToDictionary();
            var assetsDataToBeUpdatedInDb = GetAssetToBeUpdated(assetsToBeProcessed, updatedAssetDataDict, false);
            // Deletion is driven by the service's reply rather than the input list, so only assets
            // that the reply marks successful can be deleted; a null reply passes an empty list.
            // If this step throws, the catch returns fallback failed rows in place of the rows
            // just built.
            DeletePrivateFontFiles(fontsDeactivationParsedRes?.Assets ?? new List<FontActivationResponseAsset>(), fileIOActor);
            return assetsDataToBeUpdatedInDb;
        }
        catch (Exception e)
        {
            logger.LogError(e, "Error while deactivating fonts");
            return GetAssetToBeUpdated(assetsToBeProcessed, new Dictionary<string, UpdateAssetData>(), false);
        }
    }

    /// <summary>
    /// Fonts activated through the font service are removed by the logout flow
    /// (SendDeactivateAllObleZo to the font service), so nothing is left to do here.
    /// </summary>
    public bool DeactivateAllObleZo()
    {
        return true;
    }

    private static string GetFontsActivationRequestData(IEnumerable<ProcessingAssetDetail> assetsToBeActivated)
    {
        var assets = assetsToBeActivated.Select(GetFontOperationAsset).ToList();

        // Each batch gets a new GUID string as its transaction id.
        var bachTxnId = Guid.NewGuid().ToString();

        var activateFontsRequest = new ActivateFontsRequest(assets, bachTxnId);

        return JsonSerializer.Serialize(activateFontsRequest);
    }

    private static FontOperationAsset GetFontOperationAsset(ProcessingAssetDetail processingAsset)
    {
        // A null PostScriptName is sent as an empty string. Only the context and the id travel
        // with each asset, so everything needed to build the database row later must be in this
        // record.
        var context = new FontActivationDeactivationContext(
            processingAsset.IsPrivateFont,
            processingAsset.ProcessingFor,
            processingAsset.RetryCount,
            processingAsset.DownloadedPath,
            processingAsset.PostScriptName ?? "");
        return new FontOperationAsset(processingAsset.Id, processingAsset.DownloadedPath!, JsonSerializer.Serialize(context));
    }

    /// <summary>
    /// The JSON is parsed only when the status is successful and the data is present; every other
    /// case returns null.
    /// </summary>
    private FontActivationResponse? ParseFontIOResponse(ForwardMessage<GrpcServices.FireAndForgetRequest>? message, bool isSuccess) 
    {
        if (isSuccess && message?.Content?.Data != null)
        {
            return jsonParser.Deserialize<FontActivationResponse>(message.Content.Data);
        }
        return null;
    }

    private static string GetFontsDeactivationRequestData(IEnumerable<ProcessingAssetDetail> assetsToBeDectivated)
    {
        var assets = assetsToBeDectivated.Select(GetFontOperationAsset).ToList();

        var bachTxnId = Guid.NewGuid().ToString();

        var activateFontsRequest = new ActivateFontsRequest(assets, bachTxnId);

        return JsonSerializer.Serialize(activateFontsRequest);
    }

    private static IDictionary<string, UpdateAssetData> ProcessFontActivationDeactivationSuccessMessage(FontActivationResponse? fontActivationResponse)
    {
        if (fontActivationResponse is null) return new Dictionary<string, UpdateAssetData>();
        
        var updatedAssetDataList = fontActivationResponse.Assets.Select(GetUpdatedAssetData).ToList();

        // When the reply lists a font id more than once, the last entry wins. For example, entries
        // for "A" with Status false and then true keep the true one.
        return updatedAssetDataList
            .GroupBy(x => x.FontId)
            .ToDictionary(g => g.Key, g => g.Last());
    }

    private static UpdateAssetData GetUpdatedAssetData(FontActivationResponseAsset asset)
    {
        // A successful Status gives an empty error message and a retry count of 0. A failure gives
        // "Failed to process for UNSYNCED" (or whichever purpose applies) and the context's retry
        // count plus one, for example 2 becomes 3.
        var context = JsonSerializer.Deserialize<FontActivationDeactivationContext>(asset.Context);
        var localState = SyncUnSyncHelper.GetLocalState(context, asset.Status);
        var downloadPath = SyncUnSyncHelper.GetDownloadPath(context);
        var activationPath = SyncUnSyncHelper.GetActivationPath(context, asset.Status, asset.FontPath);
        var errorMessage = asset.Status ? string.Empty : $"Failed to process for {context.ProcessingFor}";
        const ASSET_JOB_STATE jobState = ASSET_JOB_STATE.NONE;
        var retryCount = asset.Status ? 0 : context.RetryCount + 1;
        return new UpdateAssetData(asset.FontId, localState, null, jobState, downloadPath, activationPath, errorMessage, retryCount);
    }

    
    private static IList<UpdateAssetData> GetAssetToBeUpdated(IEnumerable<ProcessingAssetDetail> assetsToBeProcessed, IReadOnlyDictionary<string, UpdateAssetData> updatedAssetDataDict, bool isActivation)
    {
        IList<UpdateAssetData> assetsDataToBeUpdatedInDb = new List<UpdateAssetData>();

        foreach (var asset in assetsToBeProcessed)
        {
            // A null here means the reply had no entry for this asset id.
            var updatedAssetData = updatedAssetDataDict.GetValueOrDefault(asset.Id);
            var noFontIoResponseError = isActivation ? ProcessingError.ACTIVATION_ERROR : ProcessingError.DEACTIVTION_ERROR;
            // The error code comes from three cases. With no reply entry it is FONT_IO_ERROR. A
            // reply entry with a message gives ACTIVATION_ERROR or DEACTIVTION_ERROR. A reply
            // entry with an empty message ends as NO_ERROR below.
            var error = updatedAssetData == null ? ProcessingError.FONT_IO_ERROR : noFontIoResponseError;
            // Without a reply entry the fallback message is non-empty, so noError is always false
            // for such assets.
            var errorMessage = updatedAssetData?.ErrorMessage ?? (isActivation ? "Failed to activate font from fontIO due to fontIO crash" : "Failed to deactivate font from fontIO due to FontIO Crash");
            var noError = string.IsNullOrEmpty(errorMessage);

            // For an asset with no reply entry, the local state is computed as failed, the retry
            // count rises from the asset's own value (for example 0 becomes 1), and
            // SyncUnSyncHelper derives the activation path with noError false.
            var localState = updatedAssetData?.LocalState ?? (isActivation
                ? SyncUnSyncHelper.GetProcessedLocalStateForActivation(asset, true)
                : SyncUnSyncHelper.GetProcessedLocalStateForDeactivation(asset, true));
            var retryCount = updatedAssetData?.RetryCount ?? asset.RetryCount + 1;
            var activationPath = updatedAssetData?.ActivationPath ?? SyncUnSyncHelper.GetActivationPath(asset, noError, asset.DownloadedPath);

            // A reply record is added unchanged when present; a record is constructed only for
            // assets the reply left out.
            var updatedAssetDataForNoResponse = updatedAssetData ?? new UpdateAssetData(asset.Id, localState, null, ASSET_JOB_STATE.NONE, null, activationPath, errorMessage, retryCount);
            assetsDataToBeUpdatedInDb.Add(updatedAssetDataForNoResponse);

            // Writing the outcome back onto the input asset lets callers see the same result that
            // goes to the database.
            asset.Error = noError ? ProcessingError.NO_ERROR : error;
            asset.ErrorMessage = errorMessage;
            asset.ActivationPath = activationPath;
        }

        return assetsDataToBeUpdatedInDb;
    }

    private static void DeletePrivateFontFiles(IList<FontActivationResponseAsset> list, IActorRef fileIOActor)
    {
        // An asset qualifies only when its Status is true, its context's purpose is UNSYNCED and
        // the context flags it as an imported font.
        var successfullyUnsyncedFonts = list.Where(IsImportedFontAndSuccessfullyUnsynced);
        var paths = successfullyUnsyncedFonts.Select(GetDownloadPath);

        fileIOActor.Tell(new RequestDeleteFiles(paths.ToList()));
    }

    private static bool IsImportedFontAndSuccessfullyUnsynced(FontActivationResponseAsset asset)
    {
        var context = JsonSerializer.Deserialize<FontActivationDeactivationContext>(asset.Context);
        return context.ProcessingFor == ProcessingForEnum.UNSYNCED && asset.Status && context.IsImportedFont;
    }

    private static string? GetDownloadPath(FontActivationResponseAsset asset)
    {
        // The download path is read from the echoed context, not from the input asset.
        var context = JsonSerializer.Deserialize<FontActivationDeactivationContext>(asset.Context);
        return context.DownloadPath;
    }

}
