using Akka.Actor;
using Akka.Event;
using Quanero.Database.Actors.FmCore;
using Quanero.Database.Actors.Hls;
using Quanero.Database.Actors.Unified;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Database.Actors;

/// <summary>
/// Akka actor that is top-level database managing actor and supervising/children database actors provide the interface to interact with the databases based on <see cref="DbId"/>.
/// </summary>
public sealed class DbSupervisorActor : ReceiveActor
{
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly Dictionary<DbId, IActorRef> _dbActors = [];
    private readonly Dictionary<DbId, Props> _dbProps = [];

    /// <summary>
    /// Workers for these DbIds are watched, so their termination stops the supervisor.
    /// </summary>
    private readonly HashSet<DbId> _criticalDbIds =
    [
        DbId.FmCoreDb,
        DbId.UnifiedDb,
        DbId.HlsDb
    ];

    private readonly ILoggingAdapter _log = Context.GetLogger();


    /// <summary>
    /// Initializes a new instance of the <see cref="DbSupervisorActor"/> class.
    /// </summary>
    /// <param name="actionActorWrapper">The action actor wrapper used to create and manage actors.</param>
    public DbSupervisorActor(IActionActorWrapper actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;

        _dbProps[DbId.FmCoreDb] = _actionActorWrapper.CreateProps<FmCoreDbWorkerActor>(Context.System);
        _dbProps[DbId.HlsDb] = _actionActorWrapper.CreateProps<HlsDbWorkerActor>(Context.System);
        _dbProps[DbId.UnifiedDb] = _actionActorWrapper.CreateProps<UnifiedDbWorkerActor>(Context.System);


        Receive<InitializeDb>(HandleInitDbMessage);
        Receive<DestroyDb>(HandleDestroyDbMessage);
        Receive<IDbRequestMessage>(HandleDbRequestMessage);
        Receive<Terminated>(HandleTerminated);
        // Registered last, so it only gets messages that no handler above matched.
        ReceiveAny(HandleUnknownMessage);
    }


    /// <summary>
    /// Handles the <see cref="InitializeDb"/> message
    /// </summary>
    /// <param name="message">the message</param>
    private void HandleInitDbMessage(InitializeDb message)
    {
        // A repeated InitializeDb goes to the running worker, so no second child is created for
        // the same DbId.
        if (_dbActors.TryGetValue(message.DbId, out IActorRef? existingActor))
        {
            existingActor.Forward(message);
            return;
        }

        IActorRef newActor = CreateActor(message.DbId);
        _dbActors[message.DbId] = newActor;
        newActor.Forward(message);
    }


    private void HandleDestroyDbMessage(DestroyDb message)
    {
        if (_dbActors.TryGetValue(message.DbId, out IActorRef? actorRef))
        {
            // Unwatch before forwarding, so this worker ending after DestroyDb does not shut the
            // supervisor down; removing the entry makes later requests for this DbId get an error
            // reply.
            UnwatchActor(message.DbId, actorRef);
            _dbActors.Remove(message.DbId);
            actorRef.Forward(message);
        }
        else
        {
            (message.ReplyTo ?? Sender).Tell(new DbResponse(message.DbId,
                new InvalidOperationException($"Database {message.DbId} is not initialized or not up")));
        }
    }


    /// <summary>
    /// Handles <see cref="IDbRequestMessage"/>
    /// </summary>
    /// <param name="message">The message</param>
    private void HandleDbRequestMessage(IDbRequestMessage message)
    {
        if (_dbActors.TryGetValue(message.DbId, out IActorRef? actorRef))
        {
            // Forward keeps the original sender, so the worker answers the requester directly.
            actorRef.Forward(message);
        }
        else
        {
            // The error reply goes to ReplyTo when set, otherwise to the sender.
            _log.Warning("Database {0} is not initialized or not up. Cannot process message: {1}", message.DbId,
                message);
            (message.ReplyTo ?? Sender).Tell(new DbResponse(message.DbId,
                new InvalidOperationException($"Database {message.DbId} is not initialized or not up")));
        }
    }


    /// <summary>
    /// Handles <see cref="Terminated"/> of child actors of this supervisor.
    /// </summary>
    /// <param name="message">The message</param>
    private void HandleTerminated(Terminated message)
    {
        _log.Error("Child terminated: {0}. Stopping DbSupervisorActor.", message.ActorRef.Path);
        // Any watched child ending stops the supervisor; only DbIds in _criticalDbIds are watched.
        Context.Stop(Self);
    }


    /// <summary>
    /// Handles unknown any messages that not handled.
    /// </summary>
    /// <param name="message">The message</param>
    private void HandleUnknownMessage(object message)
    {
        _log.Warning("Unknown message: {0}", message);
    }


    /// <summary>
    /// watch the actor
    /// </summary>
    /// <param name="dbId">The db id</param>
    /// <param name="actor">The actor</param>
    private void WatchActor(DbId dbId, IActorRef actor)
    {
        if (_criticalDbIds.Contains(dbId))
        {
            Context.Watch(actor);
        }
    }


    /// <summary>
    /// unwatch watched actors
    /// </summary>
    /// <param name="dbId">The db id</param>
    /// <param name="actor">The actor</param>
    private void UnwatchActor(DbId dbId, IActorRef actor)
    {
        if (_criticalDbIds.Contains(dbId))
        {
            Context.Unwatch(actor);
        }
    }

    
    /// <summary>
    /// creates actor
    /// </summary>
    /// <param name="dbId">The db id</param>
    /// <returns>The returned actor ref</returns>
    private IActorRef CreateActor(DbId dbId)
    {
        // Throws KeyNotFoundException for a DbId that has no Props registered in the constructor.
        Props props = _dbProps[dbId];
        IActorRef actor = _actionActorWrapper.CreateActor(Context, props, dbId.ToString());
        WatchActor(dbId, actor);
        return actor;
    }


    /// <summary>
    /// SupervisorStrategy
    /// </summary>
    protected override SupervisorStrategy SupervisorStrategy()
    {
        // A failing worker is restarted in place with the same IActorRef, so its _dbActors entry
        // stays valid; a fourth failure within one minute stops it instead, and a stopped critical
        // worker then stops this supervisor through HandleTerminated.
        return new OneForOneStrategy(
            maxNrOfRetries: 3,
            withinTimeRange: TimeSpan.FromMinutes(1),
            localOnlyDecider: _ => Directive.Restart
        );
    }
}
