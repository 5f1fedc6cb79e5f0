using Quanero.Audit.Contracts.Enums;

namespace Quanero.Audit.Contracts.Models;

/// <summary>
/// One audit event as queued by the audit worker (serialized into an AuditRequest row) and mapped
/// into the audit service payload. Unset strings stay empty so the mapper's fallbacks apply.
/// </summary>
public sealed class AuditEvent
{
	public string EventId { get; init; } = Guid.NewGuid().ToString();
	public string XCorrelationId { get; init; } = Guid.NewGuid().ToString();
	public DateTime OccurredAt { get; init; } = DateTime.UtcNow;

	public required string Operation { get; init; }
	public int? OperationIndex { get; init; }
	public OperationState OperationState { get; init; }
	public List<string> EventTypes { get; init; } = [];
	public string ServiceName { get; init; } = string.Empty;
	public string PlatformEnvironment { get; init; } = string.Empty;
	public string UserAgent { get; init; } = string.Empty;

	public string SubjectType { get; init; } = string.Empty;
	public List<string> SubjectIds { get; init; } = [];
	public Dictionary<string, object> SubjectMetadata { get; init; } = [];

	public string? ErrorCode { get; init; }
	public string? ErrorClassification { get; init; }
	public string? ErrorMessage { get; init; }
	public string? ErrorPath { get; init; }
	public Dictionary<string, object>? ErrorExtensions { get; init; }

	/// <summary>
	/// Context at the time of the event; filled in by the audit worker when absent.
	/// </summary>
	public AuditContextSnapshot? CapturedContext { get; set; }
}
