/*
 * Reports a copy batch's overall success, an optional error message, and per-item results.
 */
using System.Collections.Generic;

namespace Quanero.SystemIOBridge.Contracts.Models;

public record CopyResponse
{
    public required bool Success { get; init; }
    public string? ErrorMessage { get; init; }
    public required List<CopyResult> Results { get; init; }
}
