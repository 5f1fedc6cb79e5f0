/*
 * Update-failure record; the type and message are required, while the current version may be null.
 */
namespace Quanero.Analytics.Contracts.Models;


public sealed record AppUpdateFailureDetails
{
    public required string FailureType { get; init; }
    public required string FailureMessage { get; init; }
    public string? CurrentAppVersion { get; init; }
}
