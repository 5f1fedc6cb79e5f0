/*
 * Actor that keeps the application's online or offline flag, loads it from the CRUD database actor
 * at start, then reacts to a network monitor and to HTTP responses observed elsewhere in the app.
 * Until the persisted state arrives it stays in Initializing and stashes every other message. The
 * reply attaches event handlers, starts monitoring, switches to Ready and unstashes. Monitor and
 * observer callbacks are turned into messages to itself, so the flag changes only during message
 * handling. Each real transition persists the state, publishes a NetworkStatusChangedEvent through
 * a child pub/sub actor, pauses or resumes analytics flushing and audit processing, and records
 * audit and analytics events.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Analytics.Contracts;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Models;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Database.Contracts;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using Quanero.NetworkStatus.Contracts.EventArguments;
using Quanero.NetworkStatus.Contracts.Interfaces;
using Quanero.HttpClient.Contracts.DataModel;
using Quanero.HttpClient.Contracts.Interfaces;
using Quanero.OfflineMode.Contracts.ActorMessages;
using Quanero.OfflineMode.Contracts.Config;
using Quanero.OfflineMode.Contracts.Models;
using Quanero.OfflineMode.Helper;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;

namespace Quanero.OfflineMode;

/// <summary>
/// Manages the application's offline/online state.
/// Monitors network connectivity, manages database state, and notifies subscribers.
/// </summary>
public partial class OfflineStateActor : QuaneroSupervisorReceiveActor, IWithUnboundedStash
{
    #region Fields

    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly INetworkStatusMonitor _networkMonitor;
    private readonly IHttpResponseObserver _httpResponseObserver;
    private readonly IActorRef _crudDbActor;
    private readonly IActorRef _analyticsActor;
    private readonly IActorRef _pubSubActor;
    private readonly IActorRef _networkCheckDebounceActor;
    private readonly IActorRef _auditEventWorker;
    private readonly string _monitorUrl;
    /// <summary>
    /// Self is captured here because the event handlers and the debounce callback run outside the
    /// actor's message context, where Self cannot be read.
    /// </summary>
    private readonly IActorRef _self;
    /// <summary>
    /// Time the previous beacon headers were built. It is overwritten on every call to
    /// CreateBeaconRequestHeaders.
    /// </summary>
    private DateTimeOffset? _lastBeaconNetworkCall;
    /// <summary>
    /// Last time a non-monitor response succeeded while online. It is used as the last-contact time
    /// when tracking an offline period.
    /// </summary>
    private DateTimeOffset? _lastSuccessfulNetworkExchange;

    private bool _isOnline = true; // Default to online
    /// <summary>
    /// Time of the last transition. Offline durations and status replies are measured from it.
    /// </summary>
    private DateTimeOffset _lastStateChangedAt = DateTimeOffset.UtcNow;

    /// <summary>
    /// Gets or sets the underlying IStash instance.
    /// </summary>
    public IStash Stash { get; set; } = null!;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="OfflineStateActor"/> class.
    /// </summary>
    public OfflineStateActor(
        IActorDependencyResolver actorDependencyResolver,
        INetworkStatusMonitor networkMonitor,
        IHttpResponseObserver httpResponseObserver,
        IUtilityActorsProvider utilityActorsProvider,
        IActionActorWrapper actionActorWrapper,
        IOptions<OfflineModeConfig> config) : base(actionActorWrapper)
    {
        Props pubSubProps = actionActorWrapper.CreateProps<PubSubActor>(Context.System);
        _pubSubActor = CreateActor(Context, pubSubProps, "OfflineStatePubSubActor");
        _crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDb);
        _analyticsActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.Analytics);
        _auditEventWorker = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuditEventWorker);
        _networkMonitor = networkMonitor;
        _httpResponseObserver = httpResponseObserver;
        _monitorUrl = config.Value.NetworkMonitorUrl;
        _self = Self;
        // The delay is clamped to at least 1 ms, so a configured 0 or -50 becomes 1.
        int debounceDelayMs = Math.Max(1, config.Value.HttpResponseCheckDebounceMilliSeconds);
        // The callback only posts TriggerDebouncedNetworkCheck to this actor, so the check itself
        // runs inside message handling.
        _networkCheckDebounceActor = utilityActorsProvider.CreateDebounceActor<bool>(
            Context.System,
            new DebounceConfig { MaxDebounceCount = int.MaxValue, Delay = TimeSpan.FromMilliseconds(debounceDelayMs) },
            (_) => _self.Tell(new TriggerDebouncedNetworkCheck()));

        // Start in Initializing so that messages arriving before the persisted state is known are
        // stashed.
        Become(Initializing);
    }

    #endregion

    #region Lifecycle Methods

    protected override void PreStart()
    {
        // The request below is answered with GetCurrentOfflineStateResponse, which only the
        // Initializing behavior handles.
        base.PreStart();
        // Load persisted offline state
        _crudDbActor.Tell(new GetCurrentOfflineState(null));
    }

    protected override void PostStop()
    {
        // Detach the callbacks attached in HandleInitResponse so the monitor and observer stop
        // posting to this actor.
        _networkMonitor.OnStatusChange -= OnNetworkStatusChange;
        _httpResponseObserver.OnHttpResponse -= OnHttpResponse;
        _networkMonitor.StopMonitoring(_monitorUrl);
        base.PostStop();
    }

    #endregion

    #region Behavior States

    /// <summary>
    /// Initializing state - waiting for persisted offline state to load.
    /// </summary>
    private void Initializing()
    {
        // This is the only message handled here; everything else waits in the stash.
        Receive<GetCurrentOfflineStateResponse>(HandleInitResponse);
        ReceiveAny(_ => Stash?.Stash());
    }

    private void HandleInitResponse(GetCurrentOfflineStateResponse response)
    {
        // A load error or a missing record falls back to online, with the change time set to now.
        if (response.Exception != null || response.State is null)
        {
            // Default to online if we couldn't load state
            _isOnline = true;
            _lastStateChangedAt = DateTimeOffset.UtcNow;
        }
        else
        {
            _isOnline = response.State.IsOnline;
            // Restoring UpdatedAt lets the offline period span a restart. If the state was saved
            // offline at 10:00 and the connection returns at 10:30 after a restart, the duration
            // is 30 minutes.
            _lastStateChangedAt = response.State.UpdatedAt;
        }

        // Start network monitoring
        _networkMonitor.OnStatusChange += OnNetworkStatusChange;
        // Handlers are attached only now, so no transition is compared against the default flag
        // before the stored one is known.
        _httpResponseObserver.OnHttpResponse += OnHttpResponse;
        // The header callback is handed to the monitor, so the monitor can attach X-Last-Seen to
        // the beacon requests it sends.
        _networkMonitor.StartMonitoring(
            _monitorUrl,
            HttpMethod.Get,
            requestHeadersProvider: CreateBeaconRequestHeaders);

        // Become comes before UnstashAll so the replayed messages reach the Ready handlers instead
        // of being stashed again.
        Become(Ready);
        Stash?.UnstashAll();

        // Track initial online state
        if (!_isOnline)
        {
            // Starting offline repeats the side effects of HandleOfflineDetected, except
            // persisting and publishing, because nothing has changed relative to the stored state.
            _networkMonitor.SetLogLevel(LogLevel.Information);
            _analyticsActor.Tell(PauseAnalyticsFlushMessage.Instance);
            NotifyAuditActorsOffline(DateTimeOffset.UtcNow);
        }
    }

    #endregion

    #region Network Event Handlers

    private IReadOnlyDictionary<string, string> CreateBeaconRequestHeaders()
    {
        DateTimeOffset now = DateTimeOffset.UtcNow;
        // On the first call there is no earlier beacon, so the current time is sent. For calls at
        // 12:00:00 and 12:00:30, the second sends 12:00:00.
        DateTimeOffset lastSeen = _lastBeaconNetworkCall ?? now;
        _lastBeaconNetworkCall = now;

        return new Dictionary<string, string>
        {
            ["X-Last-Seen"] = lastSeen.ToString("O")
        };
    }

    /// <summary>
    /// Called by the monitor outside the actor. It only converts the event into a message.
    /// </summary>
    private void OnNetworkStatusChange(object? sender, NetworkAvailabilityEventArgs e)
    {
        // Only process events for our monitored URL
        if (e.Url != _monitorUrl)
        {
            return;
        }

        // Only Up counts as online; every other status is treated as offline.
        bool isOnline = e.Status == Quanero.NetworkStatus.Contracts.Enums.NetworkAvailabilityStatus.Up;
        _self.Tell(new InternalNetworkStateChanged(isOnline, DateTimeOffset.UtcNow));
    }

    /// <summary>
    /// Called outside the actor for HTTP responses seen elsewhere in the app. It reduces each one
    /// to an HttpResponseObservation message.
    /// </summary>
    private void OnHttpResponse(HttpResponseWrapper<HttpContent> response)
    {
        // Exclude network-monitor responses; they are already handled by NetworkMonitor itself.
        if (string.Equals(response.Url, _monitorUrl, StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        // Null headers and null content together are read as "no response arrived", which
        // SuggestsConnectivityFailure relies on.
        bool receivedHttpResponse = response.Headers != null || response.Content != null;
        _self.Tell(new HttpResponseObservation(response.IsSuccessStatusCode, response.StatusCode, receivedHttpResponse));
    }

    #endregion

    #region Ready State

    /// <summary>
    /// Ready state - the persisted state is loaded and the monitor is running.
    /// </summary>
    private void Ready()
    {
        Receive<InternalNetworkStateChanged>(HandleNetworkStateChanged);
        Receive<HttpResponseObservation>(HandleHttpResponseObserved);
        Receive<TriggerDebouncedNetworkCheck>(HandleTriggerDebouncedNetworkCheck);
        Receive<GetNetworkStatus>(HandleGetNetworkStatusMessage);
        Receive<RefreshNetworkStatus>(HandleRefreshNetworkStatusMessage);
        // Subscribers of NetworkStatusChangedEvent register here; the child pub/sub actor keeps them.
        Receive<SubscribeMessage>(message => _pubSubActor.Forward(message));
        Receive<UnSubscribeMessage>(message => _pubSubActor.Forward(message));
    }

    private void HandleNetworkStateChanged(InternalNetworkStateChanged msg)
    {
        // Repeated reports of the current state are dropped, so side effects run once per
        // transition.
        if (msg.IsOnline == _isOnline)
        {
            return; // No actual change
        }

        DateTimeOffset previousStateModifiedAt = _lastStateChangedAt;
        // The time since the last change is computed in both directions but used only when coming
        // back online. Offline at 10:00:00 and online at 10:02:30 gives 150 seconds.
        TimeSpan offlineDuration = msg.Timestamp - previousStateModifiedAt;

        // The fields are updated before the handlers run, so PersistState saves the new state.
        _isOnline = msg.IsOnline;
        _lastStateChangedAt = msg.Timestamp;

        if (msg.IsOnline)
        {
            HandleOnlineRestored(previousStateModifiedAt, offlineDuration);
        }
        else
        {
            HandleOfflineDetected(msg.Timestamp, previousStateModifiedAt);
        }
    }

    private void HandleHttpResponseObserved(HttpResponseObservation observation)
    {
        // A success while offline is not recorded here; instead it triggers the recheck below.
        if (observation.IsSuccessStatusCode && _isOnline)
        {
            _lastSuccessfulNetworkExchange = DateTimeOffset.UtcNow;
        }

        if (!HttpResponseNetworkRecheckHelper.ShouldRequestNetworkRecheck(_isOnline, observation))
        {
            return;
        }

        // The payload is ignored by the callback. A burst of observations collapses into one
        // debounced check.
        _networkCheckDebounceActor.Tell(true);
    }

    private void HandleDebouncedNetworkCheck()
    {
        _logger.Info("Triggering debounced network status check for {Url}", _monitorUrl);
        // The result is not awaited; a changed status comes back through OnNetworkStatusChange.
        _networkMonitor.RequestCheck(_monitorUrl);
    }

    private void HandleOnlineRestored(DateTimeOffset previousStateModifiedAt, TimeSpan offlineDuration)
    {
        _logger.Info("Connection restored. Offline duration: {Duration}", offlineDuration);
        // The monitor is quieter while online and logs at Information while offline.
        _networkMonitor.SetLogLevel(LogLevel.Error);

        PersistState();
        NotifySubscribers(new NetworkStatusChangedEvent(
            true,
            previousStateModifiedAt,
            _monitorUrl));

        DateTimeOffset noContactExit = DateTimeOffset.UtcNow;
        DateTimeOffset noContactEntry = previousStateModifiedAt;
        // If no successful exchange was ever recorded, the start of the offline period serves as
        // the last contact.
        DateTimeOffset lastSuccessfulNetworkExchange = _lastSuccessfulNetworkExchange ?? noContactEntry;
        TrackAppOfflineMode(lastSuccessfulNetworkExchange, noContactEntry, noContactExit, offlineDuration);

        // The offline-mode event is queued before flushing resumes.
        _analyticsActor.Tell(ResumeAnalyticsFlushMessage.Instance);
        // The restored audit event is sent before ResumeAuditProcessing.
        NotifyAuditActorsOnline(offlineDuration);
    }

    private void HandleOfflineDetected(DateTimeOffset timestamp, DateTimeOffset previousStateModifiedAt)
    {
        _logger.Warning("Connection lost at {Timestamp}", timestamp);
        _networkMonitor.SetLogLevel(LogLevel.Information);

        PersistState();
        NotifySubscribers(new NetworkStatusChangedEvent(
            false,
            previousStateModifiedAt,
            _monitorUrl));

        _analyticsActor.Tell(PauseAnalyticsFlushMessage.Instance);
        NotifyAuditActorsOffline(timestamp);
    }

    private void HandleGetNetworkStatus()
    {
        DateTimeOffset now = DateTimeOffset.UtcNow;
        // The reply carries the cached state, not the result of the check requested after it. With
        // the last change at 10:00 and a request at 10:05, the duration is 5 minutes.
        Sender.Tell(new GetNetworkStatusResponse(
            _isOnline,
            PreviousStateModifiedAt: _lastStateChangedAt,
            PreviousStateDuration: now - _lastStateChangedAt));

        // Request a fresh check
        _networkMonitor.RequestCheck(_monitorUrl);
    }

    private void HandleRefreshNetworkStatus()
    {
        _networkMonitor.RequestCheck(_monitorUrl);
    }

    private void HandleGetNetworkStatusMessage(GetNetworkStatus message)
    {
        HandleGetNetworkStatus();
    }

    private void HandleRefreshNetworkStatusMessage(RefreshNetworkStatus message)
    {
        HandleRefreshNetworkStatus();
    }

    private void HandleTriggerDebouncedNetworkCheck(TriggerDebouncedNetworkCheck message)
    {
        HandleDebouncedNetworkCheck();
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Delivery goes to whoever subscribed through the forwarded SubscribeMessage.
    /// </summary>
    private void NotifySubscribers(ForwardMessageBase message)
    {
        _pubSubActor.Tell(message);
    }

    private void TrackAppOfflineMode(
        DateTimeOffset lastSuccessfulNetworkExchange,
        DateTimeOffset noContactEntry,
        DateTimeOffset noContactExit,
        TimeSpan offlineDuration)
    {
        OfflineModeDetails offlineMode = new()
        {
            LastSuccessfulNetworkExchange = FormatAdobeUtc(lastSuccessfulNetworkExchange),
            NoContactEntry = FormatAdobeUtc(noContactEntry),
            NoContactExit = FormatAdobeUtc(noContactExit),
            NoContactDuration = offlineDuration.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture)
        };

        _analyticsActor.Tell(new TrackEventMessage(new AdobeAnalyticsEvent
        {
            EventName = AdobeAnalyticsEventName.AppOfflineMode.ToEventName(),
            EventNameEnum = AdobeAnalyticsEventName.AppOfflineMode,
            OfflineMode = offlineMode
        }));
    }

    private static string FormatAdobeUtc(DateTimeOffset timestamp)
        => timestamp.UtcDateTime.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", System.Globalization.CultureInfo.InvariantCulture);

    private void NotifyAuditActorsOffline(DateTimeOffset timestamp)
    {
        // Processing is halted before the lost event is queued to the same worker.
        _auditEventWorker.Tell(new HaltAuditProcessing());
        _auditEventWorker.SendConnectivityAuditEvent(isOnline: false, timestamp, _monitorUrl);
    }

    private void NotifyAuditActorsOnline(TimeSpan offlineDuration)
    {
        _auditEventWorker.SendConnectivityAuditEvent(isOnline: true, DateTimeOffset.UtcNow, _monitorUrl, offlineDuration);
        // Processing resumes only after the restored event has been queued, so that event is ahead
        // of the resumed work.
        _auditEventWorker.Tell(new ResumeAuditProcessing());
    }

    private void PersistState()
    {
        // The fixed Id means every save overwrites one record, the same one PreStart loads.
        _crudDbActor.Tell(new SaveOfflineState(new OfflineStateRecord
        {
            Id = "current",
            IsOnline = _isOnline,
            UpdatedAt = _lastStateChangedAt
        }));
    }

    #endregion

    /// <summary>
    /// Internal message for network state changes from the monitor.
    /// </summary>
    private sealed record InternalNetworkStateChanged(
        bool IsOnline,
        DateTimeOffset Timestamp);

    /// <summary>
    /// Posted by the debounce callback to run the network check inside the actor.
    /// </summary>
    private sealed record TriggerDebouncedNetworkCheck;
}
