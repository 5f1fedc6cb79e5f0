using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

/// <summary>
/// Mensaje para solicitar corrección de AuditRequests que quedaron en estado Processing
/// </summary>
public class CorrectAuditRequestsStuckInProcessingStateMessage : IDbRequestMessage
{
    /// <summary>
    /// Always addressed to the unified database. The only input is where to reply.
    /// </summary>
    public CorrectAuditRequestsStuckInProcessingStateMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
}

/// <summary>
/// Respuesta del mensaje de corrección de AuditRequests en Processing
/// </summary>
public class CorrectAuditRequestsStuckInProcessingStateResponse : IDbResponseMessage
{
    /// <summary>
    /// A null exception signals success. This response carries no counts.
    /// </summary>
    public CorrectAuditRequestsStuckInProcessingStateResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}

/// <summary>
/// Mensaje unificado para resetear AuditRequests fallidos y limpiar completados
/// </summary>
public class ResetFailedAuditRequestsAndCleanupCompletedMessage : IDbRequestMessage
{
    /// <summary>
    /// Resetting failed requests and removing completed ones travel together as one request to the
    /// unified database.
    /// </summary>
    public ResetFailedAuditRequestsAndCleanupCompletedMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
}

/// <summary>
/// Respuesta del reset y limpieza unificado
/// </summary>
public class ResetFailedAuditRequestsAndCleanupCompletedResponse : IDbResponseMessage
{
    /// <summary>
    /// Both counts default to 0, so a response built with only an exception reports no resets and
    /// no removals.
    /// </summary>
    public ResetFailedAuditRequestsAndCleanupCompletedResponse(int resetCount = 0, int removedCount = 0, Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        ResetCount = resetCount;
        RemovedCount = removedCount;
        Exception = exception;
    }

    public DbId DbId { get; }
    public int ResetCount { get; }
    public int RemovedCount { get; }
    public Exception? Exception { get; }
}
