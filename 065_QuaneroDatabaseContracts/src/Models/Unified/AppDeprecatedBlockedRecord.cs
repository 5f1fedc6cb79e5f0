namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Persisted app startup block state.
/// </summary>
public sealed record AppDeprecatedBlockedRecord
{
    /// <summary>
    /// Constant row identifier and record id.
    /// </summary>
    public string Id { get; init; } = "app_deprecated_blocked";

    /// <summary>
    /// Whether app is marked deprecated and startup should be blocked.
    /// </summary>
    public bool AppDeprecatedAndBlocked { get; init; } = false;

    /// <summary>
    /// App version that triggered deprecated block, if known.
    /// </summary>
    public string BlockedAtAppVersion { get; init; } = string.Empty;
}
