/*
 * Carries the channels whose status is no longer wanted; params allows zero names.
 */
namespace ObleZo.Actor.Core.Messages.Pubnub;

public class UnsubscribePubnubStatus
{
    public string[] Channels { get; }

    public UnsubscribePubnubStatus(params string[] channels)
    {
        Channels = channels;
    }
}
