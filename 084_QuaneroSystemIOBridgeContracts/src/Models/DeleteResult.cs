/*
 * Records one deletion's path and success, with an optional error detail.
 */
namespace Quanero.SystemIOBridge.Contracts.Models;

public record DeleteResult
{
    public required string Path { get; init; }
    public required bool Success { get; init; }
    public ErrorInfo? Error { get; init; }
}
