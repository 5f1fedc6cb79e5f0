using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Contracts.ActorMessages;

public static class AuditActorMessages
{
	/// <summary>
	/// Events to record; the audit supervisor hands them to its event worker.
	/// </summary>
	public sealed record SendAuditEvent(IReadOnlyList<AuditEvent> Events)
	{
		public SendAuditEvent(AuditEvent auditEvent) : this([auditEvent]) { }

		public SendAuditEvent(IEnumerable<AuditEvent> events) : this(events.ToList()) { }
	}
}

/// <summary>Stops sending to the audit service (offline); stored events wait.</summary>
public sealed record HaltAuditProcessing;

/// <summary>Sends again after a halt, starting with the stored events.</summary>
public sealed record ResumeAuditProcessing;

/// <summary>A request row was stored.</summary>
public sealed record NewAuditRequestAdded;

/// <summary>Runs one pass of the audit stream over the stored requests.</summary>
public sealed record StartAuditStreamProcessing
{
	public CancellationToken CancellationToken { get; init; }
}

public sealed record AuditWorkerStreamStarted;

public sealed record AuditWorkerStreamCompleted
{
	public bool Success { get; init; }
	public AuditStreamSinkDetails? SinkDetails { get; init; }
	public Exception? Exception { get; init; }
}
