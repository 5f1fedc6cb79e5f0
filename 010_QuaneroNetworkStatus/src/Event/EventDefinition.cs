/*
 * Defines the notification callback, which receives the sender and one availability flag, and an
 * event-args type carrying that flag.
 */
namespace Quanero.NetworkStatus.Event
{
    public delegate void NetworkChangedEventHandler(object sender, bool isAvailable);
    

    public class NetworkAvailabilityChangedEventArgs : EventArgs
    {
        public bool IsAvailable { get; }

        public NetworkAvailabilityChangedEventArgs(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }
    }
}
