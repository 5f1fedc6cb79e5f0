/*
 * Runs one Akka stream per materialization that repeatedly asks the font-details CRUD actor for a
 * user's pending sync/unsync requests, sends them to GraphQL activate or deactivate mutations,
 * writes each record's new status back, and sums the outcomes. Data moves in a straight line: the
 * polling source emits one batch per poll, the process flow mutates the records in place, the
 * update flow bulk-writes them, and the sink keeps running totals. The same CRUD actor is used for
 * polling and for writing back. The stream ends when cancellation is requested, after enough
 * consecutive empty polls, or when polling throws.
 */
using Akka.Actor;
using Akka.Streams;
using Akka.Streams.Dsl;
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Akka;

namespace Quanero.Sync;

/// <summary>
/// Client-side flow orchestrator for font sync/unsync operations.
/// Opens ONE Akka stream that continuously polls for pending sync/unsync requests,
/// processes them (activateVariation / deactivateVariation), and records results back to the DB.
///
/// This flow only handles SYNC and UNSYNC actions.
/// </summary>
public class FontSyncUnsyncFlowOrchestrator : IFontSyncUnsyncFlowOrchestrator
{
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly IActorDependencyResolver _actorDependencyResolver;
    private readonly IGqlClient _gqlClient;
    private readonly ILogger<FontSyncUnsyncFlowOrchestrator> _logger;
    /// <summary>
    /// Holds the batch size, the empty-poll limit and delay, and the retry limit, all read once in
    /// the constructor.
    /// </summary>
    private readonly SyncConfig _config;

    public FontSyncUnsyncFlowOrchestrator(
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        IGqlClient gqlClient,
        IOptions<SyncConfig> syncConfig,
        ILogger<FontSyncUnsyncFlowOrchestrator> logger)
    {
        _actionActorWrapper = actionActorWrapper;
        _actorDependencyResolver = actorDependencyResolver;
        _gqlClient = gqlClient;
        _logger = logger;
        _config = syncConfig.Value;
    }

    /// <inheritdoc />
    public IRunnableGraph<Task<FontSyncUnsyncStreamSinkDetails>> CreateRunnableGraph(
        string userId,
        DateTimeOffset requestCreatedBefore,
        CancellationToken cancellationToken = default)
    {
        // Fails when the graph is built rather than partway through a run, and names the parameter
        // "gqlClient".
        ArgumentNullException.ThrowIfNull(_gqlClient, "gqlClient");

        // Resolved once per graph and shared by the source and the update flow.
        var fontDetailsActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.FontDetailsMetaCrudRepository);

        var source = CreateSource(userId, requestCreatedBefore, fontDetailsActor, cancellationToken);
        var processFlow = CreateProcessFlow(cancellationToken);
        var updateDbFlow = CreateUpdateDbFlow(fontDetailsActor, cancellationToken);
        var sink = CreateSink();

        // Keep.Right makes the sink's aggregate task the materialized value. Nothing runs until
        // the graph is materialized.
        return source
            .Via(processFlow)
            .Via(updateDbFlow)
            .ToMaterialized(sink, Keep.Right);
    }

    /// <summary>
    /// Creates a source that polls the database for pending font sync/unsync requests.
    /// Waits N ms after each empty poll before polling again.
    /// </summary>
    private Source<IList<SyncUnsyncRequestProcessingRecord>, NotUsed> CreateSource(
        string userId,
        DateTimeOffset requestCreatedBefore,
        IActorRef crudDbActor,
        CancellationToken cancellationToken)
    {
        // The unfold state counts consecutive empty polls. It starts at 0 for every
        // materialization.
        return Source.UnfoldAsync<int, IList<SyncUnsyncRequestProcessingRecord>>(
            0, blankMsgCount => PollRequests(userId, requestCreatedBefore, crudDbActor, blankMsgCount, cancellationToken));
    }

    /// <summary>
    /// Returns None to end the stream, or the next state with a batch to emit. The
    /// requestCreatedBefore cutoff stays the same for every poll in a run.
    /// </summary>
    private async Task<Akka.Util.Option<(int, IList<SyncUnsyncRequestProcessingRecord>)>> PollRequests(
        string userId,
        DateTimeOffset requestCreatedBefore,
        IActorRef crudDbActor,
        int blankMsgCount,
        CancellationToken cancellationToken)
    {
        try
        {
            // Checked before querying. With a limit of 3, empty polls move the state 0→1→2→3, and
            // the fourth call stops without asking the actor, so the stream ends after three empty
            // polls and their delays.
            if (cancellationToken.IsCancellationRequested || blankMsgCount >= _config.MaxBlankMsgCountToStopStream)
            {
                return Akka.Util.Option<(int, IList<SyncUnsyncRequestProcessingRecord>)>.None;
            }

            // Every poll asks for page 1, because the state carries no page number.
            var paginationInput = new PaginationInput
            {
                Page = 1,
                PageSize = _config.FontSyncUnsyncBatchSize
            };

            var message = new GetFontSyncUnsyncRequestsToProcessMessage(
                userId,
                paginationInput,
                requestCreatedBefore,
                null);

            var response = await _actionActorWrapper.AskActor<GetFontSyncUnsyncRequestsToProcessResponse>(
                crudDbActor,
                message,
                cancellationToken);

            // Rethrown so the catch below logs it and ends the stream.
            if (response.Exception != null)
            {
                throw response.Exception;
            }

            if (response.Requests.Count > 0)
            {
                var records = response.Requests
                    .Select(r => new SyncUnsyncRequestProcessingRecord(r))
                    .ToList();

                _logger.LogInformation("[SyncUnsyncStream] Polled {Count} pending requests for user {UserId}",
                    response.Requests.Count, userId);

                // A non-empty poll resets the empty-poll counter to 0, so only an unbroken run of
                // empty polls ends the stream.
                return Akka.Util.Option<(int, IList<SyncUnsyncRequestProcessingRecord>)>.Create((0, records));
            }

            // A cancellation during this wait throws, and the catch below ends the stream.
            await Task.Delay(_config.WaitTimeOutAfterBlankMsgMilliSeconds, cancellationToken);
            // The empty batch still goes downstream. Later stages treat it as a no-op that adds
            // zero to the totals.
            return Akka.Util.Option<(int, IList<SyncUnsyncRequestProcessingRecord>)>.Create(
                (blankMsgCount + 1, new List<SyncUnsyncRequestProcessingRecord>()));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "[SyncUnsyncStream] Error polling requests");
            // Any polling error completes the stream normally rather than failing it, so the
            // sink's task still returns the totals gathered so far.
            return Akka.Util.Option<(int, IList<SyncUnsyncRequestProcessingRecord>)>.None;
        }
    }

    /// <summary>
    /// Creates a flow that processes a batch of SYNC and/or UNSYNC requests.
    /// Groups requests by action and processes in one pass each.
    /// </summary>
    private Flow<IList<SyncUnsyncRequestProcessingRecord>, IList<SyncUnsyncRequestProcessingRecord>, NotUsed> CreateProcessFlow(
        CancellationToken cancellationToken)
    {
        // A parallelism of 1 processes one batch at a time, so batches cannot overlap even though
        // the unordered variant is used.
        return Flow.Create<IList<SyncUnsyncRequestProcessingRecord>>()
            .SelectAsyncUnordered(1, requests => ProcessRequests(requests, cancellationToken));
    }

    private async Task<IList<SyncUnsyncRequestProcessingRecord>> ProcessRequests(
        IList<SyncUnsyncRequestProcessingRecord> requests,
        CancellationToken cancellationToken)
    {
        // Records whose Action is not Sync all go to the deactivate path.
        var (syncRequests, unSyncRequests) = requests.SplitBy(r => r.Action == FontSyncUnsyncAction.Sync);

        if (syncRequests.Count > 0)
        {
            // Sync runs to completion before unsync starts.
            await ProcessSyncBatch(syncRequests, cancellationToken);
        }

        if (unSyncRequests.Count > 0)
        {
            await ProcessUnsyncBatch(unSyncRequests, cancellationToken);
        }

        // Returns the same list instance, whose records now carry their updated status fields.
        return requests;
    }

    /// <summary>
    /// Processes a batch of SYNC (activate) requests via GraphQL mutation.
    /// Each request must have a StyleId populated.
    /// </summary>
    private async Task ProcessSyncBatch(IList<SyncUnsyncRequestProcessingRecord> requests, CancellationToken cancellationToken)
    {
        _logger.LogInformation("[SyncUnsyncStream] Activating {Count} fonts via activateVariation mutation",
            requests.Count);

        // A null or empty StyleId counts as missing.
        var (withStyleId, missingStyleId) = requests.SplitBy(x => !string.IsNullOrEmpty(x.StyleId));

        // Fail any missing StyleId requests up-front
        foreach (var r in missingStyleId)
        {
            r.ErrorCode = FontSyncUnsyncErrorCode.ProcessingFailed;
            r.ErrorMessage = "Missing StyleId for Sync request - cannot process without StyleId";
            r.UpdatedStatus = RequestStatus.Failed;
        }

        // Skips the mutation when every Sync record lacked a StyleId.
        if (withStyleId.Count == 0)
        {
            return;
        }

        var processableList = withStyleId.ToList();

        try
        {
            var syncRequest = new ActivateVariationRequest
            {
                Variations = processableList.Select(r => new ActivateVariationItem
                {
                    Md5 = r.FontMd5,
                    StyleId = r.StyleId!
                }).ToList()
            };

            var activatedMd5s = await _gqlClient.ActivateVariationAsync(syncRequest, cancellationToken);
            // MD5 matching ignores case, so a returned "ABC" confirms a record with FontMd5 "abc".
            // Records with the same MD5 all get the same outcome.
            var activatedSet = activatedMd5s.ToHashSet(StringComparer.OrdinalIgnoreCase);

            foreach (var r in processableList)
            {
                var wasActivated = activatedSet.Contains(r.FontMd5);
                // Any record whose MD5 the server does not return fails without a retry. Only an
                // exception leads to a retry.
                r.ErrorCode = wasActivated ? FontSyncUnsyncErrorCode.None : FontSyncUnsyncErrorCode.ProcessingFailed;
                r.ErrorMessage = wasActivated ? string.Empty : "Server did not confirm activation for this font";
                r.UpdatedStatus = wasActivated ? RequestStatus.Completed : RequestStatus.Failed;
            }
        }
        catch (Exception ex)
        {
            // On an exception, no per-record confirmation is known, so the whole batch goes
            // through retry marking.
            _logger.LogWarning(ex, "[SyncUnsyncStream] Error during activateVariation for {Count} fonts - marking for retry",
                requests.Count);
            MarkRecordsForRetryAsync(requests, ex);
        }
    }

    /// <summary>
    /// Processes a batch of UNSYNC (deactivate) requests via GraphQL mutation.
    /// </summary>
    private async Task ProcessUnsyncBatch(IList<SyncUnsyncRequestProcessingRecord> requests, CancellationToken cancellationToken)
    {
        _logger.LogInformation("[SyncUnsyncStream] Deactivating {Count} fonts via deactivateVariation mutation",
            requests.Count);

        try
        {
            // Unsync records need no StyleId. All of them go into a single mutation by MD5.
            var unSyncRequest = new DeactivateVariationRequest
            {
                Md5s = requests.Select(r => r.FontMd5).ToList()
            };

            var deactivatedMd5s = await _gqlClient.DeactivateVariationAsync(unSyncRequest, cancellationToken);
            var deactivatedSet = deactivatedMd5s.ToHashSet(StringComparer.OrdinalIgnoreCase);

            foreach (var r in requests)
            {
                // Matched the same way as activation: case-insensitive membership in the returned
                // MD5 set.
                var wasDeactivated = deactivatedSet.Contains(r.FontMd5);
                r.ErrorCode = wasDeactivated ? FontSyncUnsyncErrorCode.None : FontSyncUnsyncErrorCode.ProcessingFailed;
                r.ErrorMessage = wasDeactivated ? string.Empty : "Server did not confirm deactivation for this font";
                r.UpdatedStatus = wasDeactivated ? RequestStatus.Completed : RequestStatus.Failed;
            }
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "[SyncUnsyncStream] Error during deactivateVariation for {Count} fonts - marking for retry",
                requests.Count);
            MarkRecordsForRetryAsync(requests, ex);
        }
    }

    /// <summary>
    /// Marks failed records for retry (increments retry count or writes ExceededMaxRetryCount).
    /// </summary>
    private void MarkRecordsForRetryAsync(IList<SyncUnsyncRequestProcessingRecord> records, Exception? ex)
    {
        // The retry count is incremented before this limit is compared.
        var maxRetries = _config.FontSyncUnsyncMaxRetryCount;

        foreach (var r in records)
        {
            r.RetryCount++;
            r.ErrorMessage = ex?.Message ?? "Unknown error";

            // With a limit of 3, a record at RetryCount 2 becomes 3 and goes back to Pending,
            // while one at 3 becomes 4 and fails for good.
            if (r.RetryCount > maxRetries)
            {
                r.ErrorCode = FontSyncUnsyncErrorCode.ExceededMaxRetryCount;
                r.UpdatedStatus = RequestStatus.Failed;
            }
            else
            {
                // Pending again, so the next poll picks the request up and retries it.
                r.ErrorCode = FontSyncUnsyncErrorCode.RetryPending;
                r.UpdatedStatus = RequestStatus.Pending;
            }
        }
    }

    /// <summary>
    /// Creates a flow that writes processed records back to the database.
    /// </summary>
    private Flow<IList<SyncUnsyncRequestProcessingRecord>, IList<SyncUnsyncRequestProcessingRecord>, NotUsed> CreateUpdateDbFlow(
        IActorRef crudDbActor,
        CancellationToken cancellationToken)
    {
        // One write at a time, so a batch's database update finishes before the next batch is
        // written.
        return Flow.Create<IList<SyncUnsyncRequestProcessingRecord>>()
            .SelectAsyncUnordered(1, records => UpdateRecordsInDb(records, crudDbActor, cancellationToken));
    }

    private async Task<IList<SyncUnsyncRequestProcessingRecord>> UpdateRecordsInDb(
        IList<SyncUnsyncRequestProcessingRecord> records,
        IActorRef crudDbActor,
        CancellationToken cancellationToken)
    {
        // Batches from empty polls skip the database round-trip.
        if (records.Count == 0)
        {
            return records;
        }

        // Each record is converted back into an entity carrying the status, error and retry values
        // set earlier.
        var entities = records.Select(r => r.ToFontSyncUnsyncRequest());

        var message = new BulkUpdateEntityMessage<FontSyncUnsyncRequest>
        {
            DbId = DbId.UnifiedDb,
            Entities = entities
        };

        // The response content is ignored. A faulted ask fails this stage, which fails the stream
        // and the sink's task.
        _ = await _actionActorWrapper.AskActor<BulkUpdateEntityResponse<FontSyncUnsyncRequest>>(
            crudDbActor, message, cancellationToken);

        return records;
    }

    /// <summary>
    /// Creates the sink that aggregates processing results.
    /// </summary>
    private Sink<IList<SyncUnsyncRequestProcessingRecord>, Task<FontSyncUnsyncStreamSinkDetails>> CreateSink()
    {
        // The accumulator starts from FontSyncUnsyncStreamSinkDetails.Empty and is changed in
        // place for each batch.
        return Sink.Aggregate<IList<SyncUnsyncRequestProcessingRecord>, FontSyncUnsyncStreamSinkDetails>(
            FontSyncUnsyncStreamSinkDetails.Empty,
            (acc, batch) =>
            {
                acc.ProcessedCount += batch.Count;
                // Only records that end with error code None count as synced or unsynced.
                acc.SyncedCount += batch.Count(r => r.Action == FontSyncUnsyncAction.Sync && r.ErrorCode == FontSyncUnsyncErrorCode.None);
                acc.UnsyncedCount += batch.Count(r => r.Action == FontSyncUnsyncAction.UnSync && r.ErrorCode == FontSyncUnsyncErrorCode.None);
                // Counts every non-None code, so records set to RetryPending and later picked up
                // again are counted once per attempt.
                acc.FailedCount += batch.Count(r => r.ErrorCode != FontSyncUnsyncErrorCode.None);

                _logger.LogInformation("[SyncUnsyncStream] Running totals - Processed: {Processed}, Synced: {Synced}, Unsynced: {Unsynced}, Failed: {Failed}",
                    acc.ProcessedCount, acc.SyncedCount, acc.UnsyncedCount, acc.FailedCount);

                return acc;
            });
    }
}
