/*
 * Request and response for reconciling activation records after a cleanup run, given the paths
 * whose cleanup failed. The response carries an updated count or the exception raised.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class ReconcileActivationRecordsAfterCleanup : IDbRequestMessage
{
    /// <summary>
    /// DbId and FailedPaths are both required members, so an initializer must set them.
    /// </summary>
    public required DbId DbId { get; init; }
    public required IEnumerable<string> FailedPaths { get; init; }
    public IActorRef? ReplyTo { get; init; }
}

public class ReconcileActivationRecordsResponse : IDbResponseMessage
{
    public ReconcileActivationRecordsResponse(DbId dbId, int updatedCount, Exception? exception = null)
    {
        DbId = dbId;
        UpdatedCount = updatedCount;
        Exception = exception;
    }

    public DbId DbId { get; init; }
    public int UpdatedCount { get; init; }
    public Exception? Exception { get; init; }
}
