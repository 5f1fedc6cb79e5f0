using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// A request to log a client-specified audit event to backend services.
/// </summary>
public class AuditRequest
{
    /// <summary>
    /// Create new instance of audit request.
    /// </summary>
    /// <param name="id">An ordering identifier (e.g. sqlite primary key).</param>
    /// <param name="eventPayload">A serialized string containing an event of arbitrary type and content.</param>
    /// <param name="status">A request cycle status name, according to lifecycle transitions.</param>
    /// <param name="errCode">Client side error code mapping to request execution failure.</param>
    /// <param name="errMessage">Client side error message mapping to request execution failure.</param>
    /// <param name="retryCount">The number of past request attempts.</param>
    /// <param name="createdAt">The date and/or time the request was originally created.</param>
    /// <param name="lastAttemptAt">The last time processing for this action was acknowledged.</param>
    /// <param name="correlationId">Unique courier identifier per attempt.</param>
    public AuditRequest(
        string id,
        string eventPayload,
        RequestStatus status,
        AuditRequestErrorCode errCode,
        string errMessage,
        int retryCount,
        DateTime createdAt,
        DateTime? lastAttemptAt = null,
        string correlationId = ""
    )
    {
        // Id is a string, so any ordering by it is string ordering, not numeric. For example, "10"
        // sorts before "9".
        Id = id;
        EventPayload = eventPayload;
        Status = status;
        ErrCode = errCode;
        // A null message becomes an empty string, so ErrMessage is never null for readers.
        ErrMessage = errMessage ?? string.Empty;
        // RetryCount is stored unchecked. Zero means no earlier attempt was counted, and a
        // negative value is kept as given.
        RetryCount = retryCount;
        CreatedAt = createdAt;
        // Null is kept as is, so LastAttemptAt stays null until an attempt time is supplied.
        LastAttemptAt = lastAttemptAt;
        CorrelationId = correlationId;
    }

    /// <summary>
    /// Ordering reference source unique identifier.
    /// </summary>
    public string Id { get; }

    /// <summary>
    /// An audit event payload, in serialized form.
    /// </summary>
    public string EventPayload { get; }

    /// <summary>
    /// A state status indicator for the given request.
    /// </summary>
    public RequestStatus Status { get; }

    /// <summary>
    /// An optional error code providing additional information for the given request.
    /// </summary>
    public AuditRequestErrorCode ErrCode { get; }

    /// <summary>
    /// An optional error message providing additional information for the given request.
    /// </summary>
    public string ErrMessage { get; }

    /// <summary>
    /// The number of request attempts.
    /// </summary>
    public int RetryCount { get; }

    /// <summary>
    /// The date and/or time the action request was originally created.
    /// </summary>
    public DateTime CreatedAt { get; }

    /// <summary>
    /// The date and/or time the action was most recently attempted to be dispatched.
    /// </summary>
    public DateTime? LastAttemptAt { get; }

    /// <summary>
    /// A unique courier identifier per attempt.
    /// </summary>
    public string CorrelationId { get; } = string.Empty;
}
