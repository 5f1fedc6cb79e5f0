using System;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using Quanero.ZeroMqRouter.Contracts.ActorMessages;

namespace Quanero.InstalledFonts.Actors;

public class InstalledFontsSupervisor : QuaneroSupervisorReceiveActor
{
    /// <summary>
    /// Dealer ids are matched against this name case-insensitively.
    /// </summary>
    private const string HelperServiceTarget = "MT_BG_HELPER_SERVICE";
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly ISystemInfo _systemInfo;
    private readonly IActorRef _pubSubActor;
    private readonly IActorRef _zeroMqRouterSupervisor;

    private IActorRef? _syncActor;
    private IActorRef? _installedFontsAnalyticsActor;
    private IActorRef? _changeTrackerActor;
    /// <summary>
    /// This stays null until the first status change arrives, so an early GetLocalFontsScanStatus
    /// is answered with null.
    /// </summary>
    private LocalFontsScanResult? _lastScanResult;

    public InstalledFontsSupervisor(
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        ISystemInfo systemInfo) : base(actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
        _systemInfo = systemInfo;
        _zeroMqRouterSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.ZeroMqRouterSupervisor);
        _pubSubActor = CreatePubSubActor();

        Receive<Initialize>(HandleInitialize);
        ReceiveAsync<Destroy>(HandleDestroyAsync);
        Receive<RefreshLocalFonts>(HandleRefreshLocalFonts);
        Receive<HaltLocalFontsSync>(HandleHaltLocalFontsSync);
        Receive<ResumeLocalFontsSync>(HandleResumeLocalFontsSync);
        Receive<GetPaginatedInstalledFontsMetaDataMessage>(HandleGetPaginatedInstalledFontsMetaData);
        Receive<LocalFontsScanStatusChanged>(HandleLocalFontsScanStatusChanged);
        Receive<GetLocalFontsScanStatus>(HandleGetLocalFontsScanStatus);
        Receive<DealerConnectionChanged>(HandleDealerConnectionChanged);
        // Scan status subscribers are kept by the pub/sub actor.
        Receive<SubscribeMessage>(msg => _pubSubActor.Forward(msg));
        Receive<UnSubscribeMessage>(msg => _pubSubActor.Forward(msg));
    }
    
    /// <summary>
    /// Handles initialization of the installed fonts service actor system.
    /// </summary>
    /// <param name="e">The initialization command message.</param>
    /// <remarks>
    /// &lt;para&gt;
    /// This method performs the following initialization sequence:
    /// &lt;list type=&quot;number&quot;&gt;
    ///   &lt;item&gt;Creates the Analytics, Sync and ChangeTracker actors if they do not exist yet&lt;/item&gt;
    ///   &lt;item&gt;Subscribes to dealer connection changes to monitor router status&lt;/item&gt;
    ///   &lt;item&gt;Triggers an initial fonts refresh to populate the local fonts database&lt;/item&gt;
    ///   &lt;item&gt;Responds to the sender with initialization success or failure status&lt;/item&gt;
    /// &lt;/list&gt;
    /// &lt;/para&gt;
    /// </remarks>
    private void HandleInitialize(Initialize e)
    {
        try
        {
            // The ??= assignments let a repeated Initialize reuse existing children. The
            // subscription and refresh below are still sent on every Initialize. The sync actor is
            // created first because the change tracker needs its reference.
            _syncActor ??= CreateInstalledFontsSyncActor();
            // This throws on platforms other than Mac and Windows. The reply is then a failure,
            // while the sync actor created just before stays running.
            _changeTrackerActor ??= CreateChangeTrackerIfSupported(_syncActor);

            _zeroMqRouterSupervisor.Tell(new SubscribeToDealerConnectStatusChange(Self));
            
            _syncActor.Tell(new RefreshLocalFonts());

            // Success is reported once the refresh is queued, not when the scan has finished.
            Sender.Tell(new InitializeResponse(true));
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Failed to initialize InstalledFontsSupervisor");
            Sender.Tell(new InitializeResponse(false, ex.Message));
        }
    }

    /// <summary>
    /// Handles the destroy request by stopping child actors and responding to the sender.
    /// </summary>
    /// <param name="e">The destroy command message.</param>
    /// <remarks>
    /// This method performs the following cleanup sequence:
    /// 1. Unsubscribes from dealer connection changes and sends StopLocalFontsSync to the sync actor.
    /// 2. Waits briefly for in-flight work to drain.
    /// 3. Stops the change tracker, the sync actor and the analytics actor.
    /// 4. Sends DestroyResponse back to the sender.
    /// If any child actor is null, the method safely skips stopping that child without error.
    /// </remarks>
    private async Task HandleDestroyAsync(Destroy e)
    {
        // Unsubscribing first stops a helper-service reconnect from queuing another refresh during
        // shutdown.
        _zeroMqRouterSupervisor.Tell(new UnsubscribeFromDealerConnectStatusChange(Self));
        _syncActor?.Tell(new StopLocalFontsSync());
        
        // Give in-flight operations a brief chance to complete
        await Task.Delay(TimeSpan.FromMilliseconds(50));

        // The tracker stops first so its pending debounced refresh is cancelled before the sync
        // actor goes away. Analytics stops last because the sync actor was given its reference.
        await StopActor(_changeTrackerActor);
        await StopActor(_syncActor);
        await StopActor(_installedFontsAnalyticsActor);

        // Clearing the references turns later forwards into no-ops and lets a later Initialize
        // recreate the children.
        _syncActor = null;
        _installedFontsAnalyticsActor = null;
        _changeTrackerActor = null;
        
        Sender.Tell(new DestroyResponse(true));
    }

    private void HandleRefreshLocalFonts(RefreshLocalFonts message)
    {
        // Forward keeps the original sender, so the sync actor replies straight to the requester.
        // The message is dropped when no sync actor exists.
        _syncActor?.Forward(message);
    }

    private void HandleHaltLocalFontsSync(HaltLocalFontsSync message)
    {
        _syncActor?.Forward(message);
    }

    private void HandleResumeLocalFontsSync(ResumeLocalFontsSync message)
    {
        _syncActor?.Forward(message);
    }

    private void HandleGetPaginatedInstalledFontsMetaData(GetPaginatedInstalledFontsMetaDataMessage message)
    {
        _syncActor?.Forward(message);
    }

    private void HandleLocalFontsScanStatusChanged(LocalFontsScanStatusChanged message)
    {
        // Cache the latest updated scanResult for GetLocalFontsScanStatus query
        _lastScanResult = message.Result;
        // The result is cached before publishing, so a status query after the publish sees this
        // result.
        _pubSubActor.Tell(message);
    }

    private void HandleGetLocalFontsScanStatus(GetLocalFontsScanStatus e)
    {
        Sender.Tell(new GetLocalFontsScanStatusResponse(_lastScanResult));
    }

    /// <summary>
    /// Handles dealer connection state changes and triggers appropriate actions.
    /// Specifically listens for the helper service connection and triggers a local fonts
    /// refresh when the helper service comes online, ensuring the system operates properly
    /// once the backend communication channel is established.
    /// </summary>
    /// <param name="message">The dealer connection status change message</param>
    private void HandleDealerConnectionChanged(DealerConnectionChanged message)
    {
        var isHelperService = string.Equals(
            message.DealerId,
            HelperServiceTarget,
            StringComparison.OrdinalIgnoreCase);

        // Only the helper service becoming Active triggers a refresh. This can coincide with the
        // refresh sent during Initialize.
        if (message.Status == Quanero.ZeroMqRouter.Contracts.Enums.DealerStatus.Active && isHelperService)
        {
            Logger.Info("Helper service is up. Triggering local fonts refresh.");
            _syncActor?.Tell(new RefreshLocalFonts());
        }
    }

    private IActorRef CreatePubSubActor()
    {
        var pubSubActorProps = _actionActorWrapper.CreateProps<PubSubActor>(Context.System);
        return CreateActor(Context, pubSubActorProps, nameof(PubSubActor));
    }

    private IActorRef CreateInstalledFontsAnalyticsActor()
    {
        var installedFontsAnalyticsActor = _actionActorWrapper.CreateProps<InstalledFontsAnalyticsActor>(Context.System);
        return CreateActor(Context, installedFontsAnalyticsActor, nameof(InstalledFontsAnalyticsActor), false);
    }

    private IActorRef CreateInstalledFontsSyncActor()
    {
        // The analytics actor is created here because its reference is baked into the sync actor's
        // props.
        _installedFontsAnalyticsActor ??= CreateInstalledFontsAnalyticsActor();
       
        var installedFontsSyncActor = _actionActorWrapper.CreateProps<InstalledFontsSyncActor>(
            Context.System, 
            _installedFontsAnalyticsActor);
        
        return CreateActor(Context, installedFontsSyncActor, nameof(InstalledFontsSyncActor));
    }

    private IActorRef CreateChangeTrackerIfSupported(IActorRef syncActor)
    {
        var changeTrackerProps = _systemInfo.Platform switch
        {
            Platform.Mac => _actionActorWrapper.CreateProps<MacInstalledFontsChangeTrackerActor>(
                Context.System, 
                syncActor),
            Platform.Windows => _actionActorWrapper.CreateProps<WindowsInstalledFontsChangeTrackerActor>(
                Context.System, 
                syncActor),
            _ => throw new PlatformNotSupportedException(
                $"Installed fonts change tracking is not supported on platform {_systemInfo.Platform}")
        };

        // Both platforms use this same child name, so only one change tracker can exist under this
        // supervisor.
        return CreateActor(Context, changeTrackerProps, "InstalledFontsChangeTrackerActor");
    }
}
