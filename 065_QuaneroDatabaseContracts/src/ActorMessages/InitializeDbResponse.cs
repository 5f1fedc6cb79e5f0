/*
 * Reports the outcome of initializing the database identified by DbId, which the caller supplies
 * rather than fixing it to UnifiedDb.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class InitializeDbResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public Exception? Exception { get; }

    public InitializeDbResponse(DbId dbId)
    {
        DbId = dbId;
        Exception = null;
    }

    /// <summary>
    /// Exception is nullable here, so passing null builds the same success response as the
    /// one-argument constructor.
    /// </summary>
    public InitializeDbResponse(DbId dbId, Exception? exception)
    {
        DbId = dbId;
        Exception = exception;
    }
}
