/*
 * Message wrapping one received string, stored unchanged in Data.
 */
namespace ObleZo.Actor.Core.Messages.Console.Reader;

public class MessageReceived
{
    public string Data { get; }

    public MessageReceived(string message)
    {
        Data = message;
    }
}
