using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// A single chapter of the handoff contract for app reopen front-of-line conflict collapse (must collapse before ordinary downloads/registration drain).
/// </summary>
public class FontConflictResolutionAttempt
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FontConflictResolutionAttempt"/> class.
    /// </summary>
    public FontConflictResolutionAttempt(
        string attemptId,
        string userId,
        string psName,
        ConflictResolutionDetectedBy detectedBy,
        DateTime detectedAtUtc,
        ConflictType conflictType,
        ConflictResolutionAttemptAggregateOutcome aggregateOutcome,
        DateTime? finalizedAtUtc,
        IReadOnlyList<FontConflictResolutionAttemptItem> items,
        ResolutionDetails resolutionDetails)
    {
        // Values are stored as passed. Items and ResolutionDetails are kept by reference, not
        // copied.
        AttemptId = attemptId;
        UserId = userId;
        PsName = psName;
        DetectedBy = detectedBy;
        DetectedAtUtc = detectedAtUtc;
        ConflictType = conflictType;
        AggregateOutcome = aggregateOutcome;
        FinalizedAtUtc = finalizedAtUtc;
        Items = items;
        ResolutionDetails = resolutionDetails;
    }

    /// <summary>
    /// Persisted key for this font conflict attempt.
    /// </summary>
    public string AttemptId { get; }

    /// <summary>
    /// User identifier whose request must not duplicate an active local-only attempt for the same PSName.
    /// </summary>
    public string UserId { get; }

    /// <summary>
    /// PSName grouping; helps avoid colliding with unrelated rows and supports the live-backend conflict API.
    /// </summary>
    public string PsName { get; }

    /// <summary>
    /// Where detection was recorded before the attempt was materialized (repository or live-backend response).
    /// </summary>
    public ConflictResolutionDetectedBy DetectedBy { get; }

    /// <summary>
    /// When conflicts were observed; helps expiry and observability.
    /// </summary>
    public DateTime DetectedAtUtc { get; }

    /// <summary>
    /// Same classifier as the real-time monitor.
    /// </summary>
    public ConflictType ConflictType { get; }

    /// <summary>
    /// Outcome across all items in the attempt.
    /// </summary>
    public ConflictResolutionAttemptAggregateOutcome AggregateOutcome { get; }

    /// <summary>
    /// When the attempt reached <see cref="ConflictResolutionAttemptAggregateOutcome.Resolved"/> or any terminal aggregate state.
    /// </summary>
    public DateTime? FinalizedAtUtc { get; }

    /// <summary>
    /// Ordered collection of targeted local items to resolve.
    /// </summary>
    public IReadOnlyList<FontConflictResolutionAttemptItem> Items { get; }

    /// <summary>
    /// Detailed progress, operation, and results tracking for the attempt.
    /// </summary>
    public ResolutionDetails ResolutionDetails { get; }

    /// <summary>
    /// Creates a new <see cref="FontConflictResolutionAttempt"/> with an updated list of items and aggregate outcome.
    /// </summary>
    public FontConflictResolutionAttempt WithUpdatedItemsAndOutcome(
        IReadOnlyList<FontConflictResolutionAttemptItem> newItems,
        ConflictResolutionAttemptAggregateOutcome newOutcome)
    {
        // Any outcome other than Queued stamps FinalizedAtUtc with the current UTC time. Calling
        // this again with a non-Queued outcome moves the stamp forward. Queued keeps the earlier
        // value, which stays non-null if the attempt had already been finalized.
        var newFinalizedAtUtc = newOutcome != ConflictResolutionAttemptAggregateOutcome.Queued
            ? (DateTime?)DateTime.UtcNow
            : FinalizedAtUtc;

        // Returns a new instance and leaves this one unchanged. Identity, detection fields and the
        // same ResolutionDetails reference carry over; only items, outcome and finalization time
        // change.
        return new FontConflictResolutionAttempt(
            AttemptId,
            UserId,
            PsName,
            DetectedBy,
            DetectedAtUtc,
            ConflictType,
            newOutcome,
            newFinalizedAtUtc,
            newItems,
            ResolutionDetails);
    }
}
