namespace Quanero.Audit.Contracts.Configuration;

/// <summary>
/// Bound from the "Audit" configuration section.
/// </summary>
public sealed class AuditConfig
{
	public string BaseUrl { get; set; } = string.Empty;
	public string AuthenticatedEndpoint { get; set; } = string.Empty;
	public string AnonymousEndpoint { get; set; } = string.Empty;
	/// <summary>
	/// The client name defaults to "Audit" when the section leaves the key out.
	/// </summary>
	public string HttpClientName { get; set; } = "Audit";

	public string Platform { get; set; } = string.Empty;
	public string DefaultServiceName { get; set; } = string.Empty;
	public string DefaultPlatformEnvironment { get; set; } = string.Empty;
	public string DefaultUserAgent { get; set; } = string.Empty;
	public string SubjectType { get; set; } = string.Empty;
	public List<string> SubjectId { get; set; } = [];
	/// <summary>
	/// BlockedOperations stays null when the section omits it, unlike SubjectId, which defaults to
	/// empty.
	/// </summary>
	public List<string>? BlockedOperations { get; set; }

	/// <summary>
	/// Used when the section leaves a key out: 50 per batch, 5 retries, 5 minutes between retries.
	/// </summary>
	public int BatchSize { get; set; } = 50;
	public int MaxRetryCount { get; set; } = 5;
	public int RetryIntervalMinutes { get; set; } = 5;
	public int DebounceDelayMs { get; set; } = 2000;
	public int MaxDebounceCount { get; set; } = 50;
}
