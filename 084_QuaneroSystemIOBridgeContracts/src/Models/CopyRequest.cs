/*
 * Groups copy items into one batch, with a required elevation flag.
 */
using System.Collections.Generic;

namespace Quanero.SystemIOBridge.Contracts.Models;

public record CopyRequest
{
    public required bool RequiresElevation { get; init; }
    public required List<CopyItem> Items { get; init; }
}
