using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

/// <summary>
/// Mensaje para solicitar la creación masiva de entidades de cualquier tipo
/// </summary>
/// <typeparam name="TEntity">Tipo de entidad a crear</typeparam>
public class BulkCreateEntityMessage<TEntity> : IDbRequestMessage where TEntity : class
{
    /// <summary>
    /// DbId and Entities must be set at creation, and ReplyTo is optional. Entities keeps the
    /// sequence as passed, so a lazy sequence is not evaluated here.
    /// </summary>
    public required DbId DbId { get; init; }
    public required IEnumerable<TEntity> Entities { get; init; }
    public IActorRef? ReplyTo { get; init; }
}

/// <summary>
/// Respuesta del mensaje de creación masiva de entidades
/// </summary>
/// <typeparam name="TEntity">Tipo de entidad creada</typeparam>
public class BulkCreateEntityResponse<TEntity> : IDbResponseMessage where TEntity : class
{
    /// <summary>
    /// CreatedCount defaults to 0 and Exception stays null unless set. TEntity only tags the type,
    /// and no entities come back.
    /// </summary>
    public DbId DbId { get; init; }
    public int CreatedCount { get; init; }
    public Exception? Exception { get; init; }
}

/// <summary>
/// Mensaje para solicitar la actualización masiva de entidades de cualquier tipo
/// </summary>
/// <typeparam name="TEntity">Tipo de entidad a actualizar</typeparam>
public class BulkUpdateEntityMessage<TEntity> : IDbRequestMessage where TEntity : class
{
    /// <summary>
    /// Same rules as the bulk create message: DbId and Entities are required and the sequence is
    /// stored as given.
    /// </summary>
    public required DbId DbId { get; init; }
    public required IEnumerable<TEntity> Entities { get; init; }
    public IActorRef? ReplyTo { get; init; }
}

/// <summary>
/// Respuesta del mensaje de actualización masiva de entidades
/// </summary>
/// <typeparam name="TEntity">Tipo de entidad actualizada</typeparam>
public class BulkUpdateEntityResponse<TEntity> : IDbResponseMessage where TEntity : class
{
    /// <summary>
    /// Reports only success or failure, with no count.
    /// </summary>
    public DbId DbId { get; init; }
    public Exception? Exception { get; init; }
}
