/*
 * Describes one copy from Source to Destination; Overwrite defaults to false.
 */
namespace Quanero.SystemIOBridge.Contracts.Models;

public record CopyItem
{
    public required string Source { get; init; }
    public required string Destination { get; init; }
    public bool Overwrite { get; init; }
}
