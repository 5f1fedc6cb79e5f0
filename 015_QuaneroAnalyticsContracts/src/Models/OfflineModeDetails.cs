/*
 * Offline-mode record: the last network exchange and the entry time are required; the exit and the
 * duration may be null.
 */
namespace Quanero.Analytics.Contracts.Models;


public sealed record OfflineModeDetails
{
    public required string LastSuccessfulNetworkExchange { get; init; }
    public required string NoContactEntry { get; init; }
    public string? NoContactExit { get; init; }
    /// <summary>
    /// Duration is a string, so nothing checks it against the entry and exit values.
    /// </summary>
    public string? NoContactDuration { get; init; }
}
