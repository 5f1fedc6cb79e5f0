/*
 * Defines the actor messages for PubNub traffic and status. Each subscribe or unsubscribe record
 * passes a key and the subscribing actor to its base type. The key is either a channel name or one
 * of the fixed keys for all messages or status changes. Received messages and status changes are
 * forwarded under a key chosen the same way.
 */
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Pubnub.Contracts.ActorMessages
{
    public record SubscribePubnubChannel(string ChannelName, Akka.Actor.IActorRef Subscriber) : SubscribeMessage(ChannelName, Subscriber);

    public record SubscribeToPubnubMessage(string ChannelName, Akka.Actor.IActorRef Subscriber) : SubscribeMessage(ChannelName, Subscriber);

    public record UnsubscribePubnubChannel(string ChannelName, Akka.Actor.IActorRef Subscriber) : UnSubscribeMessage(ChannelName, Subscriber);

    public record UnsubscribeFromPubnubMessage(string ChannelName, Akka.Actor.IActorRef Subscriber) : UnSubscribeMessage(ChannelName, Subscriber);

    public record SubscribeToAllMessages(Akka.Actor.IActorRef Subscriber) : SubscribeMessage(Constants.PubnubMessageConstants.AllMessagesKey, Subscriber);

    public record UnsubscribeFromAllMessages(Akka.Actor.IActorRef Subscriber) : UnSubscribeMessage(Constants.PubnubMessageConstants.AllMessagesKey, Subscriber);

    public record RequestPubnubHealth;

    public record SubscribePubnubStatusChange(Akka.Actor.IActorRef Subscriber) : SubscribeMessage(Constants.PubnubMessageConstants.StatusChangeMessageKey, Subscriber);

    public record UnsubscribePubnubStatusChange(Akka.Actor.IActorRef Subscriber) : UnSubscribeMessage(Constants.PubnubMessageConstants.StatusChangeMessageKey, Subscriber);

    public record ReconnectPubnub;

    /// <summary>
    /// Each constructor sets only one property. Built from an exception, IsHealthy stays false;
    /// built from a bool, Error stays null.
    /// </summary>
    public class ResponsePubnubHealth
    {
        public bool IsHealthy { get; }
        public Exception? Error { get; }
        public ResponsePubnubHealth(bool isHealthy)
        {
            IsHealthy = isHealthy;
        }
        public ResponsePubnubHealth(Exception error)
        {
            Error = error;
        }
    }

    /// <summary>
    /// The forward key is the channel group when one is given, otherwise the channel. For example,
    /// with Channel "c" and ChannelGroup "g" the key is "g".
    /// </summary>
    public record PubNubMessageReceived(string Channel, string Message, string? ChannelGroup) : ForwardMessageBase(ChannelGroup ?? Channel);

    public record PubNubStatusChanged(Model.PubnubStatus Status) : ForwardMessageBase(Constants.PubnubMessageConstants.StatusChangeMessageKey);
}
