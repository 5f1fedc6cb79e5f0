/*
 * Groups delete items into one batch, with a required flag for elevation.
 */
using System.Collections.Generic;

namespace Quanero.SystemIOBridge.Contracts.Models;

public record DeleteRequest
{
    public required bool RequiresElevation { get; init; }
    public required List<DeleteItem> Items { get; init; }
}
