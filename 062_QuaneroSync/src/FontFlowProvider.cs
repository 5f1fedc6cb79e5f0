/*
 * Builds Akka.NET stream stages that each take a FontRegistrationBatch, change its
 * ProcessingFontRecord objects in place, and pass the same batch on, so a caller can chain
 * validation, metadata lookup, download, activation or deactivation, database writes, vault usage
 * counts, logging and supervisor notifications. The asynchronous stages handle one batch at a time
 * and talk to the download, vault, CRUD database and sync supervisor actors, which are resolved
 * when each flow is built. The records themselves carry the shared state: the stage, status,
 * error, path and activation state written by one step are what the helper predicates in later
 * steps read. The database update flow, for example, persists whatever earlier steps left behind.
 * A failed validation completes the record with an error in place instead of removing it from the
 * batch. When installing fonts is disabled, activation and deactivation copy files to or delete
 * them from download folders instead of registering fonts.
 */
using System.IO.Abstractions;
using Akka;
using Akka.Actor;
using Akka.Pattern;
using Akka.Streams.Dsl;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontDownload.Contracts.ActorMessages;
using Quanero.FontManager.Contracts.Configs;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.Enums;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.Logger.Contracts.Extensions;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Extensions;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

/// <summary>
/// Holds no per-batch state of its own. Each Create method returns a new flow, and any actors that
/// flow needs are looked up once, when it is built, rather than for each batch.
/// </summary>
public class FontFlowProvider : IFontFlowProvider
{
    private readonly IApplicationPathHelper _applicationPathHelper;
    private readonly IActorDependencyResolver _actorDependencyResolver;
    private readonly IFontFlowsHelper _fontFlowsHelper;
    private readonly IFontRegistrationHelper _fontRegistrationHelper;
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly ILogger<FontFlowProvider> _logger;
    /// <summary>
    /// Supplies the UserId for sync/unsync requests. An empty id turns that step into a
    /// pass-through.
    /// </summary>
    private readonly ISyncContext _syncContext;
    /// <summary>
    /// Read once from the options in the constructor. AllowInstallFonts chooses between registering
    /// fonts and the download-folder path, DownloadFolders lists the copy and delete targets, and
    /// DownloadActivationType goes into every download request.
    /// </summary>
    private readonly SyncConfig _syncConfig;
    private readonly IFontCopyService _fontCopyService;

    public FontFlowProvider(
        IApplicationPathHelper applicationPathHelper,
        IActorDependencyResolver actorDependencyResolver,
        IFontFlowsHelper fontFlowsHelper,
        IFontRegistrationHelper fontRegistrationHelper,
        IActionActorWrapper actionActorWrapper,
        ILogger<FontFlowProvider> logger,
        ISyncContext syncContext,
        IOptions<SyncConfig> syncConfigOptions,
        IFontCopyService fontCopyService)
    {
        _applicationPathHelper = applicationPathHelper;
        _actorDependencyResolver = actorDependencyResolver;
        _fontFlowsHelper = fontFlowsHelper;
        _fontRegistrationHelper = fontRegistrationHelper;
        _actionActorWrapper = actionActorWrapper;
        _logger = logger;
        _syncContext = syncContext;
        _fontCopyService = fontCopyService;
        _syncConfig = syncConfigOptions.Value;
    }

    /// <summary>
    /// Synchronous stage. Records that fail the general request validation are completed with their
    /// error and stay in the batch, where later stages can skip or log them.
    /// </summary>
    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateValidationFlow()
    {
        return Flow.Create<FontRegistrationBatch>()
            .Select(ValidateRecords);
    }

    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateActivationFlow()
    {
        // With parallelism 1 only one batch is being activated at a time, so batches leave this
        // stage in the order they entered.
        return Flow.Create<FontRegistrationBatch>()
            .SelectAsyncUnordered(1, ActivateFonts);
    }

    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateDeactivationFlow()
    {
        return Flow.Create<FontRegistrationBatch>()
            .SelectAsyncUnordered(1, DeactivateFonts);
    }

    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateDownloadFlow()
    {
        // The three actor references are captured by the lambda below, so every batch passing
        // through this flow uses the same actors.
        var fontDownloadActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontDownload);
        var fontVaultActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontVault);
        var crudDbActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);

        return Flow.Create<FontRegistrationBatch>()
            .SelectAsyncUnordered(1,
                batch => DownloadFonts(batch, fontDownloadActor, fontVaultActor, crudDbActor));
    }

    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateFetchMetaDataFlow()
    {
        var crudDbActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);

        return Flow.Create<FontRegistrationBatch>()
            .SelectAsyncUnordered(1,
                batch => FetchMetaData(batch, crudDbActor));
    }

    /// <summary>
    /// The predicate picks the records that are written back; records it rejects are neither
    /// persisted nor changed.
    /// </summary>
    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateDatabaseUpdateFlow(
        Func<ProcessingFontRecord, bool> shouldUpdateRequestInDatabase)
    {
        var crudDbActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);

        return Flow.Create<FontRegistrationBatch>()
            .SelectAsyncUnordered(1, batch => UpdateDatabase(batch, crudDbActor, shouldUpdateRequestInDatabase));
    }

    /// <summary>
    /// allowedActions is handed to ShouldUpdateActivationRecord to decide, record by record,
    /// whether its activation record is rebuilt and saved.
    /// </summary>
    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateActivationRecordUpdateFlow(
        IReadOnlyList<FontRegistrationAction> allowedActions)
    {
        var crudDbActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);

        return Flow.Create<FontRegistrationBatch>()
            .SelectAsyncUnordered(1,
                batch => UpdateActivationRecords(batch, crudDbActor, allowedActions));
    }

    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateUsageCountUpdateFlow()
    {
        var fontVaultActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontVault);

        return Flow.Create<FontRegistrationBatch>()
            .SelectAsyncUnordered(1,
                batch => UpdateFontCacheUsageCount(batch, fontVaultActor));
    }

    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateLoggingFlow()
    {
        return Flow.Create<FontRegistrationBatch>()
            .Select(batch =>
            {
                // A single timestamp serves the whole batch, so every record's log string is
                // computed against the same moment.
                var now = DateTime.UtcNow;
                foreach (var record in batch.Records)
                {
                    // Any error code other than None raises the entry to Error level; records
                    // without an error log at Information.
                    var level = record.Error != FontActivationRequestErrorCode.None
                        ? LogLevel.Error
                        : LogLevel.Information;
                    // The using declaration ends with each loop iteration, so the scope is opened
                    // and disposed once per record.
                    using var _ = _logger.BeginSkipLogRateLimitScope();
                    _logger.Log(level, "[SyncStream] Font Record {RecordDetails}", record.ToLogString(now));
                }

                return batch;
            });
    }

    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateSyncUnsyncVariationsFlow()
    {
        var crudDbActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);

        return Flow.Create<FontRegistrationBatch>()
            .SelectAsyncUnordered(1,
                batch => CreateSyncUnsyncRequests(batch, crudDbActor));
    }

    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateAssetsModifiedAnalyticsFlow()
    {
        var syncSupervisor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.Sync);

        // ToArray copies the list into a new array, but its elements are still the record objects
        // that continue downstream.
        return Flow.Create<FontRegistrationBatch>()
            .Select(batch =>
            {
                // Fire and forget - send analytics event to supervisor for assets modified calculation.
                // TrackAssetsModifiedFromProcessingFontsMessage is intentionally non-blocking.
                syncSupervisor.Tell(
                    new TrackAssetsModifiedFromProcessingFontsMessage(batch.Records.ToArray(),
                        _syncConfig.AllowInstallFonts));

                // The batch moves on at once, without waiting for any reply from the supervisor.
                return batch;
            });
    }

    public Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed> CreateSyncUnsyncAuditFlow()
    {
        var syncSupervisor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.Sync);

        // Unlike the analytics flow, this one sends the batch object itself, so the supervisor and
        // the downstream stages hold the same instance.
        return Flow.Create<FontRegistrationBatch>()
            .Select(batch =>
            {
                // Fire and forget - forward full batch to supervisor for audit tracking
                // TrackSyncUnsyncAuditMessage is intentionally non-blocking
                syncSupervisor.Tell(
                    new TrackSyncUnsyncAuditMessage(batch));
                return batch;
            });
    }

    private async Task<FontRegistrationBatch> UpdateDatabase(
        FontRegistrationBatch batch,
        IActorRef crudDbActor,
        Func<ProcessingFontRecord, bool> shouldUpdateRequestInDatabase)
    {
        // This is a lazy filter, enumerated once by the loop below.
        var recordsToUpdate = batch.Records.Where(shouldUpdateRequestInDatabase);

        var requestsToUpdate = new List<FontActivationRequest>();
        foreach (var record in recordsToUpdate)
        {
            var raw = record.RawSource;

            // Identity and request fields come from RawSource, while MD5, status, error, stage and
            // error message come from the record's current state. StartedAt keeps an existing raw
            // value and otherwise takes the batch start, so a null raw StartedAt with
            // BatchStartTime T gives T. CompletedAt prefers the record's value, so a record value
            // C and a raw value R give C.
            requestsToUpdate.Add(new FontActivationRequest(raw.Id, raw.ActivationId, record.FontMd5, raw.Source,
                raw.Action, raw.Scope, record.Status, raw.Priority, raw.RequestId, record.Error, record.Stage,
                raw.CreatedAt, record.ErrorMessage, raw.UserId, raw.ActivationType, raw.RequestSource, raw.PsName,
                raw.StyleId, raw.ActivationContext, raw.ActivationContextUpdateMode,
                startedAt: raw.StartedAt ?? record.BatchStartTime,
                completedAt: record.CompletedAt ?? raw.CompletedAt));
        }

        // When no record matches, no database round trip is made.
        if (requestsToUpdate.Count == 0)
        {
            return batch;
        }

        var updateRequest = new BulkUpdateEntityMessage<FontActivationRequest>
        {
            DbId = DbId.UnifiedDb,
            Entities = requestsToUpdate
        };

        // The response is awaited but not inspected, and the records are not changed here.
        await _actionActorWrapper.AskActor<BulkUpdateEntityResponse<FontActivationRequest>>(crudDbActor,
            updateRequest);
        return batch;
    }

    private async Task<FontRegistrationBatch> ActivateFonts(FontRegistrationBatch batch)
    {
        // With installing disabled, fonts are never registered; the download-folder path handles
        // the batch, and its returned list is not used.
        if (!_syncConfig.AllowInstallFonts)
        {
            await HandleActivationWithoutInstall(batch.Records);
            return batch;
        }

        // Only records accepted by IsActivationRequired take part. The SplitBy predicate tests for
        // the Activated state: the first group is finished below as already activated, and the
        // second is validated before going to Activate.
        var (recordsToProcess, recordsNotRequiredToProcess) =
            batch.Records.Where(_fontFlowsHelper.IsActivationRequired).SplitBy(x =>
                x.FontActivationState == FontActivationState.Activated);

        // Failing records are completed in place, with FontActivationFailed passed as the error
        // code to the result conversion.
        var validRecords =
            ValidateAndFailInvalidRecords(recordsNotRequiredToProcess, _fontFlowsHelper.ValidateRequestForActivation,
                FontActivationRequestErrorCode.FontActivationFailed);

        if (validRecords.Count > 0)
        {
            _fontRegistrationHelper.Activate(validRecords);
        }

        foreach (var record in recordsToProcess)
        {
            // ActivationRecord is dereferenced without a null check, so records in this group must
            // already have one. Its RegistrationHandle and Scope are reused instead of registering
            // the font again.
            _fontRegistrationHelper.HandleFontActivationCompletion(record, null, "Already Activated",
                record.ActivationRecord!.RegistrationHandle);
            record.Scope = record.ActivationRecord.Scope;
            record.FontActivationState = FontActivationState.Activated;
            record.Error = FontActivationRequestErrorCode.None;
        }

        return batch;
    }

    private async Task<IList<ProcessingFontRecord>> HandleActivationWithoutInstall(
        IList<ProcessingFontRecord> records)
    {
        // This lazy query is evaluated separately by each loop below, so the eligibility check
        // runs once per loop for each record.
        var recordsToProcess = records.Where(_fontFlowsHelper.IsActivationRequired);

        if (_syncConfig.DownloadFolders.Count > 0)
        {
            // Only Local-source records are copied, and only when at least one download folder is
            // configured; their FontPath must be set. Remote records are marked done without any
            // copy.
            foreach (var record in recordsToProcess.Where(x => x.Source == FontSource.Local))
            {
                await _fontCopyService.CopyFontToDownloadFoldersAsync(record.FontPath!,
                    _syncConfig.DownloadFolders);
            }
        }

        foreach (var record in recordsToProcess)
        {
            // Without installation, a record ends in the Deactivated state even for an activation
            // request, while its stage, error and completion mark report success.
            record.FontActivationState = FontActivationState.Deactivated;
            record.MarkCompleted();
            record.Stage = FontActivationRequestStage.Complete;
            record.Error = FontActivationRequestErrorCode.None;
            record.ErrorMessage = string.Empty;
        }

        return records;
    }

    private async Task<FontRegistrationBatch> DeactivateFonts(FontRegistrationBatch batch)
    {
        if (!_syncConfig.AllowInstallFonts)
        {
            await HandleDeactivationWithoutInstall(batch.Records);
            return batch;
        }

        // The SplitBy predicate tests for the Deactivated state. The first group is finished below
        // as already deactivated, and the second is validated before going to Deactivate.
        var (recordsToProcess, recordsNotRequiredToProcess) =
            batch.Records.Where(_fontFlowsHelper.IsDeactivationRequired).SplitBy(x =>
                x.FontActivationState == FontActivationState.Deactivated);

        var validRecords = ValidateAndFailInvalidRecords(recordsNotRequiredToProcess,
            _fontFlowsHelper.ValidateRequestForDeactivation, FontActivationRequestErrorCode.FontDeactivationFailed);

        if (validRecords.Count > 0)
        {
            _fontRegistrationHelper.Deactivate(validRecords);
        }

        foreach (var record in recordsToProcess)
        {
            _fontRegistrationHelper.HandleFontDeactivationCompletion(record, null, "Already Deactivated");
            record.FontActivationState = FontActivationState.Deactivated;
            // Scope becomes FullRefresh here, the same as on the no-install path.
            record.Scope = FontActivationScope.FullRefresh;
            record.Error = FontActivationRequestErrorCode.None;
        }

        // Selects validated records that also list FontActivation among their RequiredActions and
        // still have no error. The query is lazy, so Error is read after Deactivate has run. These
        // records go back to the activating stage with the scope from their raw request.
        var missingFileRecords = validRecords.Where(r =>
            r.RequiredActions.Contains(FontRegistrationAction.FontActivation) &&
            r.Error == FontActivationRequestErrorCode.None);

        foreach (var record in missingFileRecords)
        {
            // Keep Processing so downstream audit flows can persist the result.
            record.Status = RequestStatus.InProgress;
            record.Stage = FontActivationRequestStage.Activating;
            record.Scope = record.RawSource.Scope;
        }

        return batch;
    }

    private async Task<IList<ProcessingFontRecord>> HandleDeactivationWithoutInstall(
        IList<ProcessingFontRecord> records)
    {
        var eligibleRecords = records.Where(_fontFlowsHelper.IsDeactivationRequired);

        foreach (var record in eligibleRecords)
        {
            // A null FontPath becomes an empty name, which skips the delete; the record is still
            // marked deactivated and complete.
            var fileName = Path.GetFileName(record.FontPath ?? "");

            if (!string.IsNullOrEmpty(fileName) && _syncConfig.DownloadFolders.Count > 0)
            {
                await _fontCopyService.DeleteFontFromDownloadFoldersAsync(fileName, _syncConfig.DownloadFolders);
            }

            record.FontActivationState = FontActivationState.Deactivated;
            record.MarkCompleted();
            record.Stage = FontActivationRequestStage.Complete;
            record.Scope = FontActivationScope.FullRefresh;
            record.Error = FontActivationRequestErrorCode.None;
        }

        return records;
    }

    private async Task<FontRegistrationBatch> DownloadFonts(
        FontRegistrationBatch batch,
        IActorRef fontDownloadActor,
        IActorRef fontVaultActor,
        IActorRef crudDbActor)
    {
        // An empty batch skips both the vault lookup and the download.
        if (batch.Records.Count == 0)
        {
            return batch;
        }

        // Add local font paths before evaluation
        var updatedBatch = await GetRemoteFontPaths(batch, fontVaultActor);
        // The split runs after the vault lookup, so IsDownloadRequired sees the paths that were
        // just filled in.
        var (recordsToProcess, recordsNotRequiredToProcess) = updatedBatch.Records.SplitBy(_fontFlowsHelper.IsDownloadRequired);
        // Of the records that need no download, those the helper reports as ready for activation
        // are moved to the Activating stage below.
        var recordsAlreadyExists = recordsNotRequiredToProcess.Where(_fontFlowsHelper.IsReadyForActivation);

        var eligibleRecords = ValidateAndFailInvalidRecords(recordsToProcess,
            _fontFlowsHelper.ValidateRequestForDownload, FontActivationRequestErrorCode.FontDownloadFailed);

        // This lazy projection runs over the validated list, so the requests are built whenever
        // Requests is enumerated.
        var newRequests = eligibleRecords.Select(CreateDownloadRequest);

        var fontDownloadRequest = new AddFontDownloadRequest
        {
            Requests = newRequests  // Pass all valid new download requests
        };

        // Mark fonts that already exist on disk as ready for the activation flow
        foreach (var record in recordsAlreadyExists)
        {
            record.Stage = FontActivationRequestStage.Activating;
        }

        // When no download is eligible, there is no stage change, database write or download call;
        // records already on disk keep the Activating stage set above.
        if (!fontDownloadRequest.Requests.Any())
        {
            return updatedBatch;
        }

        foreach (var record in eligibleRecords)
        {
            // FontPath is cleared here. Downloading is also the marker the database update just
            // below selects on.
            record.Stage = FontActivationRequestStage.Downloading;
            record.FontPath = string.Empty;
        }

        // Persists only the records just marked Downloading, and does so before the download actor
        // is asked.
        await UpdateDatabase(updatedBatch, crudDbActor,
            record => record.Stage == FontActivationRequestStage.Downloading);

        var response =
            await _actionActorWrapper.AskActor<AddFontDownloadRequestResponse>(fontDownloadActor,
                fontDownloadRequest);

        // Handle any failures from add operation
        foreach (var record in eligibleRecords)
        {
            // A single request carries all eligible records, so one exception from the add call
            // fails every one of them together.
            if (response.Exception != null)
            {
                record.Error = FontActivationRequestErrorCode.FontDownloadFailed;
                record.ErrorMessage = $"Failed to add font download request: {response.Exception.Message}";
                record.MarkCompleted();
                record.Stage = FontActivationRequestStage.Complete;
            }
        }

        return updatedBatch;
    }

    private FontDownloadRequest CreateDownloadRequest(ProcessingFontRecord record)
    {
        // Each request targets the application's Fonts folder with no file name. It gets a new
        // GUID as its id, Pending status, a priority mapped from the request source and a lane
        // chosen by the helper.
        var fontFolderPath = _applicationPathHelper.GetFolder(ApplicationFolder.Fonts);
        var downloadLane = _fontFlowsHelper.CalculateDownloadLane(record);

        return new FontDownloadRequest(Guid.NewGuid().ToString(), fontMd5: record.FontMd5,
            fontDownloadFolder: fontFolderPath,
            fileName: null,
            priority: record.RawSource.RequestSource.ToPriority(),
            RequestStatus.Pending, DateTime.UtcNow, FontDownloadRequestErrorCode.None, string.Empty,
            fontActivationType: _syncConfig.DownloadActivationType,
            requestId: record.RawSource.RequestId, lane: downloadLane);
    }

    /// <summary>
    /// Only Remote records with an MD5 and no path are looked up. An empty lookup set returns before
    /// asking the vault.
    /// </summary>
    private static async Task<FontRegistrationBatch> GetRemoteFontPaths(FontRegistrationBatch batch,
        IActorRef fontVaultActor)
    {
        var fontMd5s = batch.Records
            .Where(x => !string.IsNullOrEmpty(x.FontMd5) && string.IsNullOrEmpty(x.FontPath) &&
                        x.Source == FontSource.Remote)
            .Select(x => x.FontMd5)!;

        if (!fontMd5s.Any())
            return batch;


        var fontPathByMd5SMessage = new GetFontPathByMd5S(fontMd5s);
        // The vault is asked directly on the actor reference, not through _actionActorWrapper as
        // the other steps do.
        var fontPathResponse =
            await fontVaultActor.Ask<GetFontPathByMd5SResponse>(fontPathByMd5SMessage);

        // Applies to every record, not only the Remote ones queried. Any record whose MD5 is in the
        // response takes the vault path. Records missing from the response keep their current
        // path.
        foreach (var record in batch.Records)
            record.FontPath = (record.FontMd5 is null ? null : fontPathResponse.FontPaths.GetValueOrDefault(record.FontMd5)) ?? record.FontPath;

        return batch;
    }

    private async Task<FontRegistrationBatch> UpdateActivationRecords(
        FontRegistrationBatch batch,
        IActorRef crudDbActor,
        IReadOnlyList<FontRegistrationAction> allowedActions)
    {
        var activationRecordsToUpdate = new List<FontActivationRecord>();
        foreach (var record in batch.Records)
        {
            // Records the helper rejects for the allowed actions keep their current
            // ActivationRecord.
            if (!_fontFlowsHelper.ShouldUpdateActivationRecord(record, allowedActions))
            {
                continue;
            }

            // The rebuilt activation record is stored on the record as well as queued for the bulk
            // update, so later stages read the new one.
            record.ActivationRecord = _fontFlowsHelper.CreateActivationRecord(record);
            activationRecordsToUpdate.Add(record.ActivationRecord);
        }

        if (activationRecordsToUpdate.Count == 0)
        {
            return batch;
        }

        var updateRequest = new BulkUpdateEntityMessage<FontActivationRecord>
        {
            DbId = DbId.UnifiedDb,
            Entities = activationRecordsToUpdate
        };

        // All rebuilt records go in a single bulk update, and the response is not inspected.
        await _actionActorWrapper.AskActor<BulkUpdateEntityResponse<FontActivationRecord>>(crudDbActor, updateRequest);
        return batch;
    }

    private async Task<FontRegistrationBatch> FetchMetaData(FontRegistrationBatch batch, IActorRef crudDbActor)
    {
        // Font metadata is looked up only for Local records that lack it. OS metadata is looked up
        // for any record that lacks it, whatever its source.
        var recordsForFontMetaData = batch.Records.Where(r =>
            r.MetaData == null && r.Source == FontSource.Local);
        var recordsForOsMetaData =
            batch.Records.Where(r => r.OsMetaData == null);
        // Empty keys are dropped and duplicates removed, so two records sharing an MD5 need only
        // one lookup key.
        var fontMetaDataMd5sToFetch = recordsForFontMetaData
            .Select(r => r.FontMd5)
            .Where(md5 => !string.IsNullOrEmpty(md5))
            .Distinct();
        var activationIdsToFetch = recordsForOsMetaData
            .Select(r => r.ActivationId)
            .Where(id => !string.IsNullOrEmpty(id))
            .Distinct();

        // If neither lookup has keys, the batch is returned untouched and no actor is asked.
        var fetchFontMetaData = fontMetaDataMd5sToFetch.Any();
        var fetchActivationMetaData = activationIdsToFetch.Any();
        if (!fetchFontMetaData && !fetchActivationMetaData)
        {
            return batch; // Nothing to fetch
        }

        var installedMetaDataByActivationId = new Dictionary<string, InstalledFontsMetaData>();

        if (fetchActivationMetaData)
        {
            var getInstalledMetaDataMessage =
                new GetInstalledFontsMetaDataByActivationIdsMessage(activationIdsToFetch);
            var response =
                await _actionActorWrapper.AskActor<GetInstalledFontsMetaDataByActivationIdsResponse>(crudDbActor,
                    getInstalledMetaDataMessage);
            // This lookup runs only when there are activation ids. Otherwise the empty dictionary
            // remains, so the merge below keeps the existing values.
            installedMetaDataByActivationId = response.MetaData.ToDictionary();
        }

        var fontMetaDataByMd5 = new Dictionary<string, FontMetaData>();
        if (fetchFontMetaData)
        {
            var getFontMetaDataMessage = new Database.Contracts.ActorMessages.FontMetaDataMessages
                .GetFontMetaDataByFontMd5SMessage(fontMetaDataMd5sToFetch);
            var fontResponse =
                await _actionActorWrapper.AskActor<Database.Contracts.ActorMessages.FontMetaDataMessages
                    .GetFontMetaDataResponse>(crudDbActor, getFontMetaDataMessage);
            fontMetaDataByMd5 = fontResponse.FontMetaData.ToDictionary();
        }

        // Update batch records with modal Data
        foreach (var record in batch.Records.Where(r => !string.IsNullOrEmpty(r.FontMd5) || !string.IsNullOrEmpty(r.ActivationId)))
        {
            // Update OS Metadata
            record.OsMetaData =
                (record.ActivationId is null ? null : installedMetaDataByActivationId.GetValueOrDefault(record.ActivationId)) ?? record.OsMetaData;

            // A missing key leaves the existing value: a record whose MD5 is absent from the
            // response keeps its MetaData, which may be null.
            record.MetaData =
                (record.FontMd5 is null ? null : fontMetaDataByMd5.GetValueOrDefault(record.FontMd5)) ?? record.MetaData;

            // Update font psName, preferring OS metadata, then the current name, then font metadata
            record.FontPsName = (record.OsMetaData?.PsName ?? string.Empty)
                .CoalesceWith(record.FontPsName)
                .CoalesceWith(record.MetaData?.PsName ?? string.Empty);
        }

        return batch;
    }

    private async Task<FontRegistrationBatch> CreateSyncUnsyncRequests(
        FontRegistrationBatch batch,
        IActorRef crudDbActor)
    {
        // The user id is read from the sync context for each batch rather than once when the flow
        // is built.
        var userId = _syncContext.UserId;

        // If we don't have a current user, skip this step
        if (string.IsNullOrEmpty(userId))
        {
            _logger.LogDebug("[SyncStream] No current user found, skipping sync/unsync request creation");
            return batch;
        }

        var syncUnsyncRequests = new List<FontSyncUnsyncRequest>();

        // Create sync/unsync requests for all eligible records
        foreach (var record in batch.Records)
        {
            // Only records the helper marks for server sync produce a request. Each request
            // carries the user, the MD5, and the style and request ids from the raw source.
            if (_fontFlowsHelper.IsRecordToBeSyncedOnServer(record))
            {
                var styleId = record.RawSource.StyleId;
                var requestId = record.RawSource.RequestId;

                syncUnsyncRequests.Add(new(userId, record.FontMd5, GetSyncUnsyncAction(record), styleId, requestId));
            }
        }

        // If no records to process, return early
        if (syncUnsyncRequests.Count <= 0)
        {
            return batch;
        }

        // Send batch to CrudDbActor
        var createBatchMessage = new CreateFontSyncUnsyncRequestMessage(syncUnsyncRequests);
        // All requests of the batch go in one message; the response is awaited but not inspected.
        await _actionActorWrapper.AskActor<CreateFontSyncUnsyncRequestResponse>(crudDbActor, createBatchMessage);

        return batch;
    }

    /// <summary>
    /// Sync needs both an Activated target and a Static activation record. A record targeting
    /// Activated whose ActivationRecord is null or of another type also gets Unsync.
    /// </summary>
    private static FontSyncUnsyncAction GetSyncUnsyncAction(ProcessingFontRecord record)
    {
        // If this is an activation request, treat as sync
        if (record.TargetActivationState == FontActivationState.Activated &&
            record.ActivationRecord?.ActivationType == ActivationType.Static)
        {
            return FontSyncUnsyncAction.Sync;
        }

        // For deactivation, treat as unsync
        return FontSyncUnsyncAction.Unsync;
    }

    private FontRegistrationBatch ValidateRecords(FontRegistrationBatch batch)
    {
        // The returned list of valid records is discarded; this stage only marks the failures on
        // the records themselves.
        ValidateAndFailInvalidRecords(batch.Records, _fontFlowsHelper.ValidateRequest);
        return batch;
    }

    /// <summary>
    /// This adapter overload turns each ValidationResult into a FontValidationResult, passing
    /// errorCode to the conversion, and then defers to the overload below.
    /// </summary>
    private static List<ProcessingFontRecord> ValidateAndFailInvalidRecords(
        IEnumerable<ProcessingFontRecord> records,
        Func<ProcessingFontRecord, ValidationResult> validateFunc,
        FontActivationRequestErrorCode errorCode)
    {
        return ValidateAndFailInvalidRecords(records,
            record => FontValidationResultHelper.ToFontValidationResult(validateFunc(record), errorCode));
    }

    private static List<ProcessingFontRecord> ValidateAndFailInvalidRecords(
        IEnumerable<ProcessingFontRecord> records,
        Func<ProcessingFontRecord, FontValidationResult> validateFunction)
    {
        // Returns the valid records in input order. Failing records are finished in place, with a
        // completion mark, the Complete stage, and the error code and message from the result, and
        // are left out of the list. Empty input gives an empty list. The input is enumerated once,
        // so a lazy query is evaluated here.
        var validRecords = new List<ProcessingFontRecord>();

        foreach (var record in records)
        {
            var validationResult = validateFunction(record);

            if (validationResult.IsValid)
            {
                validRecords.Add(record);
            }
            else
            {
                record.MarkCompleted();
                record.Stage = FontActivationRequestStage.Complete;
                record.Error = validationResult.ErrorCode;
                record.ErrorMessage = validationResult.ErrorMessage;
            }
        }

        return validRecords;
    }

    private async Task<FontRegistrationBatch> UpdateFontCacheUsageCount(FontRegistrationBatch batch,
        IActorRef fontVaultActor)
    {
        var usageEligibleRecords = new List<ProcessingFontRecord>();
        // Eligibility comes from the helper. The split is on Action: FontActivation adds usage,
        // and every other action removes it.
        usageEligibleRecords.AddRange(batch.Records.Where(_fontFlowsHelper.IsEligibleToProcessForFontUsageCountUpdate));

        var (recordsToActivate, deactivatedRecords) =
            usageEligibleRecords.SplitBy(r => r.Action == FontRegistrationAction.FontActivation);

        // Update Font Cache Add
        // activating only once
        if (recordsToActivate.Count > 0)
        {
            // Records without a path are skipped, and duplicate MD5s collapse to the first. For
            // example, activation records with MD5s A, A and B, all with paths, produce two
            // models.
            var usageModels = recordsToActivate
                .Where(r => !string.IsNullOrEmpty(r.FontPath))
                .Select(r => new Quanero.Shareable.Contracts.DataModal.FontUsageModel
                {
                    FontMd5 = r.FontMd5,
                    FontPath = r.FontPath
                })
                .DistinctBy(m => m.FontMd5)
                .ToList();

            // If every activating record lacked a path, no add message is sent.
            if (usageModels.Count > 0)
            {
                var addFontUsageMessage = new AddFontUsage(usageModels);
                await _actionActorWrapper.AskActor<AddFontUsageResponse>(fontVaultActor, addFontUsageMessage);

                _logger.LogInformation(
                    "[SyncStream] Add font usage completed for {Count} activated fonts",
                        usageModels.Count);
            }
        }

        // Update Font Cache Remove
        // deactivating only once
        if (deactivatedRecords.Count > 0)
        {
            // Removal needs only MD5s and applies no path filter. Duplicates collapse, so two
            // deactivations of A send A once.
            var fontMd5s = deactivatedRecords.Select(r => r.FontMd5).Distinct().ToList();
            var removeFontUsageMessage = new RemoveFontUsage(fontMd5s);
            await _actionActorWrapper.AskActor<RemoveFontUsageResponse>(fontVaultActor, removeFontUsageMessage);

            _logger.LogInformation(
                "[SyncStream] Remove font usage completed for {Count} deactivated fonts",
                fontMd5s.Count);
        }

        // Only the vault's usage counts change here; the records are not modified.
        return batch;
    }
}
