/*
 * Mutable message pairing an action string with a message string; both start null.
 */
namespace ObleZo.Actor.Core.Messages;

public class SendToSubscriberMsg
{
    public string Action { get; set; }
    public string Message { get; set; }
}
