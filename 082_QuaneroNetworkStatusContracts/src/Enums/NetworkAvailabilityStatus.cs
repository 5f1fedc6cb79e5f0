namespace Quanero.NetworkStatus.Contracts.Enums;

/// <summary>
/// Represents the availability status of a monitored URL.
/// </summary>
public enum NetworkAvailabilityStatus
{
    /// <summary>
    /// Status of the URL is unknown. No checks have been performed or it is the initial state before any status determination.
    /// </summary>
    Unknown,
    /// <summary>
    /// The URL is currently reachable.
    /// </summary>
    Up,
    /// <summary>
    /// The URL is not reachable.
    /// </summary>
    Down
}
