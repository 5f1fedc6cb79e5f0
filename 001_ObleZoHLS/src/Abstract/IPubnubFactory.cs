/*
 * Defines the factory contract for creating wrapped PubNub clients.
 */
using ObleZo.Utilities.Wrappers.Pubnub;

namespace ObleZo.HLS.Abstract
{
    public interface IPubnubFactory
    {
        IPubnubWrapper Create();
    }
}
