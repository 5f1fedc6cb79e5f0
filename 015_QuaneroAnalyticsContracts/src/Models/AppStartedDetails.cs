/*
 * Records an app launch with its type, source and session id. Startup milliseconds are optional,
 * and both first-launch flags are required strings, not booleans.
 */
namespace Quanero.Analytics.Contracts.Models;

public sealed record AppStartedDetails
{
    public required string LaunchType { get; init; }

    public required string LaunchSource { get; init; }

    public required string AppSessionId { get; init; }

    public string? StartupDurationMilliseconds { get; init; }

    public required string IsFirstLaunchAfterInstall { get; init; }

    public required string IsFirstLaunchAfterUpdate { get; init; }
}
