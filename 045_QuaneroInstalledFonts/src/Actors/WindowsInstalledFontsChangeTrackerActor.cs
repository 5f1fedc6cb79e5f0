/*
 * Turns the system's installed-fonts-changed event into InstalledFontsChangeDetected messages
 * posted to this actor. The handler is attached when the actor starts and detached when it stops.
 */
using Akka.Actor;
using Microsoft.Extensions.Options;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.InstalledFonts.Contracts.Configuration;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.InstalledFonts.Actors;

public class WindowsInstalledFontsChangeTrackerActor : InstalledFontsChangeTrackerActorBase
{
    private readonly ISystemEvents _systemEvents;
    /// <summary>
    /// Self reads the actor context, which is only available while a message is being processed, so
    /// the reference is captured for the event handler.
    /// </summary>
    private IActorRef? _self;

    public WindowsInstalledFontsChangeTrackerActor(
        ISystemEvents systemEvents,
        IOptions<InstalledFontsConfig> options,
        IActorRef installedFontsSyncActor)
        : base(
            installedFontsSyncActor,
            TimeSpan.FromSeconds(options.Value.RefreshDebouncePeriodInSeconds))
    {
        _systemEvents = systemEvents;
    }

    protected override void PreStart()
    {
        _self = Self;
        // The event may be raised on any thread, outside the actor, so the handler only posts a
        // message and changes no actor state.
        _systemEvents.InstalledFontsChanged += OnInstalledFontsChanged;
        base.PreStart();
    }

    private void OnInstalledFontsChanged(object? sender, EventArgs e)
    {
        // The message carries a fixed label naming the event, since the event gives no details
        // about which fonts changed.
        _self!.Tell(new InstalledFontsChangeDetected("SystemEvents.InstalledFontsChanged"));
    }

    protected override void PostStop()
    {
        // Detaching the handler stops the event source from holding on to this actor and posting
        // to it after it stops.
        _systemEvents.InstalledFontsChanged -= OnInstalledFontsChanged;
        base.PostStop();
    }
}
