/*
 * Message that pairs a payload string with the name of the channel it belongs to.
 */
namespace ObleZo.Actor.Core.Messages.Pubnub;

public class PubnubMessage
{
    public string Message { get; }
    public string Channel { get; }

    public PubnubMessage(string message, string channel)
    {
        Message = message;
        Channel = channel;
    }
}
