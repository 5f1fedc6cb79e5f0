/*
 * Answers each GetSyncSnapshot request with one combined sync snapshot for the current user. It
 * reads counts and stream states from the shared sync context. It asks the CRUD DB actor for a
 * progress context and for remote font status counts, and asks the GraphQL client for the remote
 * synced total. These are folded into a SyncSystemSnapshot. The remote synced count is written
 * back to the sync context and is only ever raised here. Any failure goes back to the sender as a
 * response that carries the exception instead of a snapshot.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Enums;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Actors;

public class SnapshotActor : ReceiveActor
{
    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);
    private readonly IActorRef _crudDbActor;
    private readonly IGqlClient _gqlClient;
    private readonly ISyncContext _syncContext;

    /// <summary>
    /// How long the server sync stream must go without updates, while not Running, before the
    /// remote tail is counted as failed instead of pending.
    /// </summary>
    private static readonly TimeSpan _staleServerSyncStreamRemoteFontsThreshold = TimeSpan.FromSeconds(5d);

    public SnapshotActor(
        IActorDependencyResolver actorDependencyResolver,
        IGqlClient gqlClient,
        ISyncContext syncContext)
    {
        _crudDbActor = actorDependencyResolver.GetRequiredActor(ActorRegistry.UserProcessingFontsCrudDbActor);
        _gqlClient = gqlClient;
        _syncContext = syncContext;

        ReceiveAsync<GetSyncSnapshot>(HandleGetSyncSnapshotAsync);
    }

    private async Task HandleGetSyncSnapshotAsync(GetSyncSnapshot e)
    {
        // Sender is captured before the first await so the reply, success or failure, goes to the
        // requester of this message.
        var replyTo = Sender;

        try
        {
            var snapshot = await BuildSnapshotAsync();
            replyTo.Tell(new GetSyncSnapshotResponse(snapshot));
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "SnapshotActor: failed to build system snapshot for user {UserId}", _syncContext.UserId);
            // Immediately notify the request handler that it failed.
            replyTo.Tell(new GetSyncSnapshotResponse(null, ex));
        }
    }

    /// <summary>
    /// Builds a unified DB and NATS snapshot.
    /// Amalgamates row processing (temp activation & decision) together with NATS progression (temp activated & failed).
    /// </summary>
    private async Task<SyncSystemSnapshot> BuildSnapshotAsync()
    {
        var userId = _syncContext.UserId;

        // A blank user id fails at once; the handler turns the exception into an error response.
        if (string.IsNullOrWhiteSpace(userId))
        {
            throw new InvalidOperationException("UserId is required to build a snapshot");
        }

        var temporaryActivatedRecordsCount = _syncContext.UserTempActivatedFontsCount;
        var serverSyncStream = _syncContext.ServerSyncStream;
        var registrationStream = _syncContext.RegistrationStream;

        var ctxResponse = await _crudDbActor.Ask<CalculateSyncProgressContextResponse>(
            new CalculateSyncProgressContextMessage(userId));

        // A null context rethrows the DB actor's own exception when one came back, and otherwise a
        // generic one naming the user.
        if (ctxResponse.Context is null)
        {
            throw ctxResponse.Exception
                  ?? new InvalidOperationException("Sync progress context was null for user " + userId);
        }

        var ctx = ctxResponse.Context;

        // 1) Get API remote total synced 
        try
        {
            // Only TotalCount is read from the response, so a single-item page is enough.
            var syncedVariationsRequest = new GetSyncedVariationsRequest
            {
                IsActive = true,
                PageSize = 1,
                After = 0
            };

            var syncedResponse = await _gqlClient.GetSyncedVariationsAsync(syncedVariationsRequest);
            // Math.Max keeps the stored count from dropping when the API reports fewer than a
            // previous call.
            _syncContext.RemoteSyncedFontsCount = Math.Max(_syncContext.RemoteSyncedFontsCount, syncedResponse.TotalCount);
        }
        catch (Exception ex)
        {
            // On API failure the snapshot still builds, using the larger of the DB synced count
            // and the previous stored value.
            _syncContext.RemoteSyncedFontsCount = Math.Max(ctx.SyncedAssetsCount, _syncContext.RemoteSyncedFontsCount);
            _logger.Warning(ex, "Failed to get remote synced count for snapshot, using max of DB synced count {SyncedFontsCount} and previous value {RemoteSyncedFontsCount}", ctx.SyncedAssetsCount, _syncContext.RemoteSyncedFontsCount);
        }

        var remoteOnBoard = _syncContext.RemoteSyncedFontsCount;

        // 2) Calculate NATS metrics
        var remoteFontCounts = await _crudDbActor.Ask<GetRemoteFontStatusCountsByUserIdResponse>(
            new GetRemoteFontStatusCountsByUserId(userId));

        // These two counts pass into the snapshot unchanged and take no part in the amalgamated
        // figures.
        var natsTemporarilyActivated = remoteFontCounts.Counts.ActivatedCount;
        var natsFailedCount = remoteFontCounts.Counts.FailedDeactivatedCount;

        // 3) Amalgamate
        // Only backfill from the API remote tail when we'd otherwise lose it (server not progressing AND stalled >= threshold).
        // If the tail is still large but server updates stayed recent (e.g. paused handshake), keep estimate + queue — do not jump by remote only.
        var shouldBackfillFromRemoteTail =
            serverSyncStream.Status != ServerSyncStreamStatus.Running &&
            DateTimeOffset.UtcNow - serverSyncStream.LastUpdated >= _staleServerSyncStreamRemoteFontsThreshold;
        // The tail is what the API reports beyond the DB synced count, clamped at zero: 120 remote
        // and 100 in the DB gives 20, while 90 remote gives 0.
        var remoteTail = Math.Max(0, remoteOnBoard - ctx.SyncedAssetsCount);
        var backfillRemoteTail = shouldBackfillFromRemoteTail ? remoteTail : 0;
        // The tail lands in exactly one bucket. With 30 left to sync and a tail of 20, a live or
        // recently updated stream gives 50 here and adds 0 to failed. A stale, non-running stream
        // gives 30 here and adds 20 to failed.
        var amalgamatedTemporaryActivated = ctx.LeftNumberOfAssetsToSync + (shouldBackfillFromRemoteTail ? 0 : remoteTail);

        // The total adds the context's temporarily activated count to the remote synced count,
        // independent of the backfill decision.
        var amalgamatedTotalToProcess = temporaryActivatedRecordsCount + remoteOnBoard;

        // The sum of DB rows that need processing and the remote ones that haven't been synced
        var amalgamatedPendingQueue = ctx.FontActivationRequestsCount + amalgamatedTemporaryActivated;

        // Amalgamated failed count = DB Failed + backfilled remote tail
        var amalgamatedFailedCount = ctx.FailedActivatedFontsCount + backfillRemoteTail;

        return new SyncSystemSnapshot(
            userId,
            amalgamatedTotalToProcess,
            amalgamatedPendingQueue,
            amalgamatedFailedCount,
            temporaryActivatedRecordsCount,
            natsTemporarilyActivated,
            natsFailedCount,
            serverSyncStream,
            registrationStream
        );
    }
}
