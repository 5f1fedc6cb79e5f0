/*
 * Defines messages for sync progress in the unified database. CalculateSyncProgressContextMessage
 * asks for a SyncProgressContext computed for one UserId. SaveSyncProgressMessage carries a
 * SyncProgress to store and gets back a response holding a SyncProgress on success. Each response
 * has one constructor for the result and one for an exception, and the failure constructor leaves
 * the result null.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.ActorMessages;

public class CalculateSyncProgressContextMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public string UserId { get; }

    public CalculateSyncProgressContextMessage(string userId, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        UserId = userId;
    }
}

public class CalculateSyncProgressContextResponse : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public SyncProgressContext? Context { get; }
    public Exception? Exception { get; }

    /// <summary>
    /// This constructor takes a non-nullable context, while the Context property is nullable. Null
    /// is reserved for the failure constructor.
    /// </summary>
    public CalculateSyncProgressContextResponse(SyncProgressContext context)
    {
        Context = context;
        Exception = null;
    }

    public CalculateSyncProgressContextResponse(Exception exception)
    {
        Context = null;
        Exception = exception;
    }
}

public class SaveSyncProgressMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public SyncProgress Progress { get; }

    public SaveSyncProgressMessage(SyncProgress progress, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        Progress = progress;
    }
}

public class SaveSyncProgressResponse : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    /// <summary>
    /// The successful reply carries a SyncProgress back to the sender, not just an acknowledgement.
    /// Whether it is the same object as the request's Progress depends on what the handler passes
    /// in.
    /// </summary>
    public SyncProgress? Progress { get; }
    public Exception? Exception { get; }

    public SaveSyncProgressResponse(SyncProgress progress)
    {
        Progress = progress;
        Exception = null;
    }

    public SaveSyncProgressResponse(Exception exception)
    {
        Progress = null;
        Exception = exception;
    }
}
