using Microsoft.Extensions.Logging;
using Quanero.NetworkStatus.Contracts.EventArguments;
using Quanero.NetworkStatus.Contracts.Interfaces;
using System.Net.NetworkInformation;

namespace Quanero.NetworkStatus.Core.Wrappers
{
    /// <summary>
    /// Implementation of INetworkChangeNotifier that wraps the system's NetworkChange class.
    /// </summary>
    public class SystemNetworkChangeNotifier : INetworkChangeNotifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemNetworkChangeNotifier"/> class.
        /// </summary>
        public SystemNetworkChangeNotifier(ILogger<SystemNetworkChangeNotifier> logger)
        {
            // NetworkChange is a static event and is never unsubscribed, so every instance stays
            // subscribed for the life of the process.
            NetworkChange.NetworkAvailabilityChanged += (s, e) =>
            {
                logger.LogDebug("Network availability changed: IsAvailable={IsAvailable}", e.IsAvailable);
                // This is raised on the thread NetworkChange uses, and subscribers run on that
                // thread.
                NetworkAvailabilityChanged?.Invoke(this, new NetworkStatusChangeEventArguments { IsAvailable = e.IsAvailable });
            };
        }

        /// <summary>
        /// Event raised when system network availability changes.
        /// </summary>
        public event EventHandler<NetworkStatusChangeEventArguments>? NetworkAvailabilityChanged;
    }
}
