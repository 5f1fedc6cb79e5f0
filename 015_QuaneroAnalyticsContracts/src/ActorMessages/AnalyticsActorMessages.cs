/*
 * Defines the messages exchanged with an analytics actor: stateless signals to flush a batch or to
 * pause and resume flushing, a notification reporting how many events a flush handled and whether
 * it succeeded, and a message carrying one or more events to track.
 */
using Quanero.Analytics.Contracts.Models;

namespace Quanero.Analytics.Contracts.ActorMessages;

// ---- Flush messages ----
public sealed record FlushBatchMessage
{
    /// <summary>
    /// Shared instance; the record has no fields, so every instance compares equal to this one.
    /// </summary>
    public static FlushBatchMessage Instance { get; } = new();
}

public sealed record BatchFlushedNotification
{
    public int EventCount { get; init; }
    public bool Success { get; init; }
    /// <summary>
    /// Set to the UTC creation time of the notification unless the sender supplies a value.
    /// </summary>
    public DateTime FlushedAt { get; init; } = DateTime.UtcNow;
}

public sealed record PauseAnalyticsFlushMessage
{
    public static PauseAnalyticsFlushMessage Instance { get; } = new();
}

public sealed record ResumeAnalyticsFlushMessage
{
    public static ResumeAnalyticsFlushMessage Instance { get; } = new();
}

// ---- Tracking messages ----
public sealed record TrackEventMessage
{
    public IReadOnlyList<AnalyticsEvent> Events { get; }

    public TrackEventMessage(AdobeAnalyticsEvent @event)
    {
        // A single event is wrapped in a one-element list so consumers handle one shape.
        Events = [@event];
    }

    public TrackEventMessage(IReadOnlyList<AdobeAnalyticsEvent> events)
    {
        // The list reference is kept as passed, so later changes by the caller show through.
        Events = events;
    }
}
