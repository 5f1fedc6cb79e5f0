/*
 * Abstracts a PubNub client: callback types for messages and status events, listener registration,
 * channel subscription control and teardown.
 */
using PubnubApi;

namespace ObleZo.Utilities.Wrappers.Pubnub;

public delegate void MessageCallback(PNMessageResult<object> message);

public delegate void StatusCallback(PNStatus status);

public interface IPubnubWrapper
{
    void AddListener(MessageCallback messageCallback, StatusCallback statusCallback);

    void Subscribe(string[] channels);

    void Unsubscribe(string[] channels);

    void UnsubscribeAll();

    void Destroy();
}
