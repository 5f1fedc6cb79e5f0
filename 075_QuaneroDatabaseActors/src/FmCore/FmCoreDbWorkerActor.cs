using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.FmCore;
using Quanero.Database.Contracts.Repositories;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Database.Actors.FmCore;

/// <summary>
/// Represents an actor that is responsible for managing the database operations
/// specifically tailored to interactions with the FmCoreDb context.
/// This actor supports operations for initialization, migration execution, and database termination.
/// </summary>
public class FmCoreDbWorkerActor : BaseDbWorkerActor
{
    private readonly IFmCoreDbSetup _fmCoreDbSetup;
    private readonly ISystemInfo _systemInfo;

    protected override DbId DbId => DbId.FmCoreDb;

    public FmCoreDbWorkerActor(
        ISystemInfo systemInfo,
        IFmCoreDbSetup fmCoreDbSetup,
        IEntityRepository<FontActivation> fontActivationRepository,
        IBaseRepository<SuitcaseServerSession> suitcaseServerSessionRepository)
        : base()
    {
        _fmCoreDbSetup = fmCoreDbSetup;
        _systemInfo = systemInfo;

        // Async handlers hold the mailbox while they run, so a migration cannot start during
        // initialization.
        ReceiveAsync<InitializeDb>(HandleInit);
        Receive<DestroyDb>(HandleDestroy);
        ReceiveAsync<RunMigration>(HandleRunMigration);

        RegisterEntityHandlers(fontActivationRepository, "FontActivationFmCore");
        // This repository is an IBaseRepository, not an IEntityRepository, so it goes through the
        // base-repository registration.
        RegisterBaseRepositoryHandlers(suitcaseServerSessionRepository, "SuitcaseServerSessionFmCore");

        // Registered last, since ReceiveAny would swallow any message type registered after it.
        ReceiveAny(HandleAnyUnknown);
    }

    /// <summary>Handles <see cref="DestroyDb"/> directly. Records reply target and stops self.</summary>
    private void HandleDestroy(DestroyDb msg)
    {
        // The reply target is stored first; Stop only takes effect once this handler returns.
        SetDestroyReplyTo(msg.ReplyTo ?? Sender);
        Context.Stop(Self);
    }

    /// <summary>
    /// Handles initialization through the database setup for the current platform.
    /// Replies <see cref="InitializeDbResponse"/> with the outcome.
    /// </summary>
    private async Task HandleInit(InitializeDb msg)
    {
        // An explicit ReplyTo wins over Sender, so a caller can direct the response to another
        // actor.
        var replyTo = msg.ReplyTo ?? Sender;

        try
        {
            // Setup is given the platform reported by ISystemInfo.
            await _fmCoreDbSetup.SetupAsync(_systemInfo.Platform);
            replyTo.Tell(new InitializeDbResponse(DbId.FmCoreDb));
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "[FmCoreDbWorkerActor] Failed to initialize FmCoreDb database");
            replyTo.Tell(new InitializeDbResponse(DbId.FmCoreDb, ex));
        }
    }

    /// <summary>
    /// Handles migration execution through the database setup.
    /// Replies <see cref="RunMigrationResponse"/> with the result.
    /// </summary>
    private async Task HandleRunMigration(RunMigration msg)
    {
        var replyTo = msg.ReplyTo ?? Sender;

        try
        {
            var result = await _fmCoreDbSetup.MigrateAsync();
            replyTo.Tell(new RunMigrationResponse(DbId.FmCoreDb, result));
        }
        catch (Exception ex)
        {
            // Failures are logged and answered, never rethrown, so the supervisor does not restart
            // the actor.
            Logger.Error(ex, "[FmCoreDbWorkerActor] Failed to run migration for FmCoreDb");
            replyTo.Tell(new RunMigrationResponse(DbId.FmCoreDb, ex));
        }
    }
}
