using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Repositories;

namespace Quanero.Database.Actors;

/// <summary>
/// Common part of the database workers: the generic entity requests of each repository, the
/// reply after DestroyDb once the worker has stopped, and the handling of unknown messages.
/// </summary>
public abstract class BaseDbWorkerActor : ReceiveActor
{
    /// <summary>
    /// Set only through SetDestroyReplyTo. While it is null, PostStop sends no DestroyDb reply.
    /// </summary>
    private IActorRef? _destroyReplyTo;

    protected ILoggingAdapter Logger { get; } = Context.GetLogger();

    protected abstract DbId DbId { get; }

    /// <summary>
    /// Runs a request and replies with its response to ReplyTo, or to the sender when none is set.
    /// </summary>
    protected virtual void ExecuteWithRetry(Func<IDbResponseMessage> action, IDbRequestMessage request)
    {
        // ReplyTo wins over Sender, so a request can route its reply elsewhere. Sender is read
        // here, while this message is still being handled.
        var replyTo = request.ReplyTo ?? Sender;
        // In this base version the action runs once. Every handler catches its own exceptions, so
        // the reply is always a response message.
        replyTo.Tell(action());
    }

    /// <summary>
    /// Create, bulk create, find all and delete all for a repository of <typeparamref name="T"/>.
    /// </summary>
    protected void RegisterBaseRepositoryHandlers<T>(IBaseRepository<T> repository, string name)
        where T : class
    {
        Receive<CreateEntity<T>>(msg => ExecuteWithRetry(() =>
        {
            // A failure becomes a response carrying the exception. The asker always gets an
            // answer, and the actor does not fail and restart.
            try
            {
                repository.Add(msg.Entity);
                return new CreateEntityResponse<T>(msg.DbId, msg.Entity);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "[{0}] Failed to create entity", name);
                return new CreateEntityResponse<T>(msg.DbId, ex);
            }
        }, msg));

        Receive<BulkCreateEntityMessage<T>>(msg => ExecuteWithRetry(() =>
        {
            try
            {
                // ToList runs a lazy Entities sequence only once, so CreatedCount matches exactly
                // what BulkAdd received.
                var entities = msg.Entities.ToList();
                repository.BulkAdd(entities);
                return new BulkCreateEntityResponse<T> { DbId = msg.DbId, CreatedCount = entities.Count };
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "[{0}] Failed to create entities", name);
                return new BulkCreateEntityResponse<T> { DbId = msg.DbId, Exception = ex };
            }
        }, msg));

        Receive<FindAllEntities<T>>(msg => ExecuteWithRetry(() =>
        {
            try
            {
                return new FindAllEntitiesResponse<T>(msg.DbId, repository.GetAll());
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "[{0}] Failed to read entities", name);
                // On failure the list is empty and the exception is set. An empty list alone does
                // not mean there are no rows.
                return new FindAllEntitiesResponse<T>(msg.DbId, [], ex);
            }
        }, msg));

        Receive<DeleteAllEntities<T>>(msg => ExecuteWithRetry(() =>
        {
            try
            {
                repository.DeleteAll();
                return new DeleteAllEntitiesResponse<T>(msg.DbId);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "[{0}] Failed to delete entities", name);
                return new DeleteAllEntitiesResponse<T>(msg.DbId, ex);
            }
        }, msg));
    }

    /// <summary>
    /// The base repository requests plus find by id, find by ids, update, bulk update and delete.
    /// </summary>
    protected void RegisterEntityHandlers<T>(IEntityRepository<T> repository, string name)
        where T : class
    {
        RegisterBaseRepositoryHandlers(repository, name);

        Receive<FindEntityById<T>>(msg => ExecuteWithRetry(() =>
        {
            try
            {
                return new FindEntityByIdResponse<T>(msg.DbId, repository.GetById(msg.Id));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "[{0}] Failed to find entity {1}", name, msg.Id);
                return new FindEntityByIdResponse<T>(msg.DbId, ex);
            }
        }, msg));

        Receive<FindEntitiesByIds<T>>(msg => ExecuteWithRetry(() =>
        {
            try
            {
                var found = new Dictionary<string, T>();
                // Distinct looks each id up only once. Ids with no entity are left out of the map,
                // so callers must check which keys are present.
                foreach (var id in msg.Ids.Distinct())
                {
                    var entity = repository.GetById(id);
                    if (entity != null)
                    {
                        found[id] = entity;
                    }
                }

                return new FindEntitiesByIdsResponse<T>(msg.DbId, found);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "[{0}] Failed to find entities by ids", name);
                return new FindEntitiesByIdsResponse<T>(msg.DbId, ex);
            }
        }, msg));

        Receive<UpdateEntity<T>>(msg => ExecuteWithRetry(() =>
        {
            try
            {
                repository.Update(msg.Entity);
                return new UpdateEntityResponse<T>(msg.DbId, msg.Entity);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "[{0}] Failed to update entity", name);
                return new UpdateEntityResponse<T>(msg.DbId, ex);
            }
        }, msg));

        Receive<BulkUpdateEntityMessage<T>>(msg => ExecuteWithRetry(() =>
        {
            try
            {
                repository.BulkUpdate(msg.Entities);
                return new BulkUpdateEntityResponse<T> { DbId = msg.DbId };
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "[{0}] Failed to update entities", name);
                return new BulkUpdateEntityResponse<T> { DbId = msg.DbId, Exception = ex };
            }
        }, msg));

        Receive<DeleteEntity<T>>(msg => ExecuteWithRetry(() =>
        {
            try
            {
                repository.Delete(msg.Entity);
                return new DeleteEntityResponse<T>(msg.DbId);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "[{0}] Failed to delete entity", name);
                return new DeleteEntityResponse<T>(msg.DbId, ex);
            }
        }, msg));
    }

    /// <summary>
    /// Remembers who asked for DestroyDb; the reply goes out once the worker has stopped.
    /// </summary>
    protected void SetDestroyReplyTo(IActorRef replyTo) => _destroyReplyTo = replyTo;

    /// <summary>
    /// The reply is sent from PostStop, so the DestroyDb asker hears back only after this worker
    /// has stopped.
    /// </summary>
    protected override void PostStop()
    {
        _destroyReplyTo?.Tell(new DestroyDbResponse(DbId));
        base.PostStop();
    }

    /// <summary>
    /// A message no handler took: logged, then passed on as unhandled.
    /// </summary>
    protected void HandleAnyUnknown(object message)
    {
        Logger.Warning("[{0}] Unhandled message {1}", GetType().Name, message.GetType().Name);
        // After logging, Unhandled hands the message to Akka's unhandled path, which publishes it
        // to the event stream.
        Unhandled(message);
    }
}
