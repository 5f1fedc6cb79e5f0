using Newtonsoft.Json;

namespace Quanero.Audit.Contracts.Models;

/// <summary>
/// Outcome part of a font audit event (sync/unsync, download).
/// </summary>
public class FontAuditResult
{
	[JsonProperty("success")]
	public required bool Success { get; init; }

	[JsonProperty("code")]
	public string? Code { get; init; }

	[JsonProperty("message")]
	public string? Message { get; init; }
}
