using Quanero.NetworkStatus.Contracts.EventArguments;
namespace Quanero.NetworkStatus.Contracts.Interfaces;

/// <summary>
/// Interface for notifying and tracking network availability changes.
/// </summary>
public interface INetworkChangeNotifier
{
    /// <summary>
    /// Occurs when the network availability changes. Subscribers will be notified with the updated availability status.
    /// </summary>
    event EventHandler<NetworkStatusChangeEventArguments> NetworkAvailabilityChanged;
}
