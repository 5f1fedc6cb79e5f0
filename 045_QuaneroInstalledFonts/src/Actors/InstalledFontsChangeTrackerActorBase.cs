using System;
using Akka.Actor;
using Akka.Event;
using Quanero.InstalledFonts.Contracts.ActorMessages;

namespace Quanero.InstalledFonts.Actors;

/// <summary>
/// Observes platform-specific font change signals and debounces scan refresh requests.
/// </summary>
public abstract class InstalledFontsChangeTrackerActorBase : ReceiveActor
{
    private readonly TimeSpan _debouncePeriod;
    private ICancelable? _debounce;
    private readonly IActorRef _installedFontsSyncActor;
    
    protected ILoggingAdapter Logger { get; } = Context.GetLogger();

    protected InstalledFontsChangeTrackerActorBase(IActorRef installedFontsSyncActor, TimeSpan refreshDebouncePeriod)
    {
        _installedFontsSyncActor = installedFontsSyncActor;
        _debouncePeriod = refreshDebouncePeriod;
        Receive<InstalledFontsChangeDetected>(HandleInstalledFontsChangeDetected);
    }
    
    protected void HandleInstalledFontsChangeDetected(InstalledFontsChangeDetected message)
    {
        Logger.Debug("Installed fonts change detected");

        // Create a new coalescing rescan timer (Stop → Reset → Start).
        // If a previous timer was still running it is stopped first, so
        // only the last event in a burst actually triggers sync message.
        _debounce?.Cancel();
        
        // The debounce period restarts on every signal. With a 2 s period and signals at t=0, 1
        // and 1.5 s, a single RefreshLocalFonts is sent at t=3.5 s.
        _debounce = Context.System.Scheduler.ScheduleTellOnceCancelable(
            _debouncePeriod,
            _installedFontsSyncActor,
            new RefreshLocalFonts(),
            Self);
    }
    
    protected override void PostStop()
    {
        // Cancelling here stops a pending refresh from reaching the sync actor after this tracker
        // has stopped.
        _debounce?.Cancel();
        base.PostStop();
    }
}
