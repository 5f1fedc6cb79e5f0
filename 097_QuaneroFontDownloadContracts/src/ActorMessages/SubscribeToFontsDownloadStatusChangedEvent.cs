/*
 * Asks to register an actor for events published under FontsDownloadStatusChanged, the name
 * FontsDownloadStatusChanged itself is forwarded with.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.FontDownload.Contracts.ActorMessages
{
    public record SubscribeToFontsDownloadStatusChangedEvent(IActorRef Subscriber) : SubscribeMessage("FontsDownloadStatusChanged", Subscriber);
}
