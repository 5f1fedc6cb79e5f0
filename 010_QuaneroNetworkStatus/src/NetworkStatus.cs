/*
 * Links operating-system network availability notifications to a reachability checker. When the
 * system reports the network as available, a check request is handed to the checker. Handlers
 * added to this class's event are attached to the checker's event instead, so subscribers receive
 * reachability results rather than raw system notifications.
 */
using Quanero.NetworkStatus.Interface;
using Quanero.NetworkStatus.Event;
using System.Net.NetworkInformation;

namespace Quanero.NetworkStatus
{
    public class NetworkStatus : INetworkStatus
    {
        public readonly IUrlReachable urlReachable;

        public event NetworkChangedEventHandler HandleNetworkChangeEvent
        {
            add
            {
                urlReachable.HandleNetworkChangeEvent += value;
            }
            remove
            {
                urlReachable.HandleNetworkChangeEvent -= value;
            }
        }

        public NetworkStatus(IUrlReachable urlReachable)
        {
            this.urlReachable = urlReachable;
        }

        public void StartWatchingForNetworkAvailability()
        {
            // NetworkChange is static, so this handler stays attached until Stop removes it; each
            // Start call adds one more handler.
            NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
        }

        private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            // Reports that the network went away start no check and raise nothing.
            if (e.IsAvailable)
            {
                urlReachable.AddItemToProcess();
            }
        }

        public void StopWatchingForNetworkAvailability()
        {
            NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
        }
    }
}
