using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.NetworkStatus.Contracts.Configurations;
using Quanero.NetworkStatus.Contracts.Enums;
using Quanero.NetworkStatus.Contracts.EventArguments;
using Quanero.NetworkStatus.Contracts.Interfaces;
using Quanero.NetworkStatus.Contracts.States;
using System.Collections.Concurrent;
using System.Threading.Channels;

namespace Quanero.NetworkStatus.Core
{
    /// <summary>
    /// Provides URL reachability monitoring with transition-aware retry scheduling.
    /// </summary>
    /// <remarks>
    /// This service continuously monitors URLs for reachability changes and maintains
    /// status state across multiple consecutive checks. It uses configurable check intervals
    /// based on whether a URL is in a transitional state (attempting confirmation) or stable
    /// state (both up and down stable, resuming interval-based checks).
    /// </remarks>
    public class NetworkStatus : INetworkStatusMonitor
    {
        /// <summary>
        /// Gets the channel for monitoring check requests.
        /// </summary>
        private readonly Channel<MonitorUrlState> _checkRequests = Channel.CreateUnbounded<MonitorUrlState>();

        /// <summary>
        /// Gets the dictionary containing the state for each monitored URL.
        /// </summary>
        private readonly ConcurrentDictionary<string, MonitorUrlState> _urlStates = new();

        /// <summary>
        /// Gets the dictionary tracking which URLs are currently being processed.
        /// </summary>
        private readonly ConcurrentDictionary<string, bool> _urlProcessingStates = new();

        /// <summary>
        /// Gets the logger instance for diagnostic and error logging.
        /// </summary>
        private readonly ILogger<NetworkStatus> _logger;

        /// <summary>
        /// Gets the helper responsible for managing state transitions and timer scheduling.
        /// </summary>
        private readonly IMonitorStateHelper _monitorStateHelper;

        /// <summary>
        /// Gets the HTTP client factory for creating HttpClient instances during reachability checks.
        /// </summary>
        private readonly IHttpClientFactory _httpClientFactory;

        /// <summary>
        /// Gets the configuration settings for the network status monitoring service.
        /// </summary>
        private readonly NetworkStatusConfigurations _config;

        /// <summary>
        /// Gets or sets the log level used for emitting reachability and failure-detail records.
        /// </summary>
        private LogLevel _reachabilityLogLevel = LogLevel.Error;

        /// <summary>
        /// Event raised whenever any monitored URL's availability status changes.
        /// </summary>
        /// <remarks>
        /// This event is raised after a status has been confirmed through the configured
        /// confirmation thresholds (e.g., multiple consecutive successful or failed checks).
        /// Subscribers receive notifications with the URL and its new status.
        /// </remarks>
        public event EventHandler<NetworkAvailabilityEventArgs>? OnStatusChange;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkStatus"/> class.
        /// </summary>
        /// <param name="logger">Logger used for monitoring diagnostics and error reporting.</param>
        /// <param name="config">Configuration object containing monitoring settings such as check intervals and confirmation thresholds.</param>
        /// <param name="httpClientFactory">Factory for creating HTTP clients used to verify URL reachability without standard proxies.</param>
        /// <param name="monitorStateHelper">Helper for managing state transitions and scheduling reachability checks.</param>
        /// <param name="networkChangeNotifier">Notifier for detecting network availability changes.</param>
        public NetworkStatus(ILogger<NetworkStatus> logger, IOptions<NetworkStatusConfigurations> config, IHttpClientFactory httpClientFactory, IMonitorStateHelper monitorStateHelper, INetworkChangeNotifier networkChangeNotifier)
        {
            _httpClientFactory = httpClientFactory;
            _monitorStateHelper = monitorStateHelper;
            _logger = logger;
            _config = config.Value;

            // This subscription is made even when Enable is off, but the queue is only read when
            // the loop below is started.
            networkChangeNotifier.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;

            if (_config.Enable)
            {
                // A single consumer loop reads the channel, so checks for all URLs run one after
                // another and never in parallel.
                ScheduleProcessQueueTask();
            }
        }

        /// <summary>
        /// Starts monitoring the specified URL using the provided HTTP method.
        /// </summary>
        /// <param name="Url">The URL to monitor.</param>
        /// <param name="Method">The HTTP method to use for reachability checks (e.g., HttpMethod.Head, HttpMethod.Get).</param>
        public void StartMonitoring(string Url, HttpMethod Method)
        {
            StartMonitoringCore(Url, Method, null);
        }

        /// <summary>
        /// Starts monitoring the specified URL using the provided HTTP method and per-request headers provider.
        /// </summary>
        /// <param name="Url">The URL to monitor.</param>
        /// <param name="Method">The HTTP method to use for reachability checks (e.g., HttpMethod.Head, HttpMethod.Get).</param>
        /// <param name="requestHeadersProvider">Callback invoked before each request attempt to provide request headers.</param>
        public void StartMonitoring(string Url, HttpMethod Method, Func<IReadOnlyDictionary<string, string>>? requestHeadersProvider)
        {
            StartMonitoringCore(Url, Method, requestHeadersProvider);
        }

        /// <summary>
        /// Stops monitoring the specified URL and removes it from the active monitoring queue.
        /// </summary>
        /// <param name="Url">The URL to stop monitoring.</param>
        /// <remarks>
        /// The URL is removed from the monitoring dictionary and any scheduled check timers
        /// are cancelled immediately, preventing any pending reachability checks.
        /// </remarks>
        public void StopMonitoring(string Url)
        {
            // The entry is removed first so that a check already in flight finds the key missing
            // after its request. That check then drops its result without rescheduling.
            _urlStates.TryRemove(Url, out MonitorUrlState? urlState);
            if (urlState is not null)
            {
                // This stops the pending timer. A request already queued still makes its HTTP
                // call, but its result is discarded.
                _monitorStateHelper.CancelScheduled(urlState);
            }
        }

        /// <summary>
        /// Enqueues a check request for the specified URL using the already cached HTTP method.
        /// </summary>
        /// <param name="url">The URL for which a check should be requested.</param>
        /// <remarks>
        /// If the URL is not yet monitored, the request is silently ignored.
        /// Duplicate requests for the same URL are ignored until the active check completes.
        /// </remarks>
        public void RequestCheck(string url)
        {
            // Unknown URLs are ignored. Enqueue also drops the request when the URL is already
            // queued or being checked.
            if (_urlStates.TryGetValue(url, out MonitorUrlState? urlState))
            {
                Enqueue(urlState);
            }
        }

        /// <summary>
        /// Sets the log level used when reachability and URL-failure-detail logs are emitted.
        /// </summary>
        /// <param name="logLevel">The new log level.</param>
        public void SetLogLevel(LogLevel logLevel)
        {
            // This level applies only to the failure log in CheckUrlReachability. The
            // header-provider warning always logs at Warning.
            _reachabilityLogLevel = logLevel;
        }

        /// <summary>
        /// Checks if a URL is reachable using a standard HTTP request.
        /// </summary>
        /// <param name="url">The URL to check.</param>
        /// <param name="method">The HTTP method to use for the reachability check.</param>
        /// <param name="requestHeadersProvider">Optional callback invoked for each request attempt to provide request headers.</param>
        /// <returns>A value indicating whether the specified URL is reachable.</returns>
        public async Task<bool> CheckUrlReachability(string url, HttpMethod method, Func<IReadOnlyDictionary<string, string>>? requestHeadersProvider = null)
        {
            try
            {
                // Clients from IHttpClientFactory are not disposed here, because the factory owns
                // the pooled handlers. Timeout and proxy behaviour come from the named client's
                // registration.
                HttpClient client = _httpClientFactory.CreateClient(_config.HttpClientName);

                using HttpRequestMessage request = new(method, url);
                // The provider is called on every attempt, so values that change between checks
                // are read fresh.
                ApplyRequestHeaders(request, url, requestHeadersProvider);

                using HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
                // A non-2xx status throws here, so it is logged and reported as unreachable, just
                // like a transport failure.
                response.EnsureSuccessStatusCode();
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                // Any exception, including a malformed URL, a timeout or a cancellation, becomes
                // false, so callers only ever see a boolean.
                _logger.Log(_reachabilityLogLevel, ex, "Error checking URL reachability for {Url}", url);
                return false;
            }
        }

        /// <summary>
        /// Starts monitoring a URL by adding it to the monitored URLs dictionary.
        /// </summary>
        /// <param name="url">The URL to monitor.</param>
        /// <param name="method">The HTTP method to use for reachability checks.</param>
        /// <param name="requestHeadersProvider">Optional callback invoked for each request attempt to provide request headers.</param>
        /// <remarks>
        /// If the URL is already being monitored, this method does not add a duplicate entry.
        /// A new <see cref="MonitorUrlState"/> is created with the provided HTTP method and queued for an initial check.
        /// </remarks>
        private void StartMonitoringCore(string url, HttpMethod method, Func<IReadOnlyDictionary<string, string>>? requestHeadersProvider)
        {
            // TryAdd keeps an existing entry, so calling again for a monitored URL does not change
            // its method or headers provider. It only requests another check.
            _urlStates.TryAdd(url, new MonitorUrlState { Url = url, Method = method, RequestHeadersProvider = requestHeadersProvider });

            // Trigger an immediate check for faster user response.
            Enqueue(_urlStates[url]);
        }

        /// <summary>
        /// Applies each request header emitted by an optional callback to the request message.
        /// </summary>
        /// <param name="request">The HTTP request being prepared.</param>
        /// <param name="url">The URL being checked. Used only for diagnostics when the callback fails.</param>
        /// <param name="requestHeadersProvider">The optional callback that emits headers for this attempt.</param>
        /// <remarks>
        /// Header-provider exceptions are intentionally contained so an identity provider or application
        /// token cache outage remains observable through reachability results instead of faulting the check.
        /// </remarks>
        private void ApplyRequestHeaders(HttpRequestMessage request, string url, Func<IReadOnlyDictionary<string, string>>? requestHeadersProvider)
        {
            if (requestHeadersProvider is null)
            {
                return;
            }

            try
            {
                // The provider runs once per request. A null result makes foreach throw, which is
                // handled like any other provider failure.
                foreach (KeyValuePair<string, string> header in requestHeadersProvider())
                {
                    // TryAddWithoutValidation skips format checks. Names that belong to content
                    // headers, such as Content-Type, return false and are dropped without logging.
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            catch (Exception ex)
            {
                // Headers added before the failure stay on the request, and the check still goes
                // ahead.
                _logger.LogWarning(ex, "Request headers provider failed for {Url}; continuing without extra headers", url);
            }
        }

        /// <summary>
        /// Handles network status change events and enqueues all URLs for immediate re-checking.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments containing the new availability state.</param>
        /// <remarks>
        /// This handler is triggered whenever the network becomes available or unavailable.
        /// Rather than checking if network was down, it unconditionally enqueues all monitored URLs
        /// for a re-check. This ensures that status is verified after network transitions.
        /// </remarks>
        private void OnNetworkAvailabilityChanged(object? sender, NetworkStatusChangeEventArguments e)
        {
            // This runs on the notifier's thread and does not wait for checks. Enumerating a
            // ConcurrentDictionary while URLs are added or removed does not throw. Enqueue skips
            // URLs already queued or in flight, and any pending timer is cancelled when the check
            // runs.
            foreach (KeyValuePair<string, MonitorUrlState> urlEntry in _urlStates)
            {
                Enqueue(urlEntry.Value);
            }
        }

        /// <summary>
        /// Updates the monitoring status for a URL and broadcasts a status change event to subscribers.
        /// </summary>
        /// <param name="updatedState">The URL state containing the new status to broadcast.</param>
        /// <remarks>
        /// This method is invoked by the state helper when a URL's reachability status transitions
        /// or is confirmed. The event broadcasts the new URL status to notify all registered listeners.
        /// </remarks>
        private void UpdateStateCb(MonitorUrlState updatedState)
        {
            // This is called from UpdateState while ProcessQueueAsync holds the URL's lock.
            // Subscribers therefore run synchronously on the processing loop, and a slow handler
            // delays every other URL's check.
            _logger.LogDebug("URL: {Url}, Status: {Status}", updatedState.Url, updatedState.Status);
            OnStatusChange?.Invoke(this, new NetworkAvailabilityEventArgs { Status = updatedState.Status, Url = updatedState.Url });
        }

        /// <summary>
        /// Determines the appropriate delay interval before the next reachability check for a URL.
        /// </summary>
        /// <param name="isTransition">True if the URL is in transition (attempting status confirmation); false if both up and down stable.</param>
        /// <param name="urlState">The URL's monitoring state.</param>
        /// <returns>Delay interval in seconds: transition interval if isTransition is true, otherwise appropriate regular interval based on current status.</returns>
        private int GetNextCheckIntervalSeconds(bool isTransition, MonitorUrlState urlState)
        {
            // Example: take an Up URL with DownConfirmCount 3 that starts failing. It is rechecked
            // every TransitionCheckIntervalInSeconds until the third counted failure confirms
            // Down, then every DownToUpCheckIntervalSeconds.
            if (isTransition)
            {
                return _config.TransitionCheckIntervalInSeconds;
            }

            // Once stable up or down, switch to the appropriate regular interval
            if (urlState.Status == NetworkAvailabilityStatus.Down)
            {
                return _config.DownToUpCheckIntervalSeconds;
            }

            // This is reached only with a stable status, so an Up URL uses the interval that
            // watches for it going down.
            return _config.UpToDownCheckIntervalSeconds;
        }

        /// <summary>
        /// Continuously processes queued URL check requests, performs reachability checks, and schedules the next check.
        /// </summary>
        /// <param name="token">Cancellation token to stop processing when the service is shutting down.</param>
        /// <remarks>
        /// This asynchronous method runs a background loop that reads URL check requests from the <see cref="_checkRequests"/> channel:
        /// 1. Performs an HTTP request to check URL reachability using the method stored in the monitoring state
        /// 2. Updates the monitoring state (success/failure counters and status)
        /// 3. Cancels any pending timer and schedules the next check based on the new status and transition state
        /// 4. Removes the URL from the processing dictionary to allow future checks
        /// The loop continues until the <paramref name="token"/> is cancelled, processing all queued URLs with dynamic, status-aware check intervals.
        /// </remarks>
        private async Task ProcessQueueAsync(CancellationToken token)
        {
            try
            {
                // ReadAllAsync yields one item at a time and the body awaits the HTTP call, so one
                // slow URL holds up the rest of the queue.
                await foreach (MonitorUrlState urlState in _checkRequests.Reader.ReadAllAsync(token))
                {
                    try
                    {
                        // The request runs outside the URL's lock, so timer callbacks and
                        // cancellation are not blocked during network I/O.
                        bool isReachable = await CheckUrlReachability(urlState.Url, urlState.Method, urlState.RequestHeadersProvider).ConfigureAwait(false);
                        // StopMonitoring, perhaps followed by a restart that replaced this state,
                        // may have run during the request. In that case the result is dropped and
                        // no new timer is set, but the finally block still clears the processing flag.
                        if (!_urlStates.TryGetValue(urlState.Url, out MonitorUrlState? currentState) || !ReferenceEquals(currentState, urlState))
                        {
                            continue;
                        }

                        // Monitor locks are re-entrant, so the helper's own locks on this object
                        // inside the block do not deadlock. Holding the lock makes cancel, update
                        // and reschedule a single step as far as timer callbacks are concerned.
                        lock (urlState.LockObject)
                        {
                            // Checks can also come from RequestCheck or a network change while a
                            // timer is pending. Cancelling first leaves at most one timer per URL.
                            _monitorStateHelper.CancelScheduled(urlState);
                            bool isTransition = _monitorStateHelper.UpdateState(urlState, isReachable, UpdateStateCb);
                            // This uses the status after UpdateState, so a just-confirmed change
                            // already gets its new stable interval.
                            int nextIntervalSeconds = GetNextCheckIntervalSeconds(isTransition, urlState);

                            _monitorStateHelper.ScheduleNext(urlState, Enqueue, TimeSpan.FromSeconds(nextIntervalSeconds));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Per-item failures are logged, and the loop continues with the next URL.
                        _logger.LogError(ex, "Unexpected Exception in ProcessQueueAsync queue");
                    }
                    finally
                    {
                        // Clearing the flag lets later Enqueue calls through. Without it the URL
                        // would never be queued again.
                        _urlProcessingStates.TryRemove(urlState.Url, out _);
                        // A URL restarted during the request could not be queued then, so its new
                        // state is queued now.
                        if (_urlStates.TryGetValue(urlState.Url, out MonitorUrlState? latestState) && !ReferenceEquals(latestState, urlState))
                        {
                            Enqueue(latestState);
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Normal shutdown path; no further work is required.
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Unexpected Exception in ProcessQueueAsync queue");
            }
        }

        /// <summary>
        /// Enqueues a monitor state for reachability check if it is not already being processed.
        /// </summary>
        /// <param name="urlState">The URL state to enqueue.</param>
        private void Enqueue(MonitorUrlState urlState)
        {
            // The URL string acts as the gate, so at most one entry per URL is queued or running
            // at a time. Keys use ordinal string equality, so URLs that differ only in case are
            // tracked separately.
            if (_urlProcessingStates.TryAdd(urlState.Url, true))
            {
                // On an unbounded channel TryWrite succeeds unless the writer is completed, and
                // nothing in this class completes it.
                _checkRequests.Writer.TryWrite(urlState);
            }
        }

        /// <summary>
        /// Safely schedules the background monitoring task without risking unobserved exceptions.
        /// </summary>
        private void ScheduleProcessQueueTask()
        {
            try
            {
                // With CancellationToken.None the loop runs for the life of the process, and the
                // cancellation catch in ProcessQueueAsync is not reached through this path. The
                // task is discarded because ProcessQueueAsync catches its own exceptions.
                _ = Task.Run(() => ProcessQueueAsync(CancellationToken.None), CancellationToken.None);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Error in ScheduleProcessQueueTask");
            }
        }
    }
}
