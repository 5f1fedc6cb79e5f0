/*
 * Carries a required list of path strings for an existence query.
 */
using System.Collections.Generic;

namespace Quanero.SystemIOBridge.Contracts.Models;

public record PathExistsRequest
{
    public required List<string> Paths { get; init; }
}
