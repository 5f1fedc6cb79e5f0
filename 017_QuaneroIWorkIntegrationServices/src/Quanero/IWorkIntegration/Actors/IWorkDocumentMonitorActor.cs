/*
 * Turns app lifecycle notifications into per-document panel and plugin events for the apps listed
 * in the bundle tables below. Launch and focus messages start a foreground poll timer; losing
 * focus switches to a slower background timer; termination cancels both and emits the closes. Each
 * poll tick runs on the actor's task scheduler. It asks the detector for the front document,
 * announces changes over ZeroMQ, then compares every app's current window paths with its tracked
 * set. The tracked sets, the close-miss counters and the emitted-close keys are shared by the
 * poll, termination and launch paths and must be updated together. Scan requests work apart from
 * polling: they extract fonts, cache API metadata and forward a FONTS_MISSING message.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.GraphQLClient.Contracts.Inputs;
using Quanero.GraphQlClient.Interfaces;
using Quanero.IWorkIntegration.Contracts.Configuration;
using Quanero.IWorkIntegration.Services.Interfaces;
using Quanero.NotificationService.Contracts.ActorMessages;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;

// ReSharper disable NullConditionalOperatorProblem

namespace Quanero.IWorkIntegration.Actors;

/// <summary>
/// Monitors iWork apps (Pages, Numbers, Keynote) and tracks their open documents for the panel.
///
/// Responsibilities:
/// - Subscribes to NotificationService for app launch, terminate, and focus events
/// - Tracks every open document for each active iWork application so multiple tabs stay visible in the panel
/// - Detects document close via app-window diff and emits DOCUMENT_CLOSE
/// - Emits APP_CLOSE when an iWork app terminates (after the last DOCUMENT_CLOSE, or directly if no documents were tracked)
/// - Launches NextGen app in hidden mode on first iWork app launch, if not already running
/// - Fetches document metadata from GraphQL API via DocumentIdentifier and caches fonts
/// - Emits FONTS_MISSING for every scan request
/// </summary>
public class IWorkDocumentMonitorActor : ReceiveActor, IWithTimers
{
    #region Timer Keys & Constants

    /// <summary>
    /// Each timer is addressed by its key, so starting a timer under a key that is already running
    /// replaces it, and Cancel with a key that is not running does nothing.
    /// </summary>
    private const string PollingTimerKey = "iwork-document-poll";
    private const string BackgroundPollingTimerKey = "iwork-background-poll";
    private const string NextGenWaitTimerKey = "iwork-nextgen-wait";
    /// <summary>
    /// Dealer target for the events sent straight to the panel through SendEvent; DOCUMENT_CLOSE,
    /// APP_CLOSE and FONTS_MISSING go to the plugin management supervisor instead.
    /// </summary>
    private const string PanelDealerId = "PANEL_ELECT_SBWIND";

    /// <summary>
    /// Membership in this table is what IsSupportedApp checks, so these six keys are the full
    /// supported set. Both bundle-ID forms of each app map to the same name, and lookups ignore
    /// case.
    /// </summary>
    private static readonly Dictionary<string, string> _bundleIdToAppName = new(StringComparer.OrdinalIgnoreCase)
    {
        ["com.apple.iWork.Pages"] = "Pages",
        ["com.apple.iWork.Numbers"] = "Numbers",
        ["com.apple.iWork.Keynote"] = "Keynote",
        ["com.apple.Pages"] = "Pages",
        ["com.apple.Numbers"] = "Numbers",
        ["com.apple.Keynote"] = "Keynote"
    };

    /// <summary>
    /// Lookups into this table fall back to PagesSenderId, so a bundle ID missing from it would be
    /// reported with host "PAGES".
    /// </summary>
    private static readonly Dictionary<string, string> _bundleIdToSenderId = new(StringComparer.OrdinalIgnoreCase)
    {
        ["com.apple.iWork.Pages"] = "PAGES",
        ["com.apple.iWork.Numbers"] = "NUMBERS",
        ["com.apple.iWork.Keynote"] = "KEYNOTES",
        ["com.apple.Pages"] = "PAGES",
        ["com.apple.Numbers"] = "NUMBERS",
        ["com.apple.Keynote"] = "KEYNOTES"
    };

    /// <summary>All known iWork HOST values derived from the bundle ID mapping.</summary>
    private static readonly HashSet<string> _iWorkSenderIds = new(StringComparer.OrdinalIgnoreCase)
    {
        "PAGES", "NUMBERS", "KEYNOTES"
    };

    private const string PagesBundleId = "com.apple.iWork.Pages";
    private const string NumbersBundleId = "com.apple.iWork.Numbers";
    private const string KeynoteBundleId = "com.apple.iWork.Keynote";
    private const string PagesAltBundleId = "com.apple.Pages";
    private const string NumbersAltBundleId = "com.apple.Numbers";
    private const string KeynoteAltBundleId = "com.apple.Keynote";
    private const string PagesAppName = "Pages";
    private const string NumbersAppName = "Numbers";
    private const string KeynoteAppName = "Keynote";
    private const string PagesSenderId = "PAGES";
    private const string NumbersSenderId = "NUMBERS";
    private const string KeynoteSenderId = "KEYNOTES";
    /// <summary>
    /// Vault keys read from the system-global store; IsPluginInstalledForApp treats an app as
    /// installed only when the stored value is "true" in any letter case.
    /// </summary>
    private const string PagesVaultKey = "iWorkPluginInstalled_pages";
    private const string NumbersVaultKey = "iWorkPluginInstalled_numbers";
    private const string KeynoteVaultKey = "iWorkPluginInstalled_keynote";

    /// <summary>
    /// Both bundle-ID forms share one vault key, so one stored flag covers either form; a bundle ID
    /// not listed here always counts as not installed.
    /// </summary>
    private static readonly Dictionary<string, string> _bundleIdToVaultKey = new(StringComparer.OrdinalIgnoreCase)
    {
        ["com.apple.iWork.Pages"] = PagesVaultKey,
        ["com.apple.iWork.Numbers"] = NumbersVaultKey,
        ["com.apple.iWork.Keynote"] = KeynoteVaultKey,
        ["com.apple.Pages"] = PagesVaultKey,
        ["com.apple.Numbers"] = NumbersVaultKey,
        ["com.apple.Keynote"] = KeynoteVaultKey
    };
    /// <summary>
    /// Version string put into the PLUGIN_METADATA, DOCUMENT_CLOSE and APP_CLOSE payloads.
    /// </summary>
    private const string IWorkPluginVersion = "1.0";
    /// <summary>
    /// Fallback app name used in close payloads and logs when a bundle ID has no entry in
    /// _bundleIdToAppName.
    /// </summary>
    private const string DefaultIWorkAppName = "iWork";
    /// <summary>
    /// Number of consecutive polls a tracked path must be missing before its close is emitted. With
    /// 2, a path missing at one poll gets count 1 and is kept; missing again at the next poll it
    /// reaches 2 and is closed; seen in between, its count is cleared and starts over.
    /// </summary>
    private const int RequiredConsecutiveCloseMisses = 2;

    #endregion

    #region Dependencies

    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly IWorkDocumentDetector _documentDetector;
    private readonly IZeroMqClient _zeroMqClient;
    private readonly IGqlClient _gqlClient;
    private readonly IDocumentIdentifierExtractor _identifierExtractor;
    private readonly IWorkDocumentMetadataCache _metadataCache;
    private readonly IProcessHelper _processHelper;
    private readonly IApplicationPathHelper _applicationPathHelper;
    private readonly IKeyValueVault _keyValueVault;
    /// <summary>
    /// The notification supervisor only gets subscribe and unsubscribe messages; the plugin
    /// management supervisor gets every ForwardMessage this actor emits.
    /// </summary>
    private readonly IActorRef _notificationServiceSupervisor;
    private readonly IActorRef _pluginManagementSupervisor;
    /// <summary>
    /// Both intervals come from configuration in seconds. The foreground timer's first tick comes
    /// after a fixed 500 ms, while the background timer waits one full interval before its first
    /// tick.
    /// </summary>
    private readonly TimeSpan _pollingInterval;
    private readonly TimeSpan _backgroundPollingInterval;
    /// <summary>
    /// When false, PreStart subscribes to nothing and every lifecycle handler returns at once, so
    /// polling never starts; scan requests are still handled.
    /// </summary>
    private readonly bool _enabled;
    /// <summary>
    /// When false, scans still emit FONTS_MISSING but skip the GraphQL lookup and metadata caching.
    /// </summary>
    private readonly bool _documentMetadataApiEnabled;

    #endregion

    #region State

    /// <summary>
    /// App currently polled in the foreground; null while background monitoring or stopped.
    /// HandlePollTick and SendDocumentSwitchedToPanel do nothing while it is null.
    /// </summary>
    private string? _activeAppBundleId;
    /// <summary>
    /// Unlike _activeAppBundleId, this survives a switch to background monitoring, so
    /// NO_DOCUMENT_OPENED can still name a host. StartMonitoring compares against it to decide
    /// whether the announced document must be forgotten.
    /// </summary>
    private string? _lastMonitoredBundleId;
    /// <summary>
    /// Front document last announced with DOCUMENT_SWITCHED, compared ignoring case. Setting it to
    /// null makes the next detected front document be announced again.
    /// </summary>
    private string? _lastDocumentPath;

    /// <summary>
    /// Tracks which document path has its metadata currently cached.
    /// </summary>
    private string? _lastMetadataFetchedPath;
    /// <summary>
    /// Per-app set of paths believed open, with case-insensitive bundle IDs and paths. Close
    /// detection diffs against it, and HasAnyTrackedDocuments decides between background polling
    /// and a full stop from it.
    /// </summary>
    private readonly Dictionary<string, HashSet<string>> _openDocumentsByBundleId = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Consecutive-miss counts keyed by GetDocumentCloseKey; an entry exists only while a tracked
    /// path is missing and unconfirmed.
    /// </summary>
    private readonly Dictionary<string, int> _documentCloseMissCounts = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Close keys already emitted, so the same document is not closed twice. A key is removed once
    /// the path is seen open again, which lets a reopened document be closed later.
    /// </summary>
    private readonly HashSet<string> _emittedDocumentCloses = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Bundles whose termination is being processed; the close-detection loop skips these so it
    /// does not diff an app that is going away.
    /// </summary>
    private readonly HashSet<string> _terminatingBundleIds = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Set by the first launch attempt and reset only when the panel app terminates, so the launch
    /// check runs at most once per panel session.
    /// </summary>
    private bool _nextGenLaunchAttempted;
    private bool _isBackgroundMonitoring;
    /// <summary>
    /// Busy flags for the two poll kinds: 0 is free and 1 is running. Each is taken with
    /// CompareExchange at tick time and released in the finally of its poll task.
    /// </summary>
    private int _foregroundPollGate = 0;
    private int _backgroundPollGate = 0;

    #endregion

    #region Constructor & Lifecycle

    public IWorkDocumentMonitorActor(
        IWorkDocumentDetector documentDetector,
        IZeroMqClient zeroMqClient,
        IGqlClient gqlClient,
        IDocumentIdentifierExtractor identifierExtractor,
        IWorkDocumentMetadataCache metadataCache,
        IProcessHelper processHelper,
        IApplicationPathHelper applicationPathHelper,
        IKeyValueVault keyValueVault,
        IActorDependencyResolver actorDependencyResolver,
        IOptions<IWorkIntegrationConfig> config)
    {
        _documentDetector = documentDetector;
        _zeroMqClient = zeroMqClient;
        _gqlClient = gqlClient;
        _identifierExtractor = identifierExtractor;
        _metadataCache = metadataCache;
        _processHelper = processHelper;
        _applicationPathHelper = applicationPathHelper;
        _keyValueVault = keyValueVault;
        _notificationServiceSupervisor =
            actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.NotificationServiceSupervisor);
        _pluginManagementSupervisor =
            actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.PluginManagementSupervisor);
        var cfg = config.Value;
        // For example, PollingIntervalSeconds = 2 gives foreground ticks at 0.5 s, 2.5 s, 4.5 s
        // and so on after StartMonitoring.
        _pollingInterval = TimeSpan.FromSeconds(cfg.PollingIntervalSeconds);
        _backgroundPollingInterval = TimeSpan.FromSeconds(cfg.BackgroundPollingIntervalSeconds);
        _enabled = cfg.Enabled;
        _documentMetadataApiEnabled = cfg.DocumentMetadataApiEnabled;

        // ---- App lifecycle events from NotificationService ----

        Receive<AppLaunched>(HandleAppLaunched);
        Receive<AppFocusChanged>(HandleAppFocusChanged);
        Receive<AppTerminated>(HandleAppTerminated);

        // ---- Timer ticks ----

        Receive<PollTick>(_ => HandlePollTick());
        Receive<BackgroundPollTick>(_ => HandleBackgroundPollTick());
        // The wait tick starts monitoring directly, without checking a second time whether NextGen
        // is running.
        Receive<NextGenWaitTick>(msg => StartMonitoring(msg.BundleId));

        // ---- Actor-to-actor messages ----

        Receive<ScanIWorkDocument>(HandleScanRequest);
    }

    /// <inheritdoc />
    public ITimerScheduler Timers { get; set; } = null!;

    /// <summary>
    /// Subscriptions are only requested when enabled; PostStop undoes exactly this set.
    /// </summary>
    protected override void PreStart()
    {
        if (_enabled)
        {
            _notificationServiceSupervisor.Tell(new SubscribeToAppLaunched(Self));
            _notificationServiceSupervisor.Tell(new SubscribeToAppFocusChanged(Self));
            _notificationServiceSupervisor.Tell(new SubscribeToAppTerminated(Self));
            _logger.Info("IWorkDocumentMonitorActor started — subscribed to app lifecycle events");
        }
        else
        {
            _logger.Info("IWorkDocumentMonitorActor disabled by configuration");
        }

        base.PreStart();
    }

    protected override void PostStop()
    {
        if (_enabled)
        {
            // Timers is assigned by the actor framework, and the null-conditional calls tolerate
            // it being absent.
            Timers?.Cancel(PollingTimerKey);
            Timers?.Cancel(BackgroundPollingTimerKey);
            Timers?.Cancel(NextGenWaitTimerKey);
            _notificationServiceSupervisor.Tell(new UnsubscribeFromAppLaunched(Self));
            _notificationServiceSupervisor.Tell(new UnsubscribeFromAppFocusChanged(Self));
            _notificationServiceSupervisor.Tell(new UnsubscribeFromAppTerminated(Self));
        }

        _logger.Info("IWorkDocumentMonitorActor stopped");
        base.PostStop();
    }

    #endregion

    #region App Lifecycle Handlers

    /// <summary>
    /// A launch of an unlisted app is ignored. For a listed app without the plugin, any monitoring
    /// is stopped, including that of another app, and the markers are cleared. Otherwise the app's
    /// old tracking is reset, the NextGen launch check begins, monitoring starts once NextGen's
    /// state is known, and PLUGIN_METADATA goes to the panel.
    /// </summary>
    private void HandleAppLaunched(AppLaunched msg)
    {
        if (!_enabled || !IsSupportedApp(msg.BundleId))
            return;

        if (!IsPluginInstalledForApp(msg.BundleId))
        {
            _logger.Debug("iWork plugin not installed for {BundleId}, ignoring launch", msg.BundleId);
            if (_activeAppBundleId != null)
                StopMonitoring();
            _lastMonitoredBundleId = null;
            _lastDocumentPath = null;
            return;
        }

        _logger.Info("iWork app launched: {BundleId} ({Name})", msg.BundleId, msg.AppName);
        // Dropping this app's tracked set, miss counts and emitted-close keys keeps paths from a
        // previous run of the app from being diffed or deduplicated against the new run.
        ResetDocumentTrackingForBundle(msg.BundleId);
        // Cleared so the first front document of the new run is announced even if it has the same
        // path as before.
        _lastDocumentPath = null;
        // The returned task is not awaited, so this launch check and the running check started on
        // the next line proceed independently.
        LaunchNextGenIfNotRunning();
        StartMonitoringWhenNextGenReady(msg.BundleId);

        // Emit PLUGIN_METADATA event to panel for this iWork app
        SendPluginMetadataToPanel(msg.BundleId);
    }

    /// <summary>
    /// Focus on a listed app with the plugin restarts foreground polling unless that app is already
    /// the active one. Focus on any other app pauses foreground polling: it switches to background
    /// polling while documents are tracked, or stops entirely when none are.
    /// </summary>
    private void HandleAppFocusChanged(AppFocusChanged msg)
    {
        if (!_enabled)
            return;

        if (IsSupportedApp(msg.BundleId))
        {
            if (!IsPluginInstalledForApp(msg.BundleId))
            {
                _logger.Debug("iWork plugin not installed for {BundleId}, ignoring focus", msg.BundleId);
                if (_activeAppBundleId != null)
                    StopMonitoring();
                _lastMonitoredBundleId = null;
                _lastDocumentPath = null;
                return;
            }

            // Repeated focus on the active app is a no-op; after background mode
            // _activeAppBundleId is null, so refocusing restarts foreground polling.
            if (_activeAppBundleId != msg.BundleId)
            {
                _logger.Info("iWork app focused: {BundleId} ({Name})", msg.BundleId, msg.AppName);
                StartMonitoringWhenNextGenReady(msg.BundleId);
            }
        }
        else
        {
            // Non-iWork app gained focus — pause foreground polling, switch to background monitoring
            if (_activeAppBundleId != null)
            {
                // Background polling keeps diffing window paths, so a document closed while
                // another app has focus still gets its DOCUMENT_CLOSE.
                if (HasAnyTrackedDocuments())
                {
                    // Keep tracking any still-open iWork docs, but stop foreground document switching.
                    _logger.Info("iWork app lost focus, switching to background monitoring");
                    SwitchToBackgroundMonitoring();
                }
                else
                {
                    // No tracked documents — stop everything
                    _logger.Info("iWork app lost focus, no tracked docs — stopping");
                    StopMonitoring();
                }
            }

            // Photoshop shares the panel: when it gains focus, reset the iWork panel state
            // so that returning to an iWork app re-emits the current document.
            if (IsPhotoshop(msg.BundleId))
            {
                // Tracking sets and timers are left as they are; only the markers used for
                // announcements and the metadata cache are cleared.
                _lastMonitoredBundleId = null;
                _lastDocumentPath = null;
                _lastMetadataFetchedPath = null;
                // The cache and _lastMetadataFetchedPath are cleared together, so the next scan of
                // any document calls the metadata API again instead of skipping it.
                _metadataCache.ClearAll();
                _logger.Info("Reset panel state — {App} ({BundleId}) shares the panel. Background polling continues if tracked docs exist.", msg.AppName, msg.BundleId);
            }
        }
    }

    /// <summary>
    /// On termination of a listed app, all of its tracked documents are closed in order, APP_CLOSE
    /// follows, and the panel is told nothing is open when no app has documents left. Active state
    /// is then cleared, and timers are stopped when nothing remains tracked.
    /// </summary>
    private void HandleAppTerminated(AppTerminated msg)
    {
        if (!_enabled)
            return;

        if (IsSupportedApp(msg.BundleId))
        {
            _logger.Info("iWork app terminated: {BundleId}", msg.BundleId);

            // Marked before any close is emitted and unmarked after, so close detection skips this
            // bundle while its documents are being torn down.
            _terminatingBundleIds.Add(msg.BundleId);

            // Cancel any active polling timers immediately — app is gone
            Timers?.Cancel(PollingTimerKey);
            // Both poll timers are cancelled whether or not other apps still have tracked
            // documents; StopMonitoring below runs only when none do.
            Timers?.Cancel(BackgroundPollingTimerKey);

            // Emit document close for all tracked docs, then app close
            var hadTrackedDocuments = false;
            var closedDocuments = new List<string>();
            if (_openDocumentsByBundleId.TryGetValue(msg.BundleId, out var openDocuments) && openDocuments.Count > 0)
            {
                hadTrackedDocuments = true;
                // The set is copied and then removed from the dictionary, so the loop runs over a
                // snapshot; EmitDocumentCloseForPath then finds no set to remove the path from.
                closedDocuments = [.. openDocuments];
                _openDocumentsByBundleId.Remove(msg.BundleId);
            }

            for (var i = 0; i < closedDocuments.Count; i++)
            {
                // Only the last close carries triggerAppCloseAfter. With three documents the flags
                // are false, false, true; with none, the loop is skipped and APP_CLOSE is sent
                // directly below.
                var shouldAppClose = i == closedDocuments.Count - 1;
                EmitDocumentCloseForPath(closedDocuments[i], msg.BundleId, triggerAppCloseAfter: shouldAppClose);
            }

            if (!hadTrackedDocuments)
                EmitAppClose(msg.BundleId);

            _terminatingBundleIds.Remove(msg.BundleId);

            // This runs before the active fields are cleared, because SendNoDocumentOpenedToPanel
            // needs _activeAppBundleId or _lastMonitoredBundleId to resolve a host and sends
            // nothing when both are null.
            if (!HasAnyTrackedDocuments())
                SendNoDocumentOpenedToPanel();

            // If the terminated app was our active app, clean up active state
            if (_activeAppBundleId == msg.BundleId)
            {
                _activeAppBundleId = null;
                _lastMonitoredBundleId = null;
                _lastDocumentPath = null;
                _lastMetadataFetchedPath = null;
            }

            if (!HasAnyTrackedDocuments())
                StopMonitoring();
        }
        else if (IsPanelApp(msg.AppName))
        {
            // The panel app is matched by app name, not bundle ID. Resetting
            // _nextGenLaunchAttempted lets the next listed app launch try to start NextGen again.
            _logger.Info("Panel app terminated ({App}) — resetting document state", msg.AppName);
            _lastMonitoredBundleId = null;
            _lastDocumentPath = null;
            _nextGenLaunchAttempted = false;
        }
    }

    #endregion

    #region Polling

    /// <summary>
    /// Foreground ticks are ignored when no app is active. Otherwise the poll runs as a task on the
    /// actor's scheduler, with _foregroundPollGate held until it finishes.
    /// </summary>
    private void HandlePollTick()
    {
        if (_activeAppBundleId == null)
            return;

        // Gate: RunTask holds later messages until the poll ends, so the gate is always free here.
        if (Interlocked.CompareExchange(ref _foregroundPollGate, 1, 0) != 0)
            return;

        // Captured at tick time, so the poll queries the app that was active when the tick
        // arrived.
        var bundleId = _activeAppBundleId;
        ActorTaskScheduler.RunTask(() => PollDocumentPathAsync(bundleId));
    }

    // Run from HandlePollTick (sync message handler) on the actor's task scheduler.
    // PollDocumentPathAsync has a top-level try/catch and finally that releases _foregroundPollGate — safe.

    private void HandleBackgroundPollTick()
    {
        // With nothing left to watch, the background timer stops itself and no poll is started.
        if (!HasAnyTrackedDocuments())
        {
            StopBackgroundMonitoring();
            return;
        }

        // Gate: RunTask holds later messages until the poll ends, so the gate is always free here.
        if (Interlocked.CompareExchange(ref _backgroundPollGate, 1, 0) != 0)
            return;

        ActorTaskScheduler.RunTask(RunBackgroundCloseDetectionAsync);
    }

    /// <summary>
    /// Wrapper that guarantees _backgroundPollGate is always released via finally. It runs on the
    /// actor's task scheduler, so an error is logged here rather than failing the actor.
    /// </summary>
    private async Task RunBackgroundCloseDetectionAsync()
    {
        try
        {
            await DetectClosedDocumentsForAllTrackedAppsAsync();
        }
        catch (Exception ex)
        {
            _logger.Warning("Error in background iWork close detection: {Error}", ex.Message);
        }
        finally
        {
            Interlocked.Exchange(ref _backgroundPollGate, 0);
        }
    }

    /// <summary>
    /// Foreground poll: it detects the active app's front document, tracks it, and announces it
    /// when it differs from the last one. It then runs close detection for all apps with the front
    /// path as a hint. Errors are logged as warnings, and the gate is released in every case.
    /// </summary>
    private async Task PollDocumentPathAsync(string bundleId)
    {
        try
        {
            // Checked again inside the task, so a poll started just before monitoring ended does
            // no detection.
            if (_activeAppBundleId == null)
                return;

            var (documentPath, title) =
                await _documentDetector.DetectDocumentPathAsync(bundleId);

            if (documentPath == null)
            {
                // While no document is detected and none was announced, every tick sends
                // NO_DOCUMENT_OPENED again.
                if (_lastDocumentPath == null)
                    SendNoDocumentOpenedToPanel();

                await DetectClosedDocumentsForAllTrackedAppsAsync(bundleId, documentPath);
                return;
            }

            // The front document is added before the diff, so it is part of the previous set and
            // its miss count and emitted-close key are cleared.
            EnsureDocumentTracked(bundleId, documentPath);

            // Emit DOCUMENT_SWITCHED whenever the FRONT document path differs from the last one
            // This fires on initial select AND on switching between open docs
            if (!string.Equals(documentPath, _lastDocumentPath, StringComparison.OrdinalIgnoreCase))
            {
                // For example, last "/docs/a.pages" and detected "/DOCS/A.pages" compare equal, so
                // nothing is sent; detected "/docs/b.pages" sends DOCUMENT_SWITCHED and becomes
                // the new last path. A null title falls back to the file name.
                _lastDocumentPath = documentPath;
                SendDocumentSwitchedToPanel(documentPath, title ?? Path.GetFileName(documentPath));
            }

            await DetectClosedDocumentsForAllTrackedAppsAsync(bundleId, documentPath);
        }
        catch (Exception ex)
        {
            _logger.Warning("Error polling iWork document: {Error}", ex.Message);
        }
        finally
        {
            Interlocked.Exchange(ref _foregroundPollGate, 0);
        }
    }

    /// <summary>
    /// Diffs each tracked app's open windows against its previous set. Paths seen now are kept and
    /// reset; paths missing for RequiredConsecutiveCloseMisses polls get DOCUMENT_CLOSE; paths
    /// missing for fewer stay tracked. The background poll calls it with no arguments, so no app is
    /// seeded and no front-path hint applies.
    /// </summary>
    private async Task DetectClosedDocumentsForAllTrackedAppsAsync(
        string? activeBundleId = null,
        string? knownOpenFrontPath = null)
    {
        // Ensure active app is always monitored even if never registered via HandleAppLaunched
        // (e.g. app was already running when the panel launched)
        if (activeBundleId != null && !_openDocumentsByBundleId.ContainsKey(activeBundleId))
            _openDocumentsByBundleId[activeBundleId] = CreatePathSet();

        // Iterates a snapshot because the body replaces dictionary entries, which would break
        // enumeration of the live dictionary.
        foreach (var (bundleId, previousSet) in _openDocumentsByBundleId.ToList())
        {
            if (IsTerminatingBundle(bundleId))
                continue;

            // Each app is queried separately, so one tick makes one detector call per tracked app.
            var currentPaths = CreatePathSet(await _documentDetector.GetAllOpenDocumentPathsAsync(bundleId));

            // The poll loop already has the front document path from the same window enumeration pass.
            // Use it as a consistency check in case the app window title is still catching up.
            if (knownOpenFrontPath != null &&
                activeBundleId != null &&
                string.Equals(bundleId, activeBundleId, StringComparison.OrdinalIgnoreCase))
            {
                currentPaths.Add(knownOpenFrontPath);
            }

            // Every path seen now has its miss count cleared and its emitted-close key removed,
            // which is what allows a later close of a reopened document.
            foreach (var path in currentPaths)
                MarkDocumentSeenOpen(bundleId, path);

            // An empty previous set, as for a freshly seeded app, simply adopts the current paths
            // as the baseline without emitting any close.
            if (previousSet.Count > 0)
            {
                var appName = _bundleIdToAppName.GetValueOrDefault(bundleId, DefaultIWorkAppName);
                // The new set starts from the current paths and gets back each missing path that
                // is not yet confirmed. For example, previous {a, b} and current {a}: the first
                // poll keeps {a, b} with b at one miss; the next such poll confirms b and leaves
                // {a}.
                var remainingSet = CreatePathSet(currentPaths);

                foreach (var goneDoc in previousSet.ToList())
                {
                    if (currentPaths.Contains(goneDoc))
                        continue;

                    if (!TryConfirmDocumentClose(bundleId, goneDoc))
                    {
                        remainingSet.Add(goneDoc);
                        continue;
                    }

                    // Window diffs never request APP_CLOSE; only HandleAppTerminated sets that
                    // flag.
                    EmitDocumentCloseForPath(goneDoc, bundleId, triggerAppCloseAfter: false);

                    // If the closed path was the announced front document, the panel is told
                    // nothing is open, and the marker is cleared so the next detected document is
                    // announced again.
                    if (string.Equals(goneDoc, _lastDocumentPath, StringComparison.OrdinalIgnoreCase))
                    {
                        SendNoDocumentOpenedToPanel();
                        _lastDocumentPath = null;
                    }

                    _logger.Info("Detected document closed for {App}: {Doc}", appName, Path.GetFileName(goneDoc));
                }

                _openDocumentsByBundleId[bundleId] = remainingSet;
            }
            else
            {
                _openDocumentsByBundleId[bundleId] = currentPaths;
            }
        }

        // The final panel notice only happens with no foreground app and nothing tracked, and it
        // still needs _lastMonitoredBundleId to resolve a host.
        if (_activeAppBundleId == null && !HasAnyTrackedDocuments())
            SendNoDocumentOpenedToPanel();
    }

    #endregion

    #region Panel Communication

    private void SendDocumentSwitchedToPanel(string documentPath, string documentName)
    {
        if (_activeAppBundleId == null)
            return;

        // The host comes from the active app, defaulting to PAGES; the timestamp is in Unix
        // milliseconds. The SendEvent result is only logged.
        var senderId = _bundleIdToSenderId.GetValueOrDefault(_activeAppBundleId, PagesSenderId);

        var payload = JsonSerializer.Serialize(new
        {
            documentPath,
            documentName,
            host = senderId,
            timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
        });

        var correlationId = Guid.NewGuid().ToString();
        var sent = _zeroMqClient.SendEvent(PanelDealerId, "DOCUMENT_SWITCHED", payload, correlationId);

        _logger.Info("Sent DOCUMENT_SWITCHED to panel for {Doc} (sent={Sent}), CorrelationId: {CorrelationId}",
            documentName, sent, correlationId);
    }

    /// <summary>
    /// Host resolution prefers the active app, then the last monitored app. For example, after a
    /// switch to background with _lastMonitoredBundleId set to the Numbers bundle, the host is
    /// NUMBERS; with both fields null, nothing is sent.
    /// </summary>
    private void SendNoDocumentOpenedToPanel()
    {
        var senderId = _activeAppBundleId != null
            ? _bundleIdToSenderId.GetValueOrDefault(_activeAppBundleId, PagesSenderId)
            : _lastMonitoredBundleId != null
                ? _bundleIdToSenderId.GetValueOrDefault(_lastMonitoredBundleId, PagesSenderId)
                : null;

        if (senderId == null)
            return;

        var payload = JsonSerializer.Serialize(new
        {
            host = senderId,
            timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
        });

        var correlationId = Guid.NewGuid().ToString();
        var sent = _zeroMqClient.SendEvent(PanelDealerId, "NO_DOCUMENT_OPENED", payload, correlationId);

        _logger.Info("Sent NO_DOCUMENT_OPENED to panel for {Host} (sent={Sent}), CorrelationId: {CorrelationId}", senderId, sent, correlationId);
    }


    private void SendPluginMetadataToPanel(string bundleId)
    {
        var senderId = _bundleIdToSenderId.GetValueOrDefault(bundleId, PagesSenderId);

        // This payload has the bundle ID but no host, and its timestamp is in Unix seconds rather
        // than milliseconds; senderId is only used in the log line.
        var payload = JsonSerializer.Serialize(new
        {
            bundleId,
            pluginVersion = IWorkPluginVersion,
            timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds()
        });

        var correlationId = Guid.NewGuid().ToString();
        var sent = _zeroMqClient.SendEvent(PanelDealerId, "PLUGIN_METADATA", payload, correlationId);

        _logger.Info("Sent PLUGIN_METADATA to panel for {Host} (sent={Sent}), CorrelationId: {CorrelationId}", senderId, sent, correlationId);
    }

    #endregion

    #region Scan Handler

    private void HandleScanRequest(ScanIWorkDocument msg)
    {
        // The task is discarded, so the handler returns at once; ExecuteScanAsync catches and logs
        // its own errors.
        _ = ExecuteScanAsync(msg);
    }

    /// <summary>
    /// Extracts fonts from the file, fetches and caches API metadata for the path, and then
    /// forwards FONTS_MISSING to the plugin management supervisor. Any exception along the way is
    /// logged, and no FONTS_MISSING is sent for that request.
    /// </summary>
    private async Task ExecuteScanAsync(ScanIWorkDocument msg)
    {
        try
        {
            var fonts = await _documentDetector.ExtractFontsAsync(msg.DocumentPath);

            if (fonts.Count == 0)
                _logger.Info("No fonts found for iWork document: {Path}", msg.DocumentPath);

            // Cache document metadata — always, even when fonts has 0 results,
            // because DocumentProjectId is needed by Apply Style / WebSocket and the API
            // can return metadata even when the local file has no font entries.
            await FetchAndCacheDocumentMetadataAsync(msg.DocumentPath);

            var documentName = Path.GetFileName(msg.DocumentPath);
            // The host comes from the request itself, not from the bundle tables, so it is
            // whatever the requester supplied.
            var senderId = msg.Host;

            // The same font list is placed under both location keys.
            var payload = JsonSerializer.Serialize(new
            {
                filePath = msg.DocumentPath,
                documentName,
                host = senderId,
                senderId,
                locations = new
                {
                    macOS = fonts,
                    noFontLocation = fonts
                }
            });

            // The event is built as a received ZeroMQ message with the request's correlation ID,
            // or a new GUID when it has none, and forwarded through the supervisor instead of sent
            // to the panel dealer.
            var zeroMqMessage = new ZeroMqMessageReceived(
                senderId,
                "FONTS_MISSING",
                msg.CorrelationId ?? Guid.NewGuid().ToString(),
                payload,
                DateTime.UtcNow);

            _logger.Info("Emitting FONTS_MISSING for {Host}: {Doc} ({FontCount} fonts). PsNames: [{PsNames}]",
                senderId, documentName, fonts.Count, string.Join(", ", fonts));

            _pluginManagementSupervisor.Tell(
                new ForwardMessage<ZeroMqMessageReceived>("FONTS_MISSING", zeroMqMessage));
        }
        catch (Exception ex)
        {
            _logger.Error("Error executing iWork scan for {Path}: {Error}, CorrelationId: {CorrelationId}",
                msg.DocumentPath, ex.Message, msg.CorrelationId ?? "N/A");
        }
    }

    #endregion

    #region Metadata / Cache

    /// <summary>
    /// Fetches document metadata from the GraphQL API using DocumentIdentifier
    /// and caches fonts and document project ID in WorkMetadata for instant lookup on scan.
    /// </summary>
    private async Task FetchAndCacheDocumentMetadataAsync(string documentPath)
    {
        // Resolves the file's DocumentIdentifier, queries GetDocumentMetadata, and stores fonts
        // and project ID in the metadata cache. Failures are logged as warnings and never thrown
        // to the caller.
        if (!_documentMetadataApiEnabled)
            return;

        // A one-entry memo compared with exact ordinal equality. Alternating scans of two
        // documents call the API every time, and a path differing only in case is fetched again.
        if (_lastMetadataFetchedPath == documentPath)
        {
            _logger.Debug("Document metadata already fetched for {Path}, skipping", documentPath);
            return;
        }

        try
        {
            var documentIdentifier = await _identifierExtractor.ExtractIdentifierAsync(documentPath);
            if (string.IsNullOrEmpty(documentIdentifier))
            {
                _logger.Warning("Could not extract DocumentIdentifier from {Path}", documentPath);
                return;
            }

            _logger.Info("Calling GetDocumentMetadata API with identifier: {Id}", documentIdentifier);

            var response = await _gqlClient.GetDocumentMetadataAsync(
                new DocumentMetadataInput(documentIdentifier));

            // Caching needs success plus either at least one font or a non-empty project ID;
            // otherwise nothing is stored and the marker is left unchanged, so the next scan
            // retries.
            if (response.Success && response.Metadata != null
                && ((response.Metadata.FontsInfo is { Count: > 0 })
                    || !string.IsNullOrEmpty(response.Metadata.DocumentProjectId)))
            {
                _metadataCache.Store(
                    documentPath,
                    response.Metadata.FontsInfo ?? [],
                    response.Metadata.DocumentProjectId);
                // Set only after a successful store, so failed or empty responses never suppress
                // later fetches.
                _lastMetadataFetchedPath = documentPath;

                _logger.Info("Cached document metadata for {Path}: {FontCount} fonts, documentProjectId={ProjectId}",
                    documentPath, response.Metadata.FontsInfo?.Count ?? 0,
                    response.Metadata.DocumentProjectId ?? "(none)");
            }
            else
            {
                _logger.Warning("GetDocumentMetadata API returned no data for {Path} (success={Success}, errors={Errors})",
                    documentPath, response.Success,
                    response.Errors != null ? string.Join(", ", response.Errors.Select(e => e.Message)) : "none");
            }
        }
        catch (Exception ex)
        {
            _logger.Warning("GetDocumentMetadata API call failed for {Path}: {Error}", documentPath, ex.Message);
        }
    }

    #endregion

    #region Document Close & App Close

    /// <summary>
    /// Emits DOCUMENT_CLOSE once per bundle and path until the path is seen open again. It clears
    /// the miss count, removes the path from the tracked set, drops its cached metadata, and
    /// forwards the event.
    /// </summary>
    private void EmitDocumentCloseForPath(string documentPath, string bundleId, bool triggerAppCloseAfter = false)
    {
        var closeKey = GetDocumentCloseKey(bundleId, documentPath);
        // Add returns false for a key already present, which is how a second close of the same
        // document is skipped.
        if (!_emittedDocumentCloses.Add(closeKey))
        {
            _logger.Debug("Skipping duplicate document close for {App}: {Doc}",
                _bundleIdToAppName.GetValueOrDefault(bundleId, DefaultIWorkAppName),
                Path.GetFileName(documentPath));
            return;
        }

        ClearDocumentCloseMiss(bundleId, documentPath);

        if (_openDocumentsByBundleId.TryGetValue(bundleId, out var openDocuments))
            openDocuments.Remove(documentPath);

        _metadataCache.Clear(documentPath);

        // When the closed document is the one whose metadata was last fetched, the metadata marker
        // is cleared so a reopen fetches metadata again.
        if (string.Equals(_lastMetadataFetchedPath, documentPath, StringComparison.OrdinalIgnoreCase))
            _lastMetadataFetchedPath = null;

        var senderId = _bundleIdToSenderId.GetValueOrDefault(bundleId, PagesSenderId);
        var appName = _bundleIdToAppName.GetValueOrDefault(bundleId, DefaultIWorkAppName);
        // documentFileName carries the full path while documentName carries only the file name;
        // host here is the app name, not the sender ID.
        var payload = JsonSerializer.Serialize(new
        {
            documentFileName = documentPath,
            documentName = Path.GetFileName(documentPath),
            host = appName,
            senderId,
            size = "0",
            pluginVersion = IWorkPluginVersion,
            triggerAppCloseAfter
        });

        var zeroMqMessage = new ZeroMqMessageReceived(
            senderId,
            "DOCUMENT_CLOSE",
            Guid.NewGuid().ToString(),
            payload,
            DateTime.UtcNow);

        _logger.Info("Emitting document close for {App}: {Doc}",
            appName,
            Path.GetFileName(documentPath));

        _pluginManagementSupervisor.Tell(
            new ForwardMessage<ZeroMqMessageReceived>("DOCUMENT_CLOSE", zeroMqMessage));
    }

    /// <summary>
    /// Sends APP_CLOSE with the app's sender ID and name, using the same fallbacks as the close
    /// payloads.
    /// </summary>
    private void EmitAppClose(string bundleId)
    {
        var senderId = _bundleIdToSenderId.GetValueOrDefault(bundleId, PagesSenderId);
        var appName = _bundleIdToAppName.GetValueOrDefault(bundleId, DefaultIWorkAppName);

        var payload = JsonSerializer.Serialize(new
        {
            senderId,
            host = appName,
            size = "0",
            pluginVersion = IWorkPluginVersion
        });

        var zeroMqMessage = new ZeroMqMessageReceived(
            senderId,
            "APP_CLOSE",
            Guid.NewGuid().ToString(),
            payload,
            DateTime.UtcNow);

        _logger.Info("Emitting APP_CLOSE for {App} (senderId={SenderId})", appName, senderId);

        _pluginManagementSupervisor.Tell(
            new ForwardMessage<ZeroMqMessageReceived>("APP_CLOSE", zeroMqMessage));
    }

    /// <summary>
    /// For example, the Pages bundle and "/docs/a.pages" give
    /// "com.apple.iWork.Pages|/docs/a.pages". The sets holding these keys ignore case, and the two
    /// bundle-ID forms of one app give different keys.
    /// </summary>
    private static string GetDocumentCloseKey(string bundleId, string documentPath) =>
        $"{bundleId}|{documentPath}";

    /// <summary>
    /// Every path set uses case-insensitive comparison, so paths differing only in case count as
    /// one document.
    /// </summary>
    private static HashSet<string> CreatePathSet(IEnumerable<string>? paths = null)
    {
        return paths == null
            ? new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            : new HashSet<string>(paths, StringComparer.OrdinalIgnoreCase);
    }

    private bool IsTerminatingBundle(string bundleId)
    {
        return _terminatingBundleIds.Contains(bundleId);
    }

    /// <summary>
    /// Increments the path's miss count, starting at 1, and returns true once it reaches
    /// RequiredConsecutiveCloseMisses. The count stays until the path is seen open or its close is
    /// emitted.
    /// </summary>
    private bool TryConfirmDocumentClose(string bundleId, string documentPath)
    {
        var key = GetDocumentCloseKey(bundleId, documentPath);
        var missCount = _documentCloseMissCounts.TryGetValue(key, out var existingCount)
            ? existingCount + 1
            : 1;
        _documentCloseMissCounts[key] = missCount;
        return missCount >= RequiredConsecutiveCloseMisses;
    }

    private void ClearDocumentCloseMiss(string bundleId, string documentPath)
    {
        _documentCloseMissCounts.Remove(GetDocumentCloseKey(bundleId, documentPath));
    }

    private void MarkDocumentSeenOpen(string bundleId, string documentPath)
    {
        ClearDocumentCloseMiss(bundleId, documentPath);
        _emittedDocumentCloses.Remove(GetDocumentCloseKey(bundleId, documentPath));
    }

    /// <summary>
    /// Clears any pending close state for the path, then adds it to the app's set, creating the set
    /// when the app has none yet.
    /// </summary>
    private void EnsureDocumentTracked(string bundleId, string documentPath)
    {
        MarkDocumentSeenOpen(bundleId, documentPath);

        if (!_openDocumentsByBundleId.TryGetValue(bundleId, out var openDocuments))
        {
            openDocuments = CreatePathSet();
            _openDocumentsByBundleId[bundleId] = openDocuments;
        }

        openDocuments.Add(documentPath);
    }

    /// <summary>
    /// Only keys beginning with this exact bundle ID and "|" are removed, so the other bundle-ID
    /// form of the same app keeps its entries.
    /// </summary>
    private void ResetDocumentTrackingForBundle(string bundleId)
    {
        _openDocumentsByBundleId.Remove(bundleId);

        var prefix = bundleId + "|";
        foreach (var key in _documentCloseMissCounts.Keys.Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList())
            _documentCloseMissCounts.Remove(key);
        foreach (var key in _emittedDocumentCloses.Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList())
            _emittedDocumentCloses.Remove(key);
    }

    #endregion

    #region Vallania Connect +

    /// <summary>
    /// Checks if Vallania Connect + is currently running using pgrep.
    /// </summary>
    private async Task<bool> IsNextGenRunningAsync()
    {
        try
        {
            // pgrep -f matches against full command lines and reads the pattern as a regular
            // expression, hence the escaped '+'. Exit code 0 means at least one process matched.
            var (exitCode, _, _) = await _processHelper.ExecProcessAsync(
                "/usr/bin/pgrep",
                new List<string> { "-f", @"Vallania Connect \+.app/Contents/MacOS/Vallania Connect \+" });
            return exitCode == 0;
        }
        catch (Exception ex)
        {
            _logger.Warning("Failed to check if Vallania Connect + is running: {Error}", ex.Message);
            // An error counts as not running, so callers proceed as if NextGen were absent.
            return false;
        }
    }

    /// <summary>
    /// Launches Vallania Connect + in hidden mode if it is not already running.
    /// Only attempts launch once (resets when the panel app terminates).
    /// </summary>
    private async Task LaunchNextGenIfNotRunning()
    {
        if (_nextGenLaunchAttempted)
            return;

        // The flag is set before the check, so even a failed or skipped launch is not retried
        // until the panel app terminates.
        _nextGenLaunchAttempted = true;

        try
        {
            // Check if already running
            var isRunning = await IsNextGenRunningAsync();
            if (isRunning)
            {
                _logger.Debug("Vallania Connect + is already running");
                return;
            }

            // Find the app bundle path
            var appPath = Path.Combine(_applicationPathHelper.GetFolder(ApplicationFolder.Products), "Vallania Connect +.app");
            if (!Directory.Exists(appPath))
            {
                _logger.Warning("Vallania Connect + not found at {Path}", appPath);
                return;
            }

            // "open -g" launches without bringing the app to the front, "-a" names the app bundle,
            // and arguments after "--args" go to the app itself.
            _logger.Info("Launching Vallania Connect + from {Path}", appPath);

            // Launch in hidden mode: open -g -a <appPath> --args --hidden
            _ = await _processHelper.ExecProcessAsync(
                "/usr/bin/open",
                new List<string> { "-g", "-a", appPath, "--args", "--hidden" });
        }
        catch (Exception ex)
        {
            _logger.Warning("Failed to launch Vallania Connect +: {Error}", ex.Message);
        }
    }

    /// <summary>
    /// Starts monitoring only after Vallania Connect + is running.
    /// Checks once — if running, starts immediately; otherwise starts after a 6 second wait.
    /// </summary>
    private void StartMonitoringWhenNextGenReady(string bundleId)
    {
        // The check runs as a task on the actor's scheduler, so the handler that called this
        // returns before monitoring starts.
        ActorTaskScheduler.RunTask(() => CheckAndScheduleMonitoringAsync(bundleId));
    }

    private async Task CheckAndScheduleMonitoringAsync(string bundleId)
    {
        var isRunning = await IsNextGenRunningAsync();
        if (isRunning)
        {
            _logger.Info("Vallania Connect + is running, starting monitoring for {BundleId}", bundleId);
            StartMonitoring(bundleId);
        }
        else
        {
            _logger.Info("Vallania Connect + not running, waiting 6s before starting monitoring for {BundleId}", bundleId);
            // A single timer under its own key; a later call before it fires replaces it, so only
            // the latest bundle ID is started.
            Timers?.StartSingleTimer(
                NextGenWaitTimerKey,
                new NextGenWaitTick(bundleId),
                TimeSpan.FromSeconds(6));
        }
    }

    #endregion

    #region Monitoring Lifecycle

    /// <summary>
    /// Switches to foreground polling of one app. It cancels any background timer, forgets the
    /// announced document when the app changes, and starts or replaces the periodic poll timer.
    /// </summary>
    private void StartMonitoring(string bundleId)
    {
        if (_isBackgroundMonitoring)
        {
            Timers?.Cancel(BackgroundPollingTimerKey);
            _isBackgroundMonitoring = false;
        }

        // Returning to the same app keeps _lastDocumentPath, so its unchanged front document is
        // not announced again.
        if (_lastMonitoredBundleId != bundleId)
            _lastDocumentPath = null;

        _activeAppBundleId = bundleId;
        _lastMonitoredBundleId = bundleId;

        Timers?.StartPeriodicTimer(
            PollingTimerKey,
            PollTick.Instance,
            TimeSpan.FromMilliseconds(500),
            _pollingInterval);

        _logger.Info("Document polling started (interval: {Interval}s)", _pollingInterval.TotalSeconds);
    }

    /// <summary>
    /// Stops every timer but leaves the tracked sets and _lastMonitoredBundleId alone; callers
    /// clear those themselves when needed.
    /// </summary>
    private void StopMonitoring()
    {
        _activeAppBundleId = null;
        Timers?.Cancel(PollingTimerKey);
        Timers?.Cancel(BackgroundPollingTimerKey);
        Timers?.Cancel(NextGenWaitTimerKey);
        _isBackgroundMonitoring = false;
        _logger.Debug("All monitoring stopped — no tracked documents remain");
    }

    private void SwitchToBackgroundMonitoring()
    {
        Timers?.Cancel(PollingTimerKey);
        // Clearing the active app makes foreground ticks and DOCUMENT_SWITCHED do nothing while in
        // background mode.
        _activeAppBundleId = null;
        _isBackgroundMonitoring = true;

        Timers?.StartPeriodicTimer(
            BackgroundPollingTimerKey,
            BackgroundPollTick.Instance,
            _backgroundPollingInterval,
            _backgroundPollingInterval);

        _logger.Debug("Switched to background monitoring (interval: {Interval}s)", _backgroundPollingInterval.TotalSeconds);
    }

    private void StopBackgroundMonitoring()
    {
        Timers?.Cancel(BackgroundPollingTimerKey);
        _isBackgroundMonitoring = false;
        _logger.Debug("Background monitoring stopped — no tracked documents remain");
    }

    /// <summary>
    /// Empty sets left in the dictionary do not count; only a set with at least one path does.
    /// </summary>
    private bool HasAnyTrackedDocuments()
    {
        foreach (var (_, documents) in _openDocumentsByBundleId)
        {
            if (documents.Count > 0)
                return true;
        }

        return false;
    }

    #endregion

    #region Helpers

    private static bool IsSupportedApp(string? bundleId)
    {
        return bundleId != null && _bundleIdToAppName.ContainsKey(bundleId);
    }

    /// <summary>Checks if the iWork plugin is installed for the given iWork app bundle ID.</summary>
    private bool IsPluginInstalledForApp(string? bundleId)
    {
        // A null, empty or unmapped bundle ID counts as not installed without reading the vault.
        if (string.IsNullOrEmpty(bundleId) || !_bundleIdToVaultKey.TryGetValue(bundleId, out var vaultKey))
            return false;
        var value = _keyValueVault.GetValue(Quanero.Shareable.Contracts.Enums.VaultId.SystemGlobalStore, vaultKey);
        return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Check if bundle ID belongs to Adobe Photoshop family.</summary>
    private static bool IsPhotoshop(string? bundleId)
    {
        // A substring test on the bundle ID in any letter case, so every bundle ID that contains
        // the text matches.
        return !string.IsNullOrEmpty(bundleId) &&
               bundleId.Contains("photoshop", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Check if the app name is Vallania Connect + (the panel host).</summary>
    private static bool IsPanelApp(string? appName)
    {
        // A substring test on the display name, in any letter case.
        if (!string.IsNullOrEmpty(appName) && appName.Contains("Vallania Connect +", StringComparison.OrdinalIgnoreCase))
            return true;
        return false;
    }

    /// <summary>Returns true if the given ZMQ host identifier corresponds to an iWork app (PAGES, NUMBERS, KEYNOTES).</summary>
    public static bool IsIWorkHost(string? host)
    {
        // Case-insensitive, so "keynotes" matches but "KEYNOTE" does not.
        return !string.IsNullOrEmpty(host) && _iWorkSenderIds.Contains(host);
    }

    #endregion

    #region Message Types

    /// <summary>
    /// A private constructor and a shared instance let every tick reuse one object, since the
    /// message carries no data.
    /// </summary>
    private sealed class PollTick
    {
        private PollTick()
        {
        }

        public static readonly PollTick Instance = new();
    }

    private sealed class BackgroundPollTick
    {
        private BackgroundPollTick()
        {
        }

        public static readonly BackgroundPollTick Instance = new();
    }

    /// <summary>
    /// Request to scan an iWork document for fonts.
    /// </summary>
    public sealed record ScanIWorkDocument(string DocumentPath, string Host, string? CorrelationId);

    /// <summary>
    /// Carries the bundle ID so that the delayed start monitors the app that was waiting when the
    /// timer was set.
    /// </summary>
    private sealed record NextGenWaitTick(string BundleId);

    #endregion
}
