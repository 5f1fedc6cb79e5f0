/*
 * Contract for a checker that raises availability results after being handed work.
 */
using Quanero.NetworkStatus.Event;
namespace Quanero.NetworkStatus.Interface
{
    public interface IUrlReachable
    {
        event NetworkChangedEventHandler HandleNetworkChangeEvent;

        void AddItemToProcess();
    }
}
