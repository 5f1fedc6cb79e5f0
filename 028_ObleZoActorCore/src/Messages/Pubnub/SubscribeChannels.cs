/*
 * Carries the channel names to subscribe to; params allows zero or more.
 */
namespace ObleZo.Actor.Core.Messages.Pubnub;

public class SubscribeChannels
{
    public string[] Channels { get; }

    public SubscribeChannels(params string[] channels)
    {
        Channels = channels;
    }
}
