/*
 * Records an app close: the required close type, method, reason and session id, with optional
 * uptime kept as text.
 */
namespace Quanero.Analytics.Contracts.Models;

public sealed record AppCloseDetails
{
    public required string CloseType { get; init; }

    public required string CloseMethod { get; init; }

    public required string CloseReason { get; init; }

    public required string AppSessionId { get; init; }

    public string? AppUptimeSeconds { get; init; }
}
