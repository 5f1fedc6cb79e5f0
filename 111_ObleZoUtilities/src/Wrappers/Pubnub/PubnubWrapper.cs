/*
 * Forwards each operation to the PubNub client given at construction, adapting single-argument
 * callbacks to the SDK's listener signature.
 */
using PubnubApi;

namespace ObleZo.Utilities.Wrappers.Pubnub;

public class PubnubWrapper : IPubnubWrapper
{
    private readonly PubnubApi.Pubnub pubnub;

    public PubnubWrapper(PubnubApi.Pubnub pubnub)
    {
        this.pubnub = pubnub;
    }

    public void AddListener(MessageCallback messageCallback, StatusCallback statusCallback)
    {
        // The second argument is null, so only the message and status adapters are registered.
        pubnub.AddListener(
            new SubscribeCallbackExt(
                GetMessageCb(messageCallback),
                null,
                GetStatusCb(statusCallback)));
    }

    public void Subscribe(string[] channels)
    {
        // Events for these channels arrive through listeners added via AddListener.
        pubnub.Subscribe<string>().Channels(channels).Execute();
    }

    public void Unsubscribe(string[] channels)
    {
        pubnub.Unsubscribe<string>().Channels(channels).Execute();
    }

    public void UnsubscribeAll()
    {
        pubnub.UnsubscribeAll<string>();
    }

    public void Destroy()
    {
        pubnub.Destroy();
    }

    /// <summary>
    /// The adapters drop the client argument the SDK supplies and pass on only the message or
    /// status.
    /// </summary>
    private static Action<PubnubApi.Pubnub, PNMessageResult<object>> GetMessageCb(MessageCallback cb)
    {
        return (_, message) =>
        {
            cb.Invoke(message);
        };
    }

    private static Action<PubnubApi.Pubnub, PNStatus> GetStatusCb(StatusCallback cb)
    {
        return (_, message) =>
        {
            cb.Invoke(message);
        };
    }
}
