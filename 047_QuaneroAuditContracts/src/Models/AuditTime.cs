using Newtonsoft.Json;

namespace Quanero.Audit.Contracts.Models;

/// <summary>
/// Times of a font audit event, in Unix milliseconds.
/// </summary>
public class AuditTime
{
	[JsonProperty("triggerAt")]
	public long TriggerAt { get; init; }

	[JsonProperty("startedAt")]
	public long StartedAt { get; init; }

	[JsonProperty("completedAt")]
	public long CompletedAt { get; init; }
}
