/*
 * Defines the init-only request and response records for copying items, deleting them, marking
 * them for deletion on reboot and checking whether paths exist, all sent as actor messages. Each
 * request carries its items and an optional correlation id. Each response pairs per-item results
 * with an overall success flag and an optional error.
 */
using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Contracts.ActorMessages;

public record CopyItems
{
    public required bool RequiresElevation { get; init; }
    public required List<CopyItem> Items { get; init; }
    public string? CorrelationId { get; init; }
}

public record CopyItemsResponse
{
    public required List<CopyResult> Results { get; init; }
    public required bool Success { get; init; }
    public ErrorInfo? Error { get; init; }
    public string? CorrelationId { get; init; }
}

public record DeleteItems
{
    public required bool RequiresElevation { get; init; }
    public required List<DeleteItem> Items { get; init; }
    public string? CorrelationId { get; init; }
}

public record MarkForDeletionOnRebootItems
{
    public required List<DeleteItem> Items { get; init; }
    public string? CorrelationId { get; init; }
}

/// <summary>
/// Has the same shape as MarkForDeletionOnRebootItems, so only the record type tells these two
/// requests apart.
/// </summary>
public record MarkForDeletionAndRestartItems
{
    public required List<DeleteItem> Items { get; init; }
    public string? CorrelationId { get; init; }
}

public record DeleteItemsResponse
{
    public required List<DeleteResult> Results { get; init; }
    public required bool Success { get; init; }
    public ErrorInfo? Error { get; init; }
    public string? CorrelationId { get; init; }
}

public record CheckPathsExist(List<string> Paths, string? CorrelationId = null);
