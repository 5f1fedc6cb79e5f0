/*
 * Marker message with no fields; its type alone is the whole request.
 */
namespace ObleZo.Actor.Core.Messages.Console.Reader;

public class SubscribeToMessages
{
    public SubscribeToMessages()
    {
    }
}
