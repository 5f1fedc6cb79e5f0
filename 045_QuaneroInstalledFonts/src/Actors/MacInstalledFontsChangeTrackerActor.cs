/*
 * Turns font-change notifications from the notification service into InstalledFontsChangeDetected
 * messages posted to this actor. It subscribes when the actor starts and unsubscribes when it
 * stops. The sync actor and the configured debounce period are handed to the shared tracker base
 * class.
 */
using Akka.Actor;
using Microsoft.Extensions.Options;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.InstalledFonts.Contracts.Configuration;
using Quanero.NotificationService.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.InstalledFonts.Actors;

public class MacInstalledFontsChangeTrackerActor : InstalledFontsChangeTrackerActorBase
{
    private readonly IActorRef _notificationServiceSupervisor;

    public MacInstalledFontsChangeTrackerActor(
        IActorDependencyResolver actorDependencyResolver,
        IOptions<InstalledFontsConfig> options,
        IActorRef installedFontsSyncActor)
        : base(
            installedFontsSyncActor,
            TimeSpan.FromSeconds(options.Value.RefreshDebouncePeriodInSeconds))
    {
        // Resolved once in the constructor, so the same supervisor reference is used for both the
        // subscribe and the unsubscribe.
        _notificationServiceSupervisor = actorDependencyResolver
            .GetRequiredServiceActor(ActorRegistry.NotificationServiceSupervisorActor);

        Receive<FontChangeNotification>(OnFontChangeNotification);
    }

    private void OnFontChangeNotification(FontChangeNotification msg)
    {
        Logger.Info("[NotificationService] Font change received (id: {Id})", msg.Id);
        // A notification with no data is passed on as an empty string, so the detected-change
        // message never carries null.
        Self.Tell(new InstalledFontsChangeDetected(msg.Data ?? string.Empty));
    }

    protected override void PreStart()
    {
        // Subscribing here instead of in the constructor means notifications are requested only
        // once the actor is running.
        _notificationServiceSupervisor.Tell(new SubscribeToFontChangeNotification(Self));
        base.PreStart();
    }

    protected override void PostStop()
    {
        // Unsubscribing stops the supervisor from sending notifications to this actor after it has
        // stopped.
        _notificationServiceSupervisor.Tell(new UnsubscribeFromFontChangeNotification(Self));
        base.PostStop();
    }
}
