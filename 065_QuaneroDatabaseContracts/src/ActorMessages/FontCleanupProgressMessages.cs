/*
 * Messages for bulk cleanup-progress maintenance: marking progress entries completed with
 * per-entry cleaned and failed counts, and deleting completed entries. Unlike most messages in
 * this namespace, the sender chooses the target database through DbId. Each response returns a
 * count together with an optional exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class BulkUpdateAllCleanupProgressToCompletedMessage : IDbRequestMessage
{
    /// <summary>
    /// DbId is required, so an object initializer that omits it fails to compile. The two
    /// dictionaries are not required and stay null if they are left out.
    /// </summary>
    public required DbId DbId { get; init; }
    public Dictionary<string, int> CleanedFontsPerEntry { get; init; }
    public Dictionary<string, int> FailedFontsPerEntry { get; init; }
    public IActorRef? ReplyTo { get; init; }
}

public class BulkUpdateAllCleanupProgressToCompletedResponse : IDbResponseMessage
{
    public BulkUpdateAllCleanupProgressToCompletedResponse(DbId dbId, int updatedCount, Exception? exception = null)
    {
        DbId = dbId;
        UpdatedCount = updatedCount;
        Exception = exception;
    }

    public DbId DbId { get; init; }
    public int UpdatedCount { get; init; }
    public Exception? Exception { get; init; }
}

public class DeleteCompletedCleanupProgressMessage : IDbRequestMessage
{
    public DeleteCompletedCleanupProgressMessage(DbId dbId, IActorRef? replyTo = null)
    {
        DbId = dbId;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
}

public class DeleteCompletedCleanupProgressResponse : IDbResponseMessage
{
    public DeleteCompletedCleanupProgressResponse(DbId dbId, int deletedCount, Exception? exception = null)
    {
        DbId = dbId;
        DeletedCount = deletedCount;
        Exception = exception;
    }

    public DbId DbId { get; }
    public int DeletedCount { get; }
    public Exception? Exception { get; }
}
