/*
 * Defines request/response pairs for session records in the unified database. They read the
 * current active session, list all active sessions, save a session, deactivate or remove the
 * session for one UserId, deactivate all sessions, and delete all sessions. Every request fixes
 * DbId to UnifiedDb and takes an optional ReplyTo. The write-style responses carry only an
 * optional exception. The read responses and the delete-all response carry their data, or an empty
 * or null value plus the exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetCurrentActiveSessionMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }

    public GetCurrentActiveSessionMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }
}

public class GetCurrentActiveSessionResponse : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public SessionRecord? Session { get; }
    public Exception? Exception { get; }

    /// <summary>
    /// A null session with a null Exception is a success with no current active session, which
    /// differs from the failure constructor.
    /// </summary>
    public GetCurrentActiveSessionResponse(SessionRecord? session)
    {
        Session = session;
        Exception = null;
    }

    public GetCurrentActiveSessionResponse(Exception exception)
    {
        Session = null;
        Exception = exception;
    }
}

public class GetAllActiveSessionsMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }

    public GetAllActiveSessionsMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }
}

public class GetAllActiveSessionsResponse : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    /// <summary>
    /// Typed as IReadOnlyList, so consumers get the collection without list-mutation methods on
    /// this interface.
    /// </summary>
    public IReadOnlyList<SessionRecord> Sessions { get; }
    public Exception? Exception { get; }

    public GetAllActiveSessionsResponse(IReadOnlyList<SessionRecord> sessions)
    {
        Sessions = sessions;
        Exception = null;
    }

    public GetAllActiveSessionsResponse(Exception exception)
    {
        // Array.Empty keeps Sessions non-null on failure, so callers iterating it must check
        // Exception to tell failure from no active sessions.
        Sessions = Array.Empty<SessionRecord>();
        Exception = exception;
    }
}

public class SaveSessionMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public SessionRecord Session { get; }

    public SaveSessionMessage(SessionRecord session, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        Session = session;
    }
}

public class SaveSessionResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public Exception? Exception { get; }

    /// <summary>
    /// No argument gives a success response. Passing an exception marks the save as failed.
    /// </summary>
    public SaveSessionResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }
}

/// <summary>
/// Identifies the target only by the UserId string. No session id is carried, so the choice among
/// several sessions for the same user is left to the handler.
/// </summary>
public class DeactivateSessionMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public string UserId { get; }

    public DeactivateSessionMessage(string userId, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        UserId = userId;
    }
}

public class DeactivateSessionResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public Exception? Exception { get; }

    public DeactivateSessionResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }
}

/// <summary>
/// Carries no filter beyond the fixed database, unlike DeactivateSessionMessage, which names one
/// user.
/// </summary>
public class DeactivateAllSessionsMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }

    public DeactivateAllSessionsMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }
}

public class DeactivateAllSessionsResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public Exception? Exception { get; }

    public DeactivateAllSessionsResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }
}

public class DeleteAllSessionsMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }

    public DeleteAllSessionsMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }
}

/// <summary>
/// Unlike the other write responses, this one returns the deleted SessionRecord list, so the caller
/// can see what was removed.
/// </summary>
public class DeleteAllSessionsResponse : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IReadOnlyList<SessionRecord> DeletedSessions { get; }
    public Exception? Exception { get; }

    public DeleteAllSessionsResponse(IReadOnlyList<SessionRecord> deletedSessions)
    {
        DeletedSessions = deletedSessions;
        Exception = null;
    }

    public DeleteAllSessionsResponse(Exception exception)
    {
        // On failure DeletedSessions is empty. Whether any rows were removed before the error
        // cannot be read from this response.
        DeletedSessions = Array.Empty<SessionRecord>();
        Exception = exception;
    }
}

/// <summary>
/// Carries the same payload as DeactivateSessionMessage, a UserId plus optional ReplyTo. The two
/// differ only in message type, which is how a receiver tells them apart.
/// </summary>
public class RemoveSessionMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public string UserId { get; }

    public RemoveSessionMessage(string userId, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        UserId = userId;
    }
}

public class RemoveSessionResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public Exception? Exception { get; }

    public RemoveSessionResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }
}
