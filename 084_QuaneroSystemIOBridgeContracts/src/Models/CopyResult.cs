/*
 * Records one copy's source, destination and success; Error stays null when not set.
 */
namespace Quanero.SystemIOBridge.Contracts.Models;

public record CopyResult
{
    public required string Source { get; init; }
    public required string Destination { get; init; }
    public required bool Success { get; init; }
    public ErrorInfo? Error { get; init; }
}
