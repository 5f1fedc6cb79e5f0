/*
 * Asks to remove an actor from the FontsDownloadStatusChanged event, using the same name it
 * subscribed with.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.FontDownload.Contracts.ActorMessages
{
    public record UnsubscribeFromFontsDownloadStatusChangedEvent(IActorRef Subscriber) : UnSubscribeMessage("FontsDownloadStatusChanged", Subscriber);
}
