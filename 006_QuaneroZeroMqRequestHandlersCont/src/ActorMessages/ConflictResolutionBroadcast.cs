/*
 * Turns stored conflict and resolution-attempt models into flat wire objects, with every enum sent
 * as its member name via ToString. ConflictResolutionResponse carries either an error or a page of
 * active conflicts and resolution history. ActiveConflictItem and ResolutionAttemptItem build
 * their nested lists in their constructors by mapping each source record.
 * ResolutionAttemptItemDetail reuses the ConflictRecordItem constructor, so it carries the same
 * record fields plus its decision and status. The two broadcast types report changes: one carries
 * only a timestamp, the other carries lists of modified and deleted attempts.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public class ConflictResolutionResponse
{
    public bool Success { get; init; }
    public string? Error { get; init; }
    public string? Message { get; init; }

    /// <summary>
    /// Only Success and Error are set here. The two lists keep their empty initializers and
    /// Pagination stays PaginationInfo.Empty, so an error reply still carries those members without
    /// nulls.
    /// </summary>
    public static ConflictResolutionResponse CreateError(string error) =>
        new() { Success = false, Error = error };

    public List<ActiveConflictItem> ActiveConflicts { get; init; } = [];
    public List<ResolutionAttemptItem> ResolutionHistory { get; init; } = [];
    public PaginationInfo Pagination { get; init; } = PaginationInfo.Empty;
}

public class ActiveConflictItem
{
    public ActiveConflictItem(ActiveFontConflicts conflict)
    {
        PsName = conflict.PsName;
        DetectedAtUtc = conflict.DetectedAtUtc;
        ConflictType = conflict.ConflictType.ToString();
        // ToList runs the mapping at once, so each ConflictRecordItem is built during construction
        // and the item holds a concrete list rather than a deferred query over the source records.
        ConflictingRecords = conflict.ConflictingRecords.Select(r => new ConflictRecordItem(r)).ToList();
    }
    public string PsName { get; init; }
    public DateTime DetectedAtUtc { get; init; }
    public string ConflictType { get; init; }
    public List<ConflictRecordItem> ConflictingRecords { get; init; }
}

public class ConflictRecordItem
{
    public ConflictRecordItem(ActiveFontConflictRecord record)
    {
        ActivationId = record.ActivationId;
        FontName = record.FontName;
        StyleId = record.StyleId;
        FontMd5 = record.FontMd5;
        FontPath = record.FontPath;
        Format = record.Format;
        Version = record.Version;
        Source = record.Source.ToString();
        LockReason = record.LockReason.ToString();
        Provider = record.Provider.ToString();
    }
    public string ActivationId { get; init; }
    public string FontName { get; init; }
    public string StyleId { get; init; }
    public string FontMd5 { get; init; }
    public string FontPath { get; init; }
    public string Format { get; init; }
    public string Version { get; init; }
    public string Source { get; init; }
    public string LockReason { get; init; }
    public string Provider { get; init; }
}

public class ResolutionAttemptItem
{
    public ResolutionAttemptItem(FontConflictResolutionAttempt attempt)
    {
        AttemptId = attempt.AttemptId;
        UserId = attempt.UserId;
        PsName = attempt.PsName;
        DetectedBy = attempt.DetectedBy.ToString();
        DetectedAtUtc = attempt.DetectedAtUtc;
        ConflictType = attempt.ConflictType.ToString();
        AggregateOutcome = attempt.AggregateOutcome.ToString();
        FinalizedAtUtc = attempt.FinalizedAtUtc;
        Items = attempt.Items.Select(i => new ResolutionAttemptItemDetail(i)).ToList();
        // The ResolutionDetailsWire constructor reads members of attempt.ResolutionDetails
        // directly, so that value must be non-null for this constructor to succeed.
        ResolutionDetails = new ResolutionDetailsWire(attempt.ResolutionDetails);
    }
    public string AttemptId { get; init; }
    public string UserId { get; init; }
    public string PsName { get; init; }
    public string DetectedBy { get; init; }
    public DateTime DetectedAtUtc { get; init; }
    public string ConflictType { get; init; }
    public string AggregateOutcome { get; init; }
    public DateTime? FinalizedAtUtc { get; init; }
    public List<ResolutionAttemptItemDetail> Items { get; init; }
    public ResolutionDetailsWire ResolutionDetails { get; init; }
}

public class ResolutionDetailsWire
{
    /// <summary>
    /// Wire form of the stored details; the decision enums are sent as their names.
    /// </summary>
    public ResolutionDetailsWire(ResolutionDetails details)
    {
        DecisionType = details.DecisionType.ToString();
        DecisionSource = details.DecisionSource.ToString();
        DecidedBy = details.DecidedBy;
        DecidedAtUtc = details.DecidedAtUtc;
        ChosenActivationId = details.ChosenActivationId;
    }
    public string? DecisionType { get; init; }
    public string? DecisionSource { get; init; }
    public string? DecidedBy { get; init; }
    public DateTime DecidedAtUtc { get; init; }
    public string? ChosenActivationId { get; init; }
}

public class ResolutionAttemptItemDetail : ConflictRecordItem
{
    /// <summary>
    /// The attempt item is passed to the ConflictRecordItem constructor, so it must be usable as an
    /// ActiveFontConflictRecord. That constructor fills the ten record fields before the four below
    /// are added.
    /// </summary>
    public ResolutionAttemptItemDetail(FontConflictResolutionAttemptItem item) : base(item)
    {
        ItemId = item.ItemId;
        Decision = item.Decision.ToString();
        RequestStatus = item.RequestStatus.ToString();
        ActivationState = item.ActivationState.ToString();
    }
    public string ItemId { get; init; }
    public string Decision { get; init; }
    public string RequestStatus { get; init; }
    public string ActivationState { get; init; }
}

public class ActiveConflictsChangedBroadcast
{
    /// <summary>
    /// Set to the UTC time at which the broadcast object is created, unless an initializer
    /// overrides it. Receivers learn only that active conflicts changed, not which ones.
    /// </summary>
    public DateTime ChangedAtUtc { get; init; } = DateTime.UtcNow;
}

public class ConflictResolutionAttemptChangedBroadcast
{
    /// <summary>
    /// Both lists start empty, so a broadcast can report only modifications or only deletions.
    /// </summary>
    public List<ResolutionAttemptItem> Modified { get; init; } = [];
    public List<ResolutionAttemptItem> Deleted { get; init; } = [];
}
