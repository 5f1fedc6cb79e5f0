/*
 * Contract for a PubNub wrapper: register callbacks, subscribe or unsubscribe channels, probe
 * connectivity and shut the client down.
 */
using PubnubApi;
using Quanero.Pubnub.Wrapper;

namespace Quanero.Pubnub.Interface
{
    public interface IPubnubHelper
    {
        void AddListener(MessageCallback messageCallback, StatusCallback statusCallback);

        void Subscribe(string channel);
        void Unsubscribe(string channel);
        void UnsubscribeAll();
        void Destroy();
        Task<PNStatus> CheckStatus();

    }
}
