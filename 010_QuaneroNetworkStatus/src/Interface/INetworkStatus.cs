/*
 * Contract for a watcher that reports availability changes through an event once watching has been
 * started.
 */
using Quanero.NetworkStatus.Event;

namespace Quanero.NetworkStatus.Interface
{
    public interface INetworkStatus
    {
        event NetworkChangedEventHandler HandleNetworkChangeEvent;
        void StartWatchingForNetworkAvailability();
        void StopWatchingForNetworkAvailability();
    }
}
