/*
 * Immutable message holding whether the network is available, fixed at construction.
 */
namespace Quanero.NetworkStatus.Actor.Modal
{
    public class NetworkChanged
    {
        public bool IsAvailable { get; }

        public NetworkChanged(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }
    }
}
