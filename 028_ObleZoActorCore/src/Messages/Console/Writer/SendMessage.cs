/*
 * Message wrapping one string, stored unchanged in Data, for a console writer.
 */
namespace ObleZo.Actor.Core.Messages.Console.Writer;

public class SendMessage
{
    public string Data { get; }

    public SendMessage(string message)
    {
        Data = message;
    }
}
