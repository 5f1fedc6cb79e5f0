/*
 * Immutable update-complete record requiring the version, source and update time when created.
 */
namespace Quanero.Analytics.Contracts.Models;


public sealed record AppUpdateCompleteDetails
{
    public required string CurrentAppVersion { get; init; }
    public required string UpdateSource { get; init; }
    /// <summary>
    /// Timestamps are plain strings, and no format is checked here.
    /// </summary>
    public required string UpdatedTimestamp { get; init; }
    public string? UpdateEnabledTimestamp { get; init; }
}
