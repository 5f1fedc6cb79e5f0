/*
 * Immutable crash record; an object initializer that leaves out the crash type, reason or session
 * id does not compile.
 */
namespace Quanero.Analytics.Contracts.Models;


public sealed record AppCrashDetails
{
    public required string CrashType { get; init; }
    public required string CrashReason { get; init; }
    public string? ErrorCode { get; init; }
    public string? ErrorMessage { get; init; }
    public string? StackTrace { get; init; }
    public required string CrashSessionId { get; init; }
    /// <summary>
    /// Uptime is held as a string, not a number.
    /// </summary>
    public string? AppUptimeSeconds { get; init; }
    public string? LastKnownScreen { get; init; }
}
