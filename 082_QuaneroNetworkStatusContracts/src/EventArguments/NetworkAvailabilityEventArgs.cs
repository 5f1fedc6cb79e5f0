using Quanero.NetworkStatus.Contracts.Enums;

namespace Quanero.NetworkStatus.Contracts.EventArguments;

/// <summary>
/// Event arguments for network availability changes, including the URL and its new status.
/// </summary>
public class NetworkAvailabilityEventArgs : EventArgs
{
    /// <summary>
    /// Gets the new availability status of the URL.
    /// </summary>
    public required NetworkAvailabilityStatus Status { get; init; }

    /// <summary>
    /// Gets the URL for which the network availability status has changed.
    /// </summary>
    public required string Url { get; init; }
}
