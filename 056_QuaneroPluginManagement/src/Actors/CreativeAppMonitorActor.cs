using System.Text.Json;
using Akka.Actor;
using Akka.Event;
using Quanero.NotificationService.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.PluginManagement.Actors;

/// <summary>
/// Actor that monitors supported creative applications (Photoshop, Keynote, Pages, Numbers) for lifecycle events
/// and broadcasts state changes to Electron renderers via ZeroMQ.
/// </summary>
public class CreativeAppMonitorActor : ReceiveActor, IWithTimers
{
    private const string BroadcastEventName = "CREATIVE_APP_STATE_CHANGED";
    private const string BroadcastTarget = "ALL";
    /// <summary>
    /// One key for every deferred broadcast, so starting a new wait replaces any tick still pending
    /// and only the most recent launch or focus event is sent after the delay.
    /// </summary>
    private const string NextGenWaitTimerKey = "creative-app-nextgen-wait";

    // Supported macOS bundle IDs. Matching against the full macOS bundle ID — or any bundle ID for
    // Photoshop, whose name is the stable part — keeps unrelated apps such as "Keynote Remote" from
    // matching, which plain Contains("keynote") checks would.
    private static readonly HashSet<string> _supportedMacBundleIds = new(StringComparer.OrdinalIgnoreCase)
    {
        "com.apple.iWork.Keynote",
        "com.apple.iWork.Pages",
        "com.apple.iWork.Numbers",
        "com.apple.Keynote",
        "com.apple.Pages",
        "com.apple.Numbers",
    };

    /// <summary>
    /// Matched as a case-insensitive substring anywhere in the identifier, so both bundle IDs and
    /// process names such as "com.adobe.Photoshop-beta" qualify.
    /// </summary>
    private static readonly string[] _photoshopIdentifiers = ["photoshop"];

    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly IZeroMqClient _zeroMqClient;
    private readonly IProcessHelper _processHelper;
    private readonly IActorRef _notificationServiceSupervisor;

    public ITimerScheduler Timers { get; set; } = null!;

    /// <summary>
    /// Initializes the CreativeAppMonitorActor with dependencies.
    /// </summary>
    /// <param name="zeroMqClient">ZeroMQ client used to broadcast state changes to Electron renderers.</param>
    /// <param name="processHelper">Process helper used to check whether Vallania Connect + is running before broadcasting.</param>
    /// <param name="actorDependencyResolver">Resolver used to obtain actor references via ActorRegistry.</param>
    public CreativeAppMonitorActor(
        IZeroMqClient zeroMqClient,
        IProcessHelper processHelper,
        IActorDependencyResolver actorDependencyResolver)
    {
        _zeroMqClient = zeroMqClient;
        _processHelper = processHelper;
        _notificationServiceSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.NotificationService);

        ReceiveAsync<AppLaunched>(HandleAppLaunched);
        ReceiveAsync<AppFocusChanged>(HandleAppFocusChanged);
        Receive<AppTerminated>(HandleAppTerminated);
        Receive<NextGenWaitTick>(HandleNextGenWaitTick);
    }

    private async Task HandleAppLaunched(AppLaunched msg)
    {
        if (IsSupportedApp(msg.BundleId))
        {
            _logger.Info("App launched: {BundleId}, {AppName}", msg.BundleId, msg.AppName);
            await BroadcastWhenNextGenReady(action: "APP_LAUNCHED", msg.BundleId, msg.AppName);
        }
    }

    private async Task HandleAppFocusChanged(AppFocusChanged msg)
    {
        if (IsSupportedApp(msg.BundleId))
        {
            _logger.Info("App focused: {BundleId}, {AppName}", msg.BundleId, msg.AppName);
            await BroadcastWhenNextGenReady(action: "APP_FOCUSED", msg.BundleId, msg.AppName);
        }
    }

    private void HandleAppTerminated(AppTerminated msg)
    {
        if (IsSupportedApp(msg.BundleId))
        {
            _logger.Info("App terminated: {BundleId}, {AppName}", msg.BundleId, msg.AppName);
            // Terminations skip the readiness check and are broadcast at once, even if the
            // companion app is not running.
            BroadcastToElectron(action: "APP_TERMINATED", msg.BundleId, msg.AppName);
        }
    }

    /// <summary>
    /// Checks if the app identifier (bundle ID or process name) is a supported creative application.
    /// </summary>
    private static bool IsSupportedApp(string? bundleIdOrProcessName)
    {
        // Null or empty identifiers never match, which also keeps the substring check from running
        // on null.
        if (string.IsNullOrEmpty(bundleIdOrProcessName))
            return false;

        // Case-insensitive match against full macOS bundle IDs - e.g., com.apple.Keynote
        if (_supportedMacBundleIds.Contains(bundleIdOrProcessName))
            return true;

        // Photoshop (any version) - e.g., com.adobe.Photoshop, com.adobe.Photoshop-beta
        return _photoshopIdentifiers.Any(psId =>
            bundleIdOrProcessName.Contains(psId, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Broadcasts immediately if Vallania Connect + is running. Otherwise defers the broadcast for 6 seconds.
    /// </summary>
    private Task BroadcastWhenNextGenReady(string action, string appIdentifier, string? appName)
    {
        // The readiness check is awaited by the handler, so the actor processes the next message
        // only after pgrep has finished and the broadcast or timer has been handled.
        return CheckAndScheduleBroadcastAsync(action, appIdentifier, appName);
    }
    private async Task CheckAndScheduleBroadcastAsync(string action, string appIdentifier, string? appName)
    {
        if (await IsNextGenRunningAsync())
        {
            BroadcastToElectron(action, appIdentifier, appName);
            return;
        }

        _logger.Info("Vallania Connect + not running, waiting 6s before broadcasting {Action} for {BundleId}",
            action, appIdentifier);
        Timers?.StartSingleTimer(
            NextGenWaitTimerKey,
            new NextGenWaitTick(action, appIdentifier, appName),
            TimeSpan.FromSeconds(6));
    }

    /// <summary>
    /// The wait does not recheck the companion app, so after six seconds the broadcast goes out
    /// whether or not it has started.
    /// </summary>
    private void HandleNextGenWaitTick(NextGenWaitTick msg)
    {
        BroadcastToElectron(msg.Action, msg.AppIdentifier, msg.AppName);
    }

    private async Task<bool> IsNextGenRunningAsync()
    {
        try
        {
            // Matches the "Vallania Connect +" app executable path (excludes "Connect -")
            var (exitCode, _, _) = await _processHelper.ExecProcessAsync(
                "/usr/bin/pgrep",
                ["-f", @"Vallania Connect \+.app/Contents/MacOS/Vallania Connect \+"]);
            // pgrep exits with 0 only when at least one process command line matches the pattern,
            // and with a non-zero code when none does.
            return exitCode == 0;
        }
        catch (Exception e)
        {
            _logger.Warning("Failed to check if Vallania Connect + is running: {Error}", e.Message);
            // A failed check counts as "not running", so the broadcast is delayed rather than
            // lost.
            return false;
        }
    }

    /// <summary>
    /// Sends state change to Electron renderers via ZeroMQ broadcast.
    /// </summary>
    private void BroadcastToElectron(string action, string appIdentifier, string? appName)
    {
        // appName falls back to the identifier, so renderers always receive a non-null name.
        var payload = JsonSerializer.Serialize(new
        {
            action = action,
            bundleId = appIdentifier,
            appName = appName ?? appIdentifier
        });

        // A new id for each broadcast, logged on both success and failure, so a single send can be
        // traced.
        var correlationId = Guid.NewGuid().ToString();

        if (_zeroMqClient.SendEvent(BroadcastTarget, BroadcastEventName, payload, correlationId))
        {
            _logger.Info("Broadcast {0} for {1} ({2}), CorrelationId: {CorrelationId}",
                action, appName ?? appIdentifier, appIdentifier, correlationId);
        }
        else
        {
            _logger.Warning("Failed to broadcast {0} for {1}: {2}, CorrelationId: {CorrelationId}",
                action, appIdentifier, _zeroMqClient.LastError, correlationId);
        }
    }

    protected override void PreStart()
    {
        // Subscribing in PreStart means events only arrive once the actor is constructed, and
        // PostStop removes the same three subscriptions.
        _notificationServiceSupervisor.Tell(new SubscribeToAppLaunched(Self));
        _notificationServiceSupervisor.Tell(new SubscribeToAppFocusChanged(Self));
        _notificationServiceSupervisor.Tell(new SubscribeToAppTerminated(Self));
        _logger.Info("CreativeAppMonitorActor started - subscribed to app lifecycle events");
        base.PreStart();
    }

    protected override void PostStop()
    {
        // The pending tick is cancelled first so that no deferred broadcast fires while the actor
        // is shutting down.
        Timers?.Cancel(NextGenWaitTimerKey);
        _notificationServiceSupervisor.Tell(new UnsubscribeFromAppLaunched(Self));
        _notificationServiceSupervisor.Tell(new UnsubscribeFromAppFocusChanged(Self));
        _notificationServiceSupervisor.Tell(new UnsubscribeFromAppTerminated(Self));
        _logger.Info("CreativeAppMonitorActor stopped");
        base.PostStop();
    }

    /// <summary>
    /// Internal timer tick used to send a deferred broadcast.
    /// </summary>
    private sealed record NextGenWaitTick(string Action, string AppIdentifier, string? AppName);
}
