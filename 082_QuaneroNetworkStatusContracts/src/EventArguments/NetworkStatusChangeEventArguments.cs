namespace Quanero.NetworkStatus.Contracts.EventArguments;

/// <summary>
/// Event arguments for network status change notifications, indicating whether the network is available.
/// </summary>
public class NetworkStatusChangeEventArguments
{
    /// <summary>
    /// Gets a value indicating whether the network is currently available. This property is set to true if the network is available, and false if it is not.
    /// </summary>
    public bool IsAvailable { get; init; }
}
