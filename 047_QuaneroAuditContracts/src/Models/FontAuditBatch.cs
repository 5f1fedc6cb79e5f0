namespace Quanero.Audit.Contracts.Models;

/// <summary>
/// One batch of stored audit requests passing through the audit stream: the request ids claimed
/// from the database, their events, and whether the audit service accepted them.
/// </summary>
public sealed record FontAuditBatch
{
	public required IReadOnlyList<string> RequestIds { get; init; }
	public required IReadOnlyList<AuditEvent> Events { get; init; }
	public bool Sent { get; init; }
}
