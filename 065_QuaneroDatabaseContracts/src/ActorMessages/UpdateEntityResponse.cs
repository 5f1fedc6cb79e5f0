/*
 * Generic reply returning the updated entity for the DbId the caller chose.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class UpdateEntityResponse<TEntity>(DbId dbId, TEntity updatedEntity) : IDbResponseMessage
    where TEntity : class
{
    /// <summary>
    /// Failure path passes default(TEntity), which is null for a class, so UpdatedEntity is null
    /// here; check Exception before reading it.
    /// </summary>
    public UpdateEntityResponse(DbId dbId, Exception exception)
        : this(dbId, default(TEntity)!)
    {
        Exception = exception;
    }

    public DbId DbId { get; } = dbId;
    public TEntity UpdatedEntity { get; } = updatedEntity!;
    public Exception? Exception { get; }
}
