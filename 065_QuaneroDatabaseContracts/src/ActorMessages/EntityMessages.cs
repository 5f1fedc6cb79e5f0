using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

/// <summary>
/// Mensaje genérico para solicitar la creación de una entidad de cualquier tipo
/// </summary>
/// <typeparam name="TEntity">Tipo de entidad a crear</typeparam>
public class CreateEntity<TEntity> : IDbRequestMessage where TEntity : class
{
    /// <summary>
    /// Here the caller picks the target database, unlike the messages that always use the unified
    /// one.
    /// </summary>
    public CreateEntity(DbId dbId, TEntity entity, IActorRef? replyTo = null)
    {
        DbId = dbId;
        Entity = entity;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public TEntity Entity { get; }
    public IActorRef? ReplyTo { get; }
}

/// <summary>
/// Respuesta del mensaje de creación de entidad
/// </summary>
/// <typeparam name="TEntity">Tipo de entidad creada</typeparam>
public class CreateEntityResponse<TEntity> : IDbResponseMessage where TEntity : class
{
    /// <summary>
    /// Success form: it holds the created entity and a null exception.
    /// </summary>
    public CreateEntityResponse(DbId dbId, TEntity createdEntity)
    {
        DbId = dbId;
        CreatedEntity = createdEntity;
        Exception = null;
    }

    /// <summary>
    /// Failure form: CreatedEntity is null, so check Exception before using it.
    /// </summary>
    public CreateEntityResponse(DbId dbId, Exception exception)
    {
        DbId = dbId;
        CreatedEntity = null;
        Exception = exception;
    }

    public DbId DbId { get; }
    public TEntity? CreatedEntity { get; }
    public Exception? Exception { get; }
}
