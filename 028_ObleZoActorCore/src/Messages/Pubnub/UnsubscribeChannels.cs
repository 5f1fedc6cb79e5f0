/*
 * Carries the channel names to leave; params allows zero or more names.
 */
namespace ObleZo.Actor.Core.Messages.Pubnub;

public class UnsubscribeChannels
{
    public string[] Channels { get; }

    public UnsubscribeChannels(params string[] channels)
    {
        Channels = channels;
    }
}
