/*
 * Buffers tracked analytics events in a first-in-first-out queue and sends them through the
 * analytics service in batches. A flush happens as soon as the queue reaches the batch size, or
 * else after a debounce delay that each new message restarts. Each flush sends one batch, reports
 * the outcome to the parent, then reschedules the timer if events remain, so a backlog drains one
 * batch per delay. Pausing cancels the timer and switches to a behaviour that only buffers.
 * Resuming switches back and triggers a flush. On stop, everything still queued is sent
 * synchronously.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Analytics.Contracts.Config;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Analytics.Contracts.Models;

namespace Quanero.Analytics.Actors.Actors;

public sealed class AnalyticsWorkerActor : ReceiveActor
{
    /// <summary>
    /// Handle for the pending debounce flush. It is null after a pause or when nothing was
    /// scheduled.
    /// </summary>
    private ICancelable? _flushTimer;
    private readonly IAnalyticsService _analyticsService;
    private readonly IAnalyticsContextService _analyticsContext;
    private readonly ILogger<AnalyticsWorkerActor> _logger;
    private readonly int _maxBatchSize;
    private readonly int _maxQueueSize;
    private readonly TimeSpan _debounceDelay;
    private readonly Queue<AnalyticsEvent> _eventQueue = new();

    public AnalyticsWorkerActor(
        IAnalyticsService analyticsService,
        IAnalyticsContextService analyticsContext,
        IOptions<AdobeAnalyticsOptions> options,
        ILogger<AnalyticsWorkerActor> logger)
    {
        _analyticsService = analyticsService;
        _analyticsContext = analyticsContext;
        _logger = logger;
        _maxBatchSize = options.Value.MaxBatchSize;
        _debounceDelay = TimeSpan.FromMilliseconds(options.Value.DebounceDelayMs);
        // The cap is never below the batch size, so a full batch can always accumulate. For
        // example, MaxQueueSize 100 with MaxBatchSize 500 gives a cap of 500.
        _maxQueueSize = Math.Max(options.Value.MaxQueueSize, _maxBatchSize);

        // Sets the initial handlers. Events are sent as normal until a pause message arrives.
        Become(Running);
    }

    private void Running()
    {
        Receive<TrackEventMessage>(HandleTrackEventRunning);
        ReceiveAsync<FlushBatchMessage>(HandleFlushBatch);
        Receive<PauseAnalyticsFlushMessage>(_ => HandlePause());
        Receive<ResumeAnalyticsFlushMessage>(_ => { /* already running; nothing to do */ });
    }

    private void Paused()
    {
        // While flush is paused we still accept events into the queue, but
        // never schedule or run a flush (which would POST to Adobe).
        Receive<TrackEventMessage>(HandleTrackEventPaused);
        Receive<FlushBatchMessage>(_ => { /* flush is paused; drop pending flush signals */ });
        Receive<PauseAnalyticsFlushMessage>(_ => { /* already paused */ });
        Receive<ResumeAnalyticsFlushMessage>(_ => HandleResume());
    }

    private void HandleTrackEventRunning(TrackEventMessage message)
    {
        EnqueueEvents(message);

        // For example, with a batch size of 20, reaching 20 queued events flushes at once instead
        // of waiting. The old timer is not touched here, because FlushBatch cancels it.
        if (_eventQueue.Count >= _maxBatchSize)
        {
            Self.Tell(FlushBatchMessage.Instance);
        }
        else
        {
            ResetDebounceTimer();
        }
    }

    private void HandleTrackEventPaused(TrackEventMessage message)
    {
        // Buffer only - do not reset the debounce timer (it is cancelled while paused).
        EnqueueEvents(message);
    }

    private void EnqueueEvents(TrackEventMessage message)
    {
        // One snapshot is taken per message and shared by every event in it that has no context of
        // its own. Events that already carry a context keep it.
        var capturedContext = _analyticsContext.CreateSnapshot();

        foreach (var evt in message.Events)
        {
            var enriched = evt.CapturedContext is null
                ? evt with { CapturedContext = capturedContext }
                : evt;

            _eventQueue.Enqueue(enriched);
        }

        // Trimming happens after enqueueing, so the oldest events are the ones removed. For
        // example, with a cap of 100, 95 queued events plus 10 new ones drops the first 5.
        var dropped = DropOldestEvents();
        if (dropped > 0)
        {
            _logger.LogWarning(
                "Dropped {DroppedCount} oldest analytics event(s); queue capped at {MaxQueueSize}",
                dropped, _maxQueueSize);
        }
    }

    private int DropOldestEvents()
    {
        var dropped = 0;
        while (_eventQueue.Count > _maxQueueSize)
        {
            _eventQueue.Dequeue();
            dropped++;
        }

        return dropped;
    }

    private void HandlePause()
    {
        // Cancelling before Become stops a scheduled flush from firing later. A flush message
        // already in the mailbox is discarded by the Paused handler.
        _flushTimer?.Cancel();
        _flushTimer = null;
        _logger.LogInformation("Analytics flush paused; {QueueSize} event(s) buffered", _eventQueue.Count);
        Become(Paused);
    }

    private void HandleResume()
    {
        Become(Running);
        _logger.LogInformation("Analytics flush resumed; {QueueSize} event(s) buffered", _eventQueue.Count);

        if (_eventQueue.Count > 0)
        {
            // Only one batch is sent here. HandleFlushBatch then restarts the timer, which drains
            // the rest of the buffer over later delays.
            Self.Tell(FlushBatchMessage.Instance);
        }
    }

    private async Task HandleFlushBatch(FlushBatchMessage message)
    {
        await FlushBatch();
        // Reschedules only if events remain. For example, with 45 queued and a batch size of 20,
        // 20 are sent and 25 wait for the next delay.
        ResetDebounceTimer();
    }

    private async Task FlushBatch()
    {
        _flushTimer?.Cancel();

        if (_eventQueue.Count == 0)
            return;

        // At most one batch is taken per call, and it is removed from the queue before the send. A
        // failed send is only reported to the parent, and those events are not re-queued.
        var batchSize = Math.Min(_eventQueue.Count, _maxBatchSize);

        var eventsToSend = new AnalyticsEvent[batchSize];
        for (int i = 0; i < batchSize; i++)
        {
            eventsToSend[i] = _eventQueue.Dequeue();
        }

        _logger.LogDebug("Flushing batch of {Length} event(s), {Remaining} remaining in queue", 
            eventsToSend.Length, _eventQueue.Count);
        
        // The parent is read once before the await, and both the success and failure paths notify
        // that same reference.
        var parent = Context.Parent;
        try
        {
            await _analyticsService.TrackEventsAsync(eventsToSend);
            
            _logger.LogTrace("Successfully sent analytics batch of {Count} events", batchSize);
            parent.Tell(new BatchFlushedNotification { EventCount = batchSize, Success = true });
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to send analytics batch of {Count} events", batchSize);
            parent.Tell(new BatchFlushedNotification { EventCount = batchSize, Success = false });
        }
    }

    private void ResetDebounceTimer()
    {
        _flushTimer?.Cancel();
        _flushTimer = null;

        // Only schedule when there's actually work.
        if (_eventQueue.Count > 0)
        {
            _logger.LogDebug("Resetting debounce timer for {Count} queued event(s)", _eventQueue.Count);
            // A one-shot message to Self. It fires only if no later reset or pause cancels it
            // first.
            _flushTimer = Context.System.Scheduler.ScheduleTellOnceCancelable(
                    _debounceDelay,
                    Self,
                    FlushBatchMessage.Instance,
                    Self);
        }
    }

    protected override void PostStop()
    {
        _flushTimer?.Cancel();
        
        // Each FlushBatch removes up to one batch whether or not the send succeeds, so the loop
        // ends. For example, 45 events take 3 blocking sends at a batch size of 20.
        while (_eventQueue.Count > 0)
        {
            _logger.LogInformation("Worker stopping, flushing {Count} remaining events", _eventQueue.Count);
            FlushBatch().Wait();
        }
        
        base.PostStop();
    }
}
