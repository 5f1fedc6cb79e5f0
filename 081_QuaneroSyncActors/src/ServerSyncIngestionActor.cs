/*
 * Pulls the user's synced font variations from the GraphQL API page by page and stores them as
 * unprocessed UserSyncedAsset rows through the CRUD database actor. A full sync starts at cursor 0
 * and then asks the database to unsync assets modified before the sync began. A delta sync resumes
 * from the latest stored cursor. Both handlers tell the parent when the stream starts and how it
 * ended, and reply to the sender with a success flag. Any failing page, invalid variation or
 * database error ends the whole sync as a failure.
 */
using System.Diagnostics;
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;

namespace Quanero.Sync.Actors;

public class ServerSyncIngestionActor : ReceiveActor
{
    private readonly IGqlClient _gqlClient;
    private readonly IActorRef _crudDbActorRef;
    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly SyncConfig _config;

    public ServerSyncIngestionActor(
        IGqlClient gqlClient,
        IOptions<SyncConfig> config,
        IActorDependencyResolver actorDependencyResolver)
    {
        _gqlClient = gqlClient;
        _crudDbActorRef = actorDependencyResolver.GetRequiredActor(Quanero.Shareable.Contracts.Enums.ActorRegistry.CrudDb);
        _config = config.Value;

        ReceiveAsync<StartFullSync>(HandleStartFullSync);
        ReceiveAsync<StartDeltaSync>(HandleStartDeltaSync);
    }

    private async Task HandleStartFullSync(StartFullSync message)
    {
        _logger.Info("Starting FULL sync for UserId: {UserId}", message.UserId);

        // Sent before any work, so the parent sees a start even when the sync fails at once.
        Context.Parent.Tell(new WorkerStreamStarted());

        try
        {
            var crudDbActor = _crudDbActorRef;
            // Taken before the first page is fetched, so the cutoff used for the stale unsync
            // comes earlier than every write this sync makes.
            var syncStartTimestampUtc = DateTime.UtcNow;

            await PerformSync(crudDbActor, message.UserId, isFullSync: true, startCursor: 0, message.CancellationToken);
            // Runs only after every page is stored. If paging throws, no assets are unsynced.
            await UnsyncStaleAssetsBefore(crudDbActor, message.UserId, syncStartTimestampUtc, message.CancellationToken);

            Sender.Tell(new StartFullSyncResponse { Success = true });
            Context.Parent.Tell(new WorkerStreamCompleted { Success = true });
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to complete full sync for UserId: {UserId}", message.UserId);
            // On failure both the sender and the parent are told, and the exception message is
            // passed back in the reply.
            Sender.Tell(new StartFullSyncResponse { Success = false, Message = ex.Message });
            Context.Parent.Tell(new WorkerStreamCompleted { Success = false, Exception = ex });
        }
    }

    private async Task HandleStartDeltaSync(StartDeltaSync message)
    {
        _logger.Info("Starting DELTA sync for UserId: {UserId}", message.UserId);
        Context.Parent.Tell(new WorkerStreamStarted());

        try
        {
            var crudDbActor = _crudDbActorRef;
            var latestCursorId = await GetLatestCursorId(crudDbActor, message.UserId, message.CancellationToken);
            // With no stored cursor the delta sync starts from 0, and PerformSync then requests
            // active variations only, just as a full sync does, but without the stale unsync.
            var startCursor = latestCursorId ?? 0;

            _logger.Info("Performing Delta Sync For UserId: {UserId} With LatestCursorId {CursorId}", message.UserId, startCursor);
            await PerformSync(crudDbActor, message.UserId, isFullSync: false, startCursor, message.CancellationToken);

            Sender.Tell(new StartDeltaSyncResponse { Success = true });
            Context.Parent.Tell(new WorkerStreamCompleted { Success = true });
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to complete delta sync for UserId: {UserId}", message.UserId);
            Sender.Tell(new StartDeltaSyncResponse { Success = false, Message = ex.Message });
            Context.Parent.Tell(new WorkerStreamCompleted { Success = false, Exception = ex });
        }
    }

    private async Task PerformSync(IActorRef crudDbActor, string userId, bool isFullSync, int startCursor,
        CancellationToken cancellationToken)
    {
        var perfSw = Stopwatch.StartNew();
        var cursor = startCursor;
        var totalProcessed = 0;
        var apiRequestCount = 0;
        SyncedVariationsResponse response;

        do
        {
            var request = new GetSyncedVariationsRequest
            {
                After = cursor,
                PageSize = _config.ServerSyncIngestionBatchSize,
                IsActive = isFullSync || startCursor == 0 ? true : null,
                CorrelationId = Guid.NewGuid().ToString()
            };

            _logger.Debug("Fetching synced variations for UserId: {UserId}, Cursor: {Cursor}, PageSize: {PageSize}",
                userId, cursor, _config.ServerSyncIngestionBatchSize);

            var networkSw = Stopwatch.StartNew();
            response = await _gqlClient.GetSyncedVariationsAsync(request, cancellationToken);
            networkSw.Stop();
            if (response.exception is not null)
            {
                // A fetch error stops the loop and is caught by the calling handler.
                throw response.exception ?? new InvalidOperationException("Failed to fetch synced variations from GraphQL");
            }

            // A null variation list counts as an empty page, so nothing is stored for it, but the
            // cursor check below still runs.
            var variations = response.Variations ?? new List<SyncedVariation>();
            totalProcessed += variations.Count;

            // For example, 200 stored with a reported total of 1000 gives "200/1000". With no
            // total reported it gives "200".
            var progress = response.TotalCount > 0 ? $"{totalProcessed}/{response.TotalCount}" : $"{totalProcessed}";
            apiRequestCount++;
            _logger.Info("Request #{RequestNumber}: Progress: {Progress}, Time: {Elapsed}ms", apiRequestCount, progress, networkSw.Elapsed.TotalMilliseconds);

            if (variations.Count > 0)
            {
                await ProcessVariations(userId, variations, crudDbActor, cancellationToken);
            }

            // Moves forward only to a new, non-zero cursor. For example, after 120, a reply cursor
            // of 120 or 0 ends the loop even when HasNextPage is true, so the same page is never
            // fetched again.
            if (response.Cursor != 0 && response.Cursor != cursor)
            {
                cursor = (int)response.Cursor;
            }
            else
            {
                break; // safety break
            }

        } while (response.HasNextPage);
        perfSw.Stop();
        _logger.Info("SyncTotal Processed: {Total}, Requests: {Requests}, TimeTaken: {Elapsed}ms", totalProcessed, apiRequestCount, perfSw.Elapsed.TotalMilliseconds);
    }

    private static async Task ProcessVariations(
        string userId,
        IList<SyncedVariation> variations,
        IActorRef crudDbActor,
        CancellationToken cancellationToken)
    {
        var assets = new List<UserSyncedAsset>();

        // Every variation is checked before anything is sent, so one invalid entry rejects the
        // whole page and no part of it is stored.
        foreach (var variation in variations)
        {
            var validationResult = variation.Validate();
            if (!validationResult.IsValid)
            {
                throw new InvalidOperationException($"Invalid SyncedVariation data: {validationResult.ErrorMessage}");
            }

            // LastActivityTime is set to now. False fills the processed slot that the
            // activation/deactivation actor later sets to true, so new rows wait for it.
            var asset = new UserSyncedAsset(
                userId,
                variation.FontMd5,
                variation.IsSynced,
                DateTime.UtcNow,
                (int)variation.CursorId,
                false,
                null,
                null,
                variation.CorrelationId
            );
            assets.Add(asset);
        }

        var message = new AddSyncedAssetsMessage(assets);
        // The page's rows are sent as one message, and a database exception in the reply is
        // rethrown.
        var response = await crudDbActor.Ask<AddSyncedAssetsResponse>(message, cancellationToken);

        if (response.Exception is not null)
        {
            throw response.Exception;
        }
    }

    private static async Task UnsyncStaleAssetsBefore(
        IActorRef crudDbActor,
        string userId,
        DateTime cutoffUtc,
        CancellationToken cancellationToken)
    {
        // The database actor applies the unsync to the user's assets modified before the cutoff,
        // and its error is rethrown like the others.
        var message = new UnsyncAssetsModifiedBeforeMessage(userId, cutoffUtc);
        var response = await crudDbActor.Ask<UnsyncAssetsModifiedBeforeResponse>(message, cancellationToken);

        if (response.Exception is not null)
        {
            throw response.Exception;
        }
    }

    private static async Task<int?> GetLatestCursorId(IActorRef crudDbActor, string userId, CancellationToken cancellationToken)
    {
        var message = new GetLatestCursorIdMessage(userId);
        var response = await crudDbActor.Ask<GetLatestCursorIdResponse>(message, cancellationToken);

        if (response.Exception is not null)
        {
            throw response.Exception;
        }

        // Null means no cursor is stored, which the delta handler treats as 0.
        return response.CursorId;
    }
}
