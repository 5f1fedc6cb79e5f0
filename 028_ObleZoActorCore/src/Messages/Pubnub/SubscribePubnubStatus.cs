/*
 * Carries the channels whose status is wanted; params allows zero or more names.
 */
namespace ObleZo.Actor.Core.Messages.Pubnub;

public class SubscribePubnubStatus
{
    public string[] Channels { get; }

    public SubscribePubnubStatus(params string[] channels)
    {
        Channels = channels;
    }
}
