/*
 * Carries the channel names to check; params allows zero or more names.
 */
namespace ObleZo.Actor.Core.Messages.Pubnub;

public class PubnubStatusCheck
{
    public string[] Channels { get; }

    public PubnubStatusCheck(params string[] channels)
    {
        Channels = channels;
    }
}
