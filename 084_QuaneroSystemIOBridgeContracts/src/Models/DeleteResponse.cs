/*
 * Reports a delete batch's overall success, an optional error message, and each item's result.
 */
using System.Collections.Generic;

namespace Quanero.SystemIOBridge.Contracts.Models;

public record DeleteResponse
{
    public required bool Success { get; init; }
    public string? ErrorMessage { get; init; }
    public required List<DeleteResult> Results { get; init; }
}
