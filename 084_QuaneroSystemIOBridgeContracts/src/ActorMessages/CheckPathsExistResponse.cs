using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Contracts.ActorMessages;

/// <summary>
/// Batch response for CheckPathsExistCommand
/// </summary>
public record CheckPathsExistResponse
{
    /// <summary>
    /// List of results (one for each requested path)
    /// </summary>
    public required List<PathExistsResult> Results { get; init; }

    /// <summary>
    /// Overall success status (true if request succeeded, regardless of individual path results)
    /// </summary>
    public required bool Success { get; init; }

    /// <summary>
    /// Error information if the entire request failed (validation error, etc.)
    /// </summary>
    public ErrorInfo? Error { get; init; }

    /// <summary>
    /// Correlation ID echoed from the request
    /// </summary>
    public string? CorrelationId { get; init; }
}
