namespace Quanero.Audit.Contracts.Models;

/// <summary>
/// What one run of the audit stream did.
/// </summary>
public sealed record AuditStreamSinkDetails
{
	public int ProcessedCount { get; init; }
	public int SentCount { get; init; }
}
