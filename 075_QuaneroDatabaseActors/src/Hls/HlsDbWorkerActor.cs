using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Hls;
using Quanero.Database.Contracts.Repositories;

namespace Quanero.Database.Actors.Hls;

/// <summary>
/// Represents an actor that is responsible for managing the database operations
/// specifically tailored to interactions with the HlsDb context.
/// This actor supports operations for initialization, migration execution, and database termination.
/// </summary>
public class HlsDbWorkerActor : BaseDbWorkerActor
{
    private readonly IHlsDbSetup _hlsDbSetup;

    protected override DbId DbId => DbId.HlsDb;

    public HlsDbWorkerActor(
        IHlsDbSetup hlsDbSetup,
        IEntityRepository<UserDetail> userDetailsRepository,
        IEntityRepository<AssetDetails> assetDetailsRepository)
        : base()
    {
        _hlsDbSetup = hlsDbSetup;

        // ReceiveAsync suspends the mailbox until the task completes, so setup and migration never
        // interleave with other messages.
        ReceiveAsync<InitializeDb>(HandleInit);
        Receive<DestroyDb>(HandleDestroy);
        ReceiveAsync<RunMigration>(HandleRunMigration);

        RegisterEntityHandlers(userDetailsRepository, "UserDetailHls");
        RegisterEntityHandlers(assetDetailsRepository, "AssetDetailsHls");

        // Must stay last: handlers match in registration order and ReceiveAny takes every message.
        ReceiveAny(HandleAnyUnknown);
    }

    /// <summary>
    /// Handles initialization for HlsDb context through the database setup.
    /// Replies <see cref="InitializeDbResponse"/> to the target actor.
    /// </summary>
    private async Task HandleInit(InitializeDb msg)
    {
        // Falls back to the sender when the message names no reply target.
        var replyTo = msg.ReplyTo ?? Sender;

        try
        {
            await _hlsDbSetup.SetupAsync();
            replyTo.Tell(new InitializeDbResponse(DbId.HlsDb));
        }
        catch (Exception ex)
        {
            // Caught and not rethrown, so the actor is not restarted and the caller still gets a
            // response carrying the exception.
            Logger.Error(ex, "[HlsDbWorkerActor] Failed to initialize HlsDb database");
            replyTo.Tell(new InitializeDbResponse(DbId.HlsDb, ex));
        }
    }

    /// <summary>
    /// Handles migration execution for HlsDb context.
    /// Replies <see cref="RunMigrationResponse"/> to the target actor.
    /// </summary>
    private async Task HandleRunMigration(RunMigration msg)
    {
        var replyTo = msg.ReplyTo ?? Sender;

        try
        {
            var result = await _hlsDbSetup.MigrateAsync();
            replyTo.Tell(new RunMigrationResponse(DbId.HlsDb, result));
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "[HlsDbWorkerActor] Failed to run migration for HlsDb");
            replyTo.Tell(new RunMigrationResponse(DbId.HlsDb, ex));
        }
    }

    /// <summary>Handles <see cref="DestroyDb"/> directly. Records reply target and stops self.</summary>
    private void HandleDestroy(DestroyDb msg)
    {
        // Record the reply target before stopping; the stop takes effect after this message.
        SetDestroyReplyTo(msg.ReplyTo ?? Sender);
        Context.Stop(Self);
    }
}
