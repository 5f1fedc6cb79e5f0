/*
 * Serializes and throttles URL reachability checks. Incoming signals are coalesced into a queue
 * holding at most one pending item, and a HEAD request to the client's base address decides the
 * result that subscribers receive through the event. After each completed check a one-shot
 * one-minute timer holds off new checks. A signal arriving meanwhile waits in the queue and is
 * checked when the timer fires; otherwise the timer is cleared and the next signal starts a check
 * at once.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;
using Quanero.NetworkStatus.Event;
using Quanero.NetworkStatus.Interface;

namespace Quanero.NetworkStatus
{
    public class UrlReachable : IUrlReachable, IDisposable
    {
        private readonly ConcurrentQueue<bool> availabilityQueue = new();
        private readonly ILogger<UrlReachable> logger;
        /// <summary>
        /// True from when a check starts until it has raised its result; together with timer it
        /// decides whether a new signal starts a check immediately.
        /// </summary>
        private bool inProgress = false;
        private readonly object syncRoot = new();
        private const int TimeIntervalToCallHeadRequestInMinute = 1;
        private Timer? timer;
        private HttpClient HttpClientForNetworkCheck { get; }

        public event NetworkChangedEventHandler? HandleNetworkChangeEvent;

        public UrlReachable(HttpClient httpClient, ILogger<UrlReachable> logger)
        {
            HttpClientForNetworkCheck = httpClient;
            this.logger = logger;
        }

        public void AddItemToProcess()
        {
            // With no subscribers a result would go nowhere, so the signal is dropped rather than
            // queued.
            if (HandleNetworkChangeEvent == null)
            {
                return;
            }

            lock (syncRoot)
            {
                // Only an empty queue takes a new item, so a burst of signals collapses into one
                // pending check.
                if (availabilityQueue.IsEmpty)
                {
                    logger.LogInformation("[AddItemToProcess] Queue is empty");
                    availabilityQueue.Enqueue(true);

                    if(!inProgress)
                    {
                        // A live timer means the cooldown after the last check is running, and the
                        // queued item is handled when it fires.
                        if(timer == null)
                        {
                            ProcessQueue(null);
                        }
                    }
                }
            }
        }

        private async Task CheckForUrlReachabilityAsync()
        {
            if (availabilityQueue.TryDequeue(out _))
            {
                bool urlReachable = await IsNetworkReachableAsync();
                logger.LogInformation($"[CheckForUrlReachabilityAsync] netwrok value = {urlReachable}");
                HandleNetworkChangeEvent?.Invoke(sender: this, isAvailable: urlReachable);

                timer?.Dispose();
                // With an infinite period the timer fires once, a minute from now, and
                // ProcessQueue then either runs a queued check or clears the timer.
                timer = new(ProcessQueue, null, TimeSpan.FromMinutes(TimeIntervalToCallHeadRequestInMinute), Timeout.InfiniteTimeSpan);
                inProgress = false;
            }
            else
            {
                // Reached when the timer fires with nothing queued, ending the cooldown so the
                // next signal is checked immediately.
                lock (syncRoot)
                {
                    timer?.Dispose();
                    timer = null;
                    inProgress = false;

                    // A signal queued after the empty check starts a new check here.
                    if (!availabilityQueue.IsEmpty)
                    {
                        ProcessQueue(null);
                    }
                }
            }
        }

        private void ProcessQueue(object? state)
        {
            inProgress = true;
            // Not awaited: the check runs on this thread up to its HTTP request and finishes in
            // the background.
            CheckForUrlReachabilityAsync();
        }

        /// <summary>
        /// Any failure of the request, including a timeout, maps to false.
        /// </summary>
        private async Task<bool> IsNetworkReachableAsync()
        {
            try
            {
                var response = await HttpClientForNetworkCheck.SendAsync(new HttpRequestMessage(HttpMethod.Head, HttpClientForNetworkCheck.BaseAddress));
                return response.IsSuccessStatusCode;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // Drops any pending signal and stops the cooldown timer so no further check is
            // scheduled.
            availabilityQueue.Clear();
            timer?.Dispose();
            timer = null;
        }
    }
}
