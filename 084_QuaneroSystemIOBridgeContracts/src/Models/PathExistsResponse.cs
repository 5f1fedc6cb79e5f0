/*
 * Answers a batch path-existence check with an overall flag, optional message and a required list
 * of per-path results.
 */
using System.Collections.Generic;

namespace Quanero.SystemIOBridge.Contracts.Models;

public record PathExistsResponse
{
    public required bool Success { get; init; }
    public string? ErrorMessage { get; init; }
    public required List<PathExistsResult> Results { get; init; }
}
