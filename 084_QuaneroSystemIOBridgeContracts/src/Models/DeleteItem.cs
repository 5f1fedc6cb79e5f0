/*
 * Describes one path to delete; Recursive defaults to false when omitted.
 */
namespace Quanero.SystemIOBridge.Contracts.Models;

public record DeleteItem
{
    public required string Path { get; init; }
    public bool Recursive { get; init; }
}
