/*
 * Builds the font sync actor tree as children of one actor and serves as its single entry point:
 * each incoming message type is matched to one child and forwarded there, so the child's reply
 * goes straight back to the original sender. Children are created in dependency order, because the
 * pub/sub, snapshot and metadata enrichment actors are passed into the constructors of later ones.
 * The database actor is fetched from the dependency resolver rather than created here. While the
 * actor runs it listens to the activation record repository's change event, turns each change into
 * a FontStatusChanged message sent to itself, and then hands that message to the pub/sub child.
 */
using Akka.Actor;
using Microsoft.Extensions.Options;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Database.Contracts.Events;
using Quanero.Database.Contracts.Repositories;
using Quanero.FontDownload.Contracts.ActorMessages;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using Quanero.Shareable.Core.Extensions;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Interfaces;

namespace Quanero.Sync.Actors;

public class FontSyncSupervisor : QuaneroSupervisorReceiveActor
{
    private readonly IActionActorWrapper _actionActorWrapper;
    /// <summary>
    /// Used only to attach and detach the records-changed handler in PreStart and PostStop.
    /// </summary>
    private readonly IFontActivationRecordRepository _fontActivationRecordRepository;
    /// <summary>
    /// Copy of Self taken in the constructor. The repository event handler runs outside this
    /// actor's message processing, where Akka's Self property cannot be read, so it sends through
    /// this copy instead.
    /// </summary>
    private readonly IActorRef _self;

    /// <summary>
    /// Built through the Akka DI resolver with no extra arguments. It creates the whole sync tree
    /// and routes each request to the child that handles it.
    /// </summary>
    public FontSyncSupervisor(
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        IFontActivationRecordRepository fontActivationRecordRepository) : base(actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
        _fontActivationRecordRepository = fontActivationRecordRepository;
        _self = Self;
        // Children such as ConflictResolutionActor look this actor up in their constructors, which
        // can run before the creator has registered the returned reference.
        actorDependencyResolver.AddActor(ActorRegistry.FontSyncSupervisor, Self);

        // Not a child: the database actor comes from the resolver and is shared by the cleanup
        // manager and the IDbRequestMessage route. That route is registered last, and Akka picks
        // the first handler whose type matches, so it only takes database requests that no earlier
        // handler claims.
        var crudDbActor = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);
        // The order follows the argument graph: pub/sub and snapshot are created first, then the
        // actors that receive them, because each child reference must already exist before it can
        // be passed on.
        var pubSubActor = CreatePubSubActor();
        var snapshotActor = CreateSnapshotActor();
        var serverSyncManagerActor = CreateServerSyncManagerActor(pubSubActor);
        var streamManagerActor = CreateStreamManagerActor(pubSubActor);
        // A single metadata enrichment child is shared by the conflict resolution actor and the
        // attempt handler, so both work against the same instance.
        var metadataEnrichmentActor = CreateMetadataEnrichmentActor();
        var conflictResolutionActor = CreateConflictResolutionActor(metadataEnrichmentActor);
        var syncProgressTrackerActor = CreateSyncProgressTrackerActor(pubSubActor, snapshotActor);
        var syncUnsyncStreamManagerActor = CreateSyncUnsyncStreamManagerActor(pubSubActor);
        var syncUnsyncAuditHelperActor = CreateSyncUnsyncAuditHelperActor(snapshotActor, pubSubActor);
        // The request worker gets six sibling references and drives session and activation
        // requests through them. It is the only child that receives both stream managers.
        var fontSyncRequestHandler = CreateFontSyncRequestHandler(serverSyncManagerActor, streamManagerActor,
            conflictResolutionActor, syncProgressTrackerActor, syncUnsyncStreamManagerActor, syncUnsyncAuditHelperActor);
        var fontCleanupManagerActor = CreateFontCleanupManagerActor(crudDbActor, pubSubActor);
        var conflictQueryActor = CreateConflictQueryActor(pubSubActor);
        var syncAssetModifiedAnalyticsHelperActor = CreateSyncAssetModifiedAnalyticsHelperActor();
        var conflictResolutionAttemptHandler = CreateConflictResolutionAttemptHandler(metadataEnrichmentActor);

        // Subscriptions and published changes go through the sync pub/sub actor.
        Receive<SubscribeMessage>(message => pubSubActor.Forward(message));
        Receive<UnSubscribeMessage>(message => pubSubActor.Forward(message));
        // Tell makes this supervisor the sender. One source of this message is the self-send in
        // OnFontActivationRecordsChanged.
        Receive<FontStatusChanged>(message => pubSubActor.Tell(message));

        // Session lifecycle and activation requests.
        Receive<StartSync>(message => fontSyncRequestHandler.Forward(message));
        Receive<StopSync>(message => fontSyncRequestHandler.Forward(message));
        Receive<RefreshSync>(message => fontSyncRequestHandler.Forward(message));
        Receive<ActivateFonts>(message => fontSyncRequestHandler.Forward(message));
        Receive<DeactivateFonts>(message => fontSyncRequestHandler.Forward(message));

        // Status queries.
        Receive<GetSyncProgress>(message => syncProgressTrackerActor.Forward(message));
        Receive<GetSyncSnapshot>(message => snapshotActor.Forward(message));
        Receive<GetServerSyncStreamStatus>(message => serverSyncManagerActor.Forward(message));

        // Font cleanup on sign-out and workspace switch.
        Receive<PrepareCleanup>(message => fontCleanupManagerActor.Forward(message));
        Receive<ActivateCleanup>(message => fontCleanupManagerActor.Forward(message));
        Receive<DeactivateCleanup>(message => fontCleanupManagerActor.Forward(message));
        Receive<StopCleanup>(message => fontCleanupManagerActor.Forward(message));
        Receive<CleanupAllFonts>(message => fontCleanupManagerActor.Forward(message));
        Receive<GetCleanupProgress>(message => fontCleanupManagerActor.Forward(message));
        Receive<GetAllCleanupProgress>(message => fontCleanupManagerActor.Forward(message));

        // Conflict resolution.
        Receive<GetActiveConflicts>(message => conflictQueryActor.Forward(message));
        Receive<GetConflictResolutionAttemptHistory>(message => conflictQueryActor.Forward(message));
        Receive<OverrideConflictDecision>(message => conflictQueryActor.Forward(message));
        // Rescans go to the resolution actor itself, while reading and overriding conflicts goes
        // through the query actor.
        Receive<RescanActiveConflicts>(message => conflictResolutionActor.Forward(message));
        Receive<AddConflictResolutionAttempts>(message => conflictResolutionAttemptHandler.Forward(message));
        Receive<ProcessAttemptOutcomes>(message => conflictResolutionAttemptHandler.Forward(message));

        // Analytics and audit from the registration flows.
        Receive<TrackAssetsModifiedFromProcessingFontsMessage>(message => syncAssetModifiedAnalyticsHelperActor.Forward(message));
        Receive<TrackSyncUnsyncAuditMessage>(message => syncUnsyncAuditHelperActor.Forward(message));

        // Activation record look-ups (by MD5, PsName or all) are answered by the database actor.
        Receive<Quanero.Database.Contracts.Interfaces.IDbRequestMessage>(message => crudDbActor.Forward(message));
    }

    private void OnFontActivationRecordsChanged(object? sender, FontActivationRecordsChangedEventArgs e)
    {
        // Publishing happens on the actor's own message loop through the FontStatusChanged route.
        // The sender is set explicitly because there is no current message whose sender could be
        // used.
        _self.Tell(new FontStatusChanged(e.Modified, e.Deleted), _self);
    }

    private IActorRef CreateStreamManagerActor(IActorRef syncPubSubActor)
    {
        // Each Create helper builds Props through the wrapper with any sibling references in an
        // array, then starts the child under this actor's context with the given name.
        var streamManagerProps = _actionActorWrapper.CreateProps<FontSyncStreamManager>(Context.System, [syncPubSubActor]);
        return CreateActor(Context, streamManagerProps, nameof(FontSyncStreamManager));
    }

    private IActorRef CreatePubSubActor()
    {
        var pubSubProps = _actionActorWrapper.CreateProps<Shareable.Actors.PubSubActor>(Context.System);
        return CreateActor(Context, pubSubProps, "PubSubActor");
    }

    private IActorRef CreateSnapshotActor()
    {
        var pubSubProps = _actionActorWrapper.CreateProps<SnapshotActor>(Context.System);
        return CreateActor(Context, pubSubProps, nameof(SnapshotActor));
    }

    private IActorRef CreateServerSyncManagerActor(IActorRef syncPubSubActor)
    {
        var serverSyncManagerProps =
            _actionActorWrapper.CreateProps<ServerSyncManagerActor>(Context.System, [syncPubSubActor]);
        // The child's name is this literal rather than the class name, so anything addressing it
        // by actor path must use ServerSyncIngestionActor.
        return CreateActor(Context, serverSyncManagerProps, "ServerSyncIngestionActor");
    }

    private IActorRef CreateFontSyncRequestHandler(
        IActorRef serverSyncManagerActor,
        IActorRef streamManagerActor,
        IActorRef conflictResolutionActor,
        IActorRef syncProgressTrackerActor,
        IActorRef syncUnsyncStreamManagerActor,
        IActorRef syncUnsyncAuditHelperActor)
    {
        var syncRequestHandlerProps = _actionActorWrapper.CreateProps<FontSyncRequestWorker>(Context.System, [
            serverSyncManagerActor, 
            streamManagerActor, 
            conflictResolutionActor, 
            syncProgressTrackerActor,
            syncUnsyncStreamManagerActor,
            syncUnsyncAuditHelperActor]);
        return CreateActor(Context, syncRequestHandlerProps, nameof(FontSyncRequestWorker));
    }

    private IActorRef CreateMetadataEnrichmentActor()
    {
        var props = _actionActorWrapper.CreateProps<ConflictingFontsMetaDataEnrichmentActor>(Context.System);
        return CreateActor(Context, props, nameof(ConflictingFontsMetaDataEnrichmentActor), true);
    }

    private IActorRef CreateConflictResolutionActor(IActorRef metadataEnrichmentActor)
    {
        var conflictResolutionProps =
            _actionActorWrapper.CreateProps<ConflictResolutionActor>(Context.System, [metadataEnrichmentActor]);
        return CreateActor(Context, conflictResolutionProps, nameof(ConflictResolutionActor));
    }

    private IActorRef CreateFontCleanupManagerActor(IActorRef crudDbActorRef, IActorRef pubSubActor)
    {
        // Self is included so the cleanup manager can send messages back to this supervisor.
        var props = _actionActorWrapper.CreateProps<FontCleanupManagerActor>(Context.System, [crudDbActorRef, pubSubActor, Self]);
        return CreateActor(Context, props, nameof(FontCleanupManagerActor));
    }

    private IActorRef CreateSyncProgressTrackerActor(IActorRef pubSubActor, IActorRef snapshotActor)
    {
        var props = _actionActorWrapper.CreateProps<SyncProgressTrackerActor>(Context.System, [pubSubActor, snapshotActor]);
        return CreateActor(Context, props, nameof(SyncProgressTrackerActor));
    }

    private IActorRef CreateSyncUnsyncStreamManagerActor(IActorRef syncPubSubActor)
    {
        var syncUnsyncStreamManagerProps =
            _actionActorWrapper.CreateProps<FontSyncUnsyncStreamManager>(Context.System, [syncPubSubActor]);
        return CreateActor(Context, syncUnsyncStreamManagerProps, nameof(FontSyncUnsyncStreamManager));
    }

    private IActorRef CreateConflictQueryActor(IActorRef pubSubActor)
    {
        var conflictQueryProps =
            _actionActorWrapper.CreateProps<ConflictQueryActor>(Context.System, [pubSubActor]);
        return CreateActor(Context, conflictQueryProps, nameof(ConflictQueryActor));
    }

    private IActorRef CreateSyncAssetModifiedAnalyticsHelperActor()
    {
        var props = _actionActorWrapper.CreateProps<SyncAssetModifiedAnalyticsHelper>(Context.System);
        return CreateActor(Context, props, nameof(SyncAssetModifiedAnalyticsHelper), false);
    }

    private IActorRef CreateSyncUnsyncAuditHelperActor(IActorRef snapshotActor, IActorRef pubSubActor)
    {
        var props = _actionActorWrapper.CreateProps<SyncUnsyncAuditHelper>(Context.System, [snapshotActor, pubSubActor]);
        return CreateActor(Context, props, nameof(SyncUnsyncAuditHelper), false);
    }

    private IActorRef CreateConflictResolutionAttemptHandler(IActorRef metadataEnrichmentActor)
    {
        var conflictResolutionAttemptHandler = _actionActorWrapper.CreateProps<ConflictResolutionAttemptHandler>(Context.System, [metadataEnrichmentActor]);
        return CreateActor(Context, conflictResolutionAttemptHandler, nameof(ConflictResolutionAttemptHandler), true);
    }

    protected override void PreStart()
    {
        base.PreStart();
        // Attached here and removed in PostStop, so the handler is only hooked up while the actor
        // is running.
        _fontActivationRecordRepository.RecordsChanged += OnFontActivationRecordsChanged;
    }

    protected override void PostStop()
    {
        // Detached before base cleanup. Otherwise the repository would keep this instance
        // reachable and keep sending FontStatusChanged to a stopped actor, where those messages
        // end up as dead letters.
        _fontActivationRecordRepository.RecordsChanged -= OnFontActivationRecordsChanged;
        base.PostStop();
    }
}
