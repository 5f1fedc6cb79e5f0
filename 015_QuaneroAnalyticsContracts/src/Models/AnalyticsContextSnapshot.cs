/*
 * Per-event record of user, session, app and device details; the user fields are optional, while
 * every session, app and device field is required and must be set when an instance is created.
 */
namespace Quanero.Analytics.Contracts.Models;

/// <summary>
/// Immutable snapshot of analytics context captured per-event
/// </summary>
public sealed record AnalyticsContextSnapshot
{
    // User Information
    public string? GlobalUserId { get; init; }
    public string? UniqueUserId { get; init; }
    public string? GlobalCustomerId { get; init; }
    public string? UserEmail { get; init; }
    public string? OrganizationName { get; init; }
    /// <summary>
    /// Unset booleans read as false, so a missing user looks the same as a non-trial one.
    /// </summary>
    public bool IsTrialCompany { get; init; }
    public bool IsTrialUser { get; init; }
    /// <summary>
    /// Defaults to 0 when no user is known.
    /// </summary>
    public int AssociatedOrganizationsCount { get; init; }
    public string? UserRole { get; init; }
    public string? OAuthId { get; init; }

    // Device Information
    public required string AnonymousSessionId { get; init; }

    // Application Information
    public required string AppName { get; init; }
    public required string AppVersion { get; init; }

    /// <summary>
    /// Required members cause a compile error if an object initializer omits them.
    /// </summary>
    public required string DeviceId { get; init; }
    public required string OperatingSystem { get; init; }
    public required string OsVersion { get; init; }
    public required string Architecture { get; init; }
    public required string Platform { get; init; }
    public required string UserInstallationId { get; init; }
    public required string CpuType { get; init; }
    public required string Environment { get; init; }
}
